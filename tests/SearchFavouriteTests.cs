// HomeScene word search, favourites book and word detail.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SearchFavouriteTests {
	/// <summary>
	/// Each favourite's first field is this book file name, so every saved entry below names the
	/// same book.
	/// </summary>
	const string S = "elementaryrjpepthreeek31.sqlite";
	const string Five = "|" + S + "=$=1=$=pen|" + S + "=$=2=$=pencil|" + S + "=$=3=$=ruler|" + S + "=$=4=$=eraser|" + S + "=$=5=$=crayon";

	static HomeInit home { get { return Game.controller<HomeInit>(); } }

	/// <summary>
	/// Takes the first Text under each direct child, in child order; a child with no Text at all
	/// would end in a NullReferenceException.
	/// </summary>
	static string[] texts(GameObject container) {
		return container.transform.Cast<Transform>().Select(t => t.GetComponentInChildren<Text>().text).ToArray();
	}

	/// <summary>
	/// Keeps only the rows whose text holds the level mark 关, which every word row ends with.
	/// </summary>
	static string[] titles() { return texts(home.container).Where(t => t.Contains("关")).ToArray(); }

	/// <summary>Starts with these favourites (the first run clears the key in Awake), lets HomeInit load the book (about 1 s).</summary>
	static void start(string favourites = "") {
		Game.start();
		// Written after Game.start so that Awake's clearing of the key cannot wipe it; the 15
		// frames then let the book load with these favourites.
		PlayerPrefs.SetString("favoritewords", favourites);
		Game.frames(15);
	}

	/// <summary>Opens the search box and types.</summary>
	static void search(string text, string favourites = "") {
		start(favourites);
		Game.click("searchButton");
		// The text goes into the field first and the textValueChange handler is clicked
		// afterwards, so the handler reads the typed value; the two frames let the list rebuild.
		home.searchText.GetComponent<InputField>().text = text;
		Game.click("textValueChange");
		Game.frames(2);
	}

	/// <summary>
	/// Matching is on part of a word ("pen" finds sharpener and a level-0 sentence), ignores case,
	/// also matches the Chinese meaning, and gives no rows for no hit or for blanks.
	/// </summary>
	[Theory]
	[InlineData("pen", "pen [pen]   第1关|pencil [ˈpensl]   第1关|sharpener [ˈʃɑːpnə]   第2关|Open your book.   第0关")]
	[InlineData("ERASER", "eraser [ɪˈreɪsə]   第1关")]
	[InlineData("橡皮", "eraser [ɪˈreɪsə]   第1关")]
	[InlineData("zzz", "")]
	[InlineData("  ", "")]
	public void SearchListsMatchingWordsWithTheirLevel(string typed, string expected) {
		search(typed);
		Assert.Equal(expected, string.Join("|", titles()));
	}

	[Fact]
	public void SearchStopsAtThirtyHitsAndStarsFavourites() {
		// Only pencil is starred, so of the first three rows just the second shows the selected
		// sprite; the list is cut at 30 rows.
		search(".", "|" + S + "=$=2=$=pencil");
		Assert.Equal(30, titles().Length);
		// A row's star image is its child at index 1.
		string[] stars = home.container.transform.Cast<Transform>().Where(t => t.GetComponentInChildren<Text>().text.Contains("关"))
			.Select(t => t.GetChild(1).GetComponent<Image>().sprite.name).Take(3).ToArray();
		Assert.Equal(new[] { "browser/favorite_unselect@2x", "browser/favorite_select@2x", "browser/favorite_unselect@2x" }, stars);
	}

	[Fact]
	public void FavouritesListAllOffOnAndPlayOpensStartScene() {
		start(Five);
		Game.click("newwordButton");
		Assert.Equal(new[] { "pen [pen]   第1关", "pencil [ˈpensl]   第1关", "ruler [ˈruːlə]   第1关", "eraser [ɪˈreɪsə]   第1关", "crayon [ˈkreɪən]   第1关" },
			texts(home.newwordcontainer).Where(t => t.Contains("关")));
		Assert.True(home.playnewword.activeSelf);
		// The button toggles: the first press writes an empty pref and hides play, and the second
		// writes back all five entries unchanged.
		Game.click("resetAllFavoriteButton");
		Assert.Equal("", Game.pref("favoritewords"));
		Assert.False(home.playnewword.activeSelf);
		Game.click("resetAllFavoriteButton");
		Assert.Equal(Five, Game.pref("favoritewords"));
		Assert.True(home.playnewword.activeSelf);
		Game.go("playNewWordButton");
		Assert.Equal("StartScene", Game.scene);
		// Playing loads the favourites as the round's words, in saved order.
		Assert.Equal(new[] { "pen", "pencil", "ruler", "eraser", "crayon" }, EkPrefix.currentLessonOrLevelArray.Select(w => w.ZNAME));
		Assert.Equal("E7601", EkPrefix.currentLevel);
	}

	[Fact]
	public void FavouritesEmptyListShowsNoPlayButton() {
		start();
		Game.click("newwordButton");
		Assert.Empty(texts(home.newwordcontainer));
		Assert.True(home.newwordcontainer.GetComponent<Image>().enabled);
		Assert.False(home.allfavorite.activeSelf);
		Assert.False(home.playnewword.activeSelf);
	}

	// The play button follows the count just saved, so the fifth star shows it.
	[Fact]
	public void FifthStarInOpenListShowsPlayButton() {
		start(Five);
		Game.click("newwordButton");
		// Each star is named by its favourite key, so pressing it by that key unstars pen; with
		// four left the play button hides.
		Game.run("press " + S + "=$=1=$=pen");
		Assert.False(home.playnewword.activeSelf);
		Assert.DoesNotContain("=$=1=$=pen", Game.pref("favoritewords"));
		Game.run("press " + S + "=$=1=$=pen");
		Assert.True(home.playnewword.activeSelf);
	}

	[Theory]
	[InlineData("eraser", "mp3/eraser.mp3", "http://media.example/image/eraser.png", "eraser [ɪˈreɪsə]", "[单词记忆]</color>\nerase 擦掉 + er 物品 → 橡皮")]
	[InlineData("open your", "mp3/open_your_book.mp3", null, "Open your book.", "打开你的书。")]
	public void RowOpensWordDetailStarAndCloseBackToSearch(string typed, string mp3, string picture, string title, string part) {
		search(typed);
		// Result rows are pressed by their mp3 path.
		Game.run("press " + mp3);
		Game.frames(15);
		Assert.True(home.detailbox.activeSelf);
		Transform[] parts = home.detailcontainer.transform.Cast<Transform>().ToArray();
		// With no picture the detail holds only the title and the text, so the title is always
		// second from last.
		Assert.Equal(picture, picture == null ? null : parts[0].GetComponent<Image>().sprite.name);
		Assert.Equal(picture == null ? 2 : 3, parts.Length);
		Assert.Equal(title, parts[parts.Length - 2].GetComponent<Text>().text);
		Assert.Contains(part, parts[parts.Length - 1].GetComponent<Text>().text);
		// Opening the detail plays the cached file, named by the hash of the media URL plus .mp3
		// under persistentDataPath.
		Assert.Equal("file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash("http://media.example/" + mp3) + ".mp3", AudioSource.played.Last());
		Game.click("detailAudioButton");
		Game.frames(2);
		Assert.StartsWith("file://", AudioSource.played.Last());
		Game.click("detailFavoriteButton");
		Assert.Contains("=$=" + title.Split(' ')[0], Game.pref("favoritewords"));
		// Starring in the detail also updates the star of the first search row.
		Assert.Equal("browser/favorite_select@2x", home.container.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite.name);
		Game.go("detailCloseButtonClick");
		Assert.False(home.detailbox.activeSelf);
		Assert.True(home.searchbox.activeSelf);
	}

	// A favourite saved under another book keeps its key in the detail; a list shorter than its box
	// sits at the box's top, as an empty one does.
	[Fact]
	public void FavouriteOfAnotherBookKeepsItsKeyAndAShortListSitsAtTheTop() {
		start(Five);
		EkPrefix.currentSqliteName = "toefwords2.sqlite";
		// The expected y of -2500 is minus half of the 5000 in this name.
		home.newwordcontainer.name = "100_5000";
		Game.click("newwordButton");
		Assert.Equal(-2500f, home.newwordcontainer.transform.localPosition.y);
		Game.run("press mp3/pen.mp3");
		Game.frames(15);
		Assert.Equal(S + "=$=1=$=pen", home.detailfavorite.name);
		Assert.Equal("browser/favorite_select@2x", home.detailfavorite.GetComponent<Image>().sprite.name);
		Game.click("detailFavoriteButton");
		Assert.Equal(Five.Replace("|" + S + "=$=1=$=pen", ""), Game.pref("favoritewords"));
	}

	// The first tap downloads and caches the audio, the second plays the cached file.
	[Fact]
	public void WordAudioIsCachedThenPlayedFromFile() {
		search("eraser");
		Button title = home.container.transform.GetChild(0).GetComponent<Button>();
		// The first tap plays the remote URL and writes exactly one mp3, which Single requires;
		// the second tap plays that same file.
		title.onClick.Invoke();
		Game.frames(2);
		Assert.Equal("http://media.example/mp3/eraser.mp3", AudioSource.played.Last());
		string cached = Directory.GetFiles(Application.persistentDataPath, "*.mp3").Single();
		title.onClick.Invoke();
		Game.frames(2);
		Assert.StartsWith("file://", AudioSource.played.Last());
		Assert.EndsWith(Path.GetFileName(cached), AudioSource.played.Last());
	}
}
