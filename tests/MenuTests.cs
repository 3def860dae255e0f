// MenuLessonScene (LessonDataLoad), MenuLevelScene (wordAndSentenceInit), AlphabetScene (AlphabetInit),
// the learn menu's part chooser (WELREVIO.UI/Panel) and EkWordManager on the sample book's rows.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	/// <summary>
	/// These are the object names of the first three lesson buttons on the sample book's lesson
	/// menu.
	/// </summary>
	static readonly string[] lessons = { "0_Unit 1_School things_1", "1_Unit 2_Colours_1", "2_Unit 3_Animals_1" };

	/// <summary>
	/// Returns the sprite name on the object's Image, or null when none is set; locked lesson
	/// buttons have none.
	/// </summary>
	static string sprite(string name) { Sprite s = Game.find(name).GetComponent<Image>().sprite; return s == null ? null : s.name; }
	static string clip(string box) { AnimationClip c = Game.find(box).GetComponent<Animation>().clip; return c == null ? null : c.name; }
	/// <summary>
	/// Lists the ZWORDID of each row the opened level loaded, in order.
	/// </summary>
	static int[] rows() { return EkPrefix.currentLessonOrLevelArray.Select(w => w.ZWORDID).ToArray(); }
	static void press(string name) { Game.run("press " + name); }
	/// <summary>The lesson menu from its home button; the word levels through the learn menu.</summary>
	static void open(string scene) {
		// The word level grid is reached through the learn menu's word entry; any other scene is
		// opened by its handler name.
		if (scene == "MenuLevelScene") { Game.go("learnPopUp"); Game.go("popWordPart"); } else Game.go(scene);
	}

	[Theory]
	[InlineData("purchaseLevel", ",E57001", 1)]
	[InlineData("successLevel", ",E57002", 2)]
	public void lessonPathUnlocksOnlyTheLessonOfItsKey(string key, string value, int unlocked) {
		// A purchase key E57001 unlocks lesson 1 and a success key E57002 unlocks lesson 2, while
		// every other lesson keeps no sprite. Pressing locked lesson 0 pops up the purchase box
		// with Poptopbuy and stays on the menu.
		Game.start(key, value);
		Game.go("MenuLessonScene");
		for (int i = 0; i < lessons.Length; i++)
			Assert.Equal(i == unlocked ? "generalimage/menu_learn_level_bg@2x" : null, sprite(lessons[i]));
		press(lessons[0]);
		Assert.Equal("Poptopbuy", clip("purchasebox"));
		Assert.Equal("MenuLessonScene", Game.scene);
	}

	[Fact]
	public void openedLessonLoadsItsRowsWhichWordManagerReads() {
		Game.start("purchaseLevel", ",E57001");
		Game.go("MenuLessonScene");
		// Lesson 1 is level E5700101 with rows 11 to 20, then 33 and 34. Index 7 is row 18, the
		// word orange, and index 10 is row 33, which is read for its prompt.
		press(lessons[1]);
		Game.frames(5);
		Assert.Equal("StartScene", Game.scene);
		Assert.Equal("E5700101", EkPrefix.currentLevel);
		Assert.Equal(new[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 33, 34 }, rows());
		WordData.ZTOEFWORD orange = EkPrefix.currentLessonOrLevelArray[7], sentence = EkPrefix.currentLessonOrLevelArray[10];
		Assert.Equal("orange", EkWordManager.getWord(orange));
		Assert.Equal("adj. 橙色的++n. 橙子", EkWordManager.getMeaning(orange));
		Assert.Equal("mp3/orange.mp3", EkWordManager.getMP3(orange));
		Assert.Equal("ˈɒrɪndʒ", EkWordManager.getSound(orange));
		Assert.Equal("image/orange.png", EkWordManager.getImage(orange));
		Assert.Equal("I like orange.", EkWordManager.getSampleEn(orange));
		Assert.Equal("我喜欢橙色。", EkWordManager.getSampleCn(orange));
		Assert.Equal("复数: oranges", EkWordManager.getWordVariant(orange));
		Assert.Equal("or·ange", EkWordManager.getSyllable(orange));
		Assert.Equal("n. 绿色", EkWordManager.getPrompt(sentence));
		// In meaning markup, <+ and +> become brackets and ,| becomes &, so <+v.+> 削尖.,|磨快 reads
		// [v.] 削尖.&磨快.
		Assert.Equal("[v.] 削尖.&磨快", EkWordManager.getMeaning(new WordData.ZTOEFWORD { ZWORDMEANINGCN = "<+v.+> 削尖.,|磨快" }));
	}

	[Theory]
	[InlineData("MenuLessonScene", "0_Unit 1_School things_1", "unlockCurrentLesson", "100", 59, ",E57000")]
	[InlineData("MenuLessonScene", "0_Unit 1_School things_1", "unlockCurrentLesson", "40", 0, "")]
	[InlineData("MenuLevelScene", "button_3", "unlockCurrentLesson", "20", 10, ",E5716203")]
	[InlineData("MenuLevelScene", "button_3", "unlockCurrentLesson", "0", 0, "")]
	[InlineData("MenuLevelScene", "button_3", "unlockAllLesson", "200", 199, ",E5716201,E5716201,E5716202,E5716202,E5716203,E5716203,E5716204,E5716204,E5716205,E5716205,E5716206,E5716206")]
	[InlineData("MenuLevelScene", "button_3", "unlockAllLesson", "100", 0, "")]
	public void unlockSpendsDiamondsOrOpensTheStoreWhenShort(string scene, string locked, string handler, string gold, int price, string keys) {
		// A lesson costs 59 (100 leaves 41, key E57000), a word level costs 10 (20 leaves 10, key
		// E5716203), and all levels cost 199 (200 leaves 1, with each of six keys listed twice).
		// With too few diamonds the price is 0: nothing is spent or written, the purchase box pops
		// out and the store pops up.
		Game.start("purchasegold", gold);
		open(scene);
		int before = int.Parse(Game.pref("purchasegold"));
		press(locked);
		Game.go(handler);
		Assert.Equal((before - price).ToString(), Game.pref("purchasegold"));
		Assert.Equal(keys, Game.pref("purchaseLevel"));
		Assert.Equal(price == 0 ? "Popout" : "Poptopout", clip("purchasebox"));
		Assert.Equal(price == 0 ? "Poptop" : null, clip("Store"));
		// An unpaid button stays locked, showing either no sprite or a lock sprite.
		Assert.Equal(price == 0, sprite(locked) == null || sprite(locked).Contains("lock"));
	}

	[Fact]
	public void unlockAllLessonsAsksAlipayAndStaysLockedUnpaid() {
		Game.start("purchasegold", "1000");
		Game.go("MenuLessonScene");
		// Clearing the calls leaves only the unlock-all request to inspect. Even with 1000
		// diamonds it asks Alipay for 0.99 and unlocks nothing until paid.
		AndroidJavaClass.calls.Clear();
		press(lessons[2]);
		Game.go("unlockAllLesson");
		Assert.Contains(AndroidJavaClass.calls, c => c.Contains("showAlipayActivity") && c.EndsWith(",0.99)"));
		Assert.Equal("", Game.pref("purchaseLevel"));
		Assert.All(lessons, l => Assert.Null(sprite(l)));
	}

	[Fact]
	public void wordLevelGridShowsTheBookLevelsAndOpensAnUnlockedOne() {
		// Only E5716202 is bought, so button_2 is the one unlocked background among the six levels
		// of part 1, and there is no button_7.
		Game.start("purchaseLevel", ",E5716202");
		open("MenuLevelScene");
		Assert.Equal("MenuLevelScene", Game.scene);
		Assert.Equal("generalimage/level_title_1@2x", sprite("title"));
		Assert.Equal(new[] { "locklevelbg1", "levelbg2", "locklevelbg3", "locklevelbg4", "locklevelbg5", "locklevelbg6" },
			Enumerable.Range(1, 6).Select(n => sprite("button_" + n).Replace("wordlevel/", "").Replace("@2x", "")));
		Assert.Null(Game.find("button_7"));
		press("button_2");
		Game.frames(5);
		Assert.Equal("StartScene", Game.scene);
		Assert.Equal("E5716202", EkPrefix.currentLevel);
		// Level E5716202 loads rows 6 to 10.
		Assert.Equal(new[] { 6, 7, 8, 9, 10 }, rows());
	}

	// A last part of a count that 99 divides keeps 99 levels.
	[Theory]
	[InlineData("57_250_0", 3, 52)]
	[InlineData("57_198_0", 2, 99)]
	public void partChooserPanelOpensThePartsLevels(string wordsentence, int part, int last) {
		// At 99 per part, 250 levels split into 99, 99 and 52, so wordPart_3 has button_52 and no
		// button_53. 198 splits into 99 and 99, and the last part keeps all 99.
		Game.start();
		PlayerPrefs.SetString("lessonwordsentence", wordsentence);
		Game.go("learnPopUp");
		Game.go("popWordPart");
		GameObject panel = Game.find("wordPart");
		// The panel hangs under the UI-tagged object, with its close button and title as its own
		// children.
		Assert.Equal(GameObject.FindGameObjectWithTag("UI").transform, panel.transform.parent);
		Assert.Equal("home_image/main_word_or_sentence_bg_1@2x", sprite("wordPart"));
		Assert.Equal("generalimage/menuclose@2x", sprite("close"));
		Assert.Equal("generalimage/menu_word_title@2x", sprite("title"));
		Assert.Equal(panel.transform, Game.find("close").transform.parent);
		Assert.Equal(panel.transform, Game.find("title").transform.parent);
		Assert.Equal("menuwordpart/menu_word_part_" + part + "@2x", sprite("wordPart_" + part));
		// After 10 frames the closed panel is inactive; the chooser is then opened again so a part
		// can be picked.
		press("close");
		Game.frames(10);
		Assert.False(panel.activeSelf);
		Game.go("learnPopUp");
		Game.go("popWordPart");
		press("wordPart_" + part);
		Game.frames(10);
		Assert.Equal("MenuLevelScene", Game.scene);
		// Part n opens parent level 161 + n.
		Assert.Equal(161 + part, EkPrefix.parentLevel);
		Assert.NotNull(Game.find("button_" + last));
		Assert.Null(Game.find("button_" + (last + 1)));
	}

	[Fact]
	public void letterSoundIsDownloadedOnceThenPlayedFromTheCacheInTheNextLaunchOffline() {
		Game.start();
		Game.go("AlphabetScene", null, 2);
		string letter = "ek_alphabet_2017EM_01.mp3";
		// The cache name is a number made from the URL, the same in every process.
		string cache = Path.Combine(Application.persistentDataPath, "1685555522.mp3");
		AudioSource.played.Clear();
		// On the first press online, the sound plays from its URL and a copy is saved under the
		// cache name.
		press(letter);
		Game.frames(5);
		Assert.True(File.Exists(cache));
		Assert.Contains("http://media.example/" + letter, AudioSource.played);
		Game.relaunch();
		// After the relaunch, reachability is forced to none, so only the cached copy can play.
		// The variable is cleared before the asserts, so a failure leaves no offline state behind
		// for other tests.
		System.Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "none");
		Game.go("AlphabetScene", null, 2);
		AudioSource.played.Clear();
		press(letter);
		Game.frames(5);
		System.Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
		Assert.Equal(new[] { "file:///" + cache }, AudioSource.played.Where(p => p.StartsWith("file:")));
	}

	[Fact]
	public void letterSoundOfflineShowsTheNetworkToastAndCachesNothing() {
		Game.start();
		Game.go("AlphabetScene", null, 2);
		// Offline with no cached copy, a network toast is instantiated, no mp3 plays and no mp3 is
		// written to the persistent data folder.
		System.Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "none");
		AudioSource.played.Clear();
		press("ek_alphabet_2017EM_02.mp3");
		Game.frames(2);
		System.Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
		Assert.NotNull(Game.find("network(Clone)"));
		Assert.DoesNotContain(AudioSource.played, p => p.Contains(".mp3"));
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.mp3"));
	}

	[Fact]
	public void playButtonOpensStartSceneWithTheAlphabet() {
		Game.start();
		Game.go("AlphabetScene");
		// The alphabet's play button sets level E7501 with rows 1 to 26 and a start back index of
		// 3.
		Game.go("playButton");
		Assert.Equal("StartScene", Game.scene);
		Assert.Equal("E7501", EkPrefix.currentLevel);
		Assert.Equal(3, EkPrefix.startBackIndex);
		Assert.Equal(Enumerable.Range(1, 26), rows());
	}
}
