// A round's end (MainScene floor, GameOverScene), the word book (BrowserScene) and the daily check-in (DakaScene).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests {
	/// <summary>
	/// Buys Unit 1 and opens its StartScene; prefs are name and value pairs passed on to
	/// Game.start.
	/// </summary>
	static void toStart(params string[] prefs) {
		Game.start(prefs);
		Game.buyUnit1();
		Game.run("press " + Game.unit1);
		Game.frames(10);
	}

	/// <summary>StartScene's play button, run up to the frame MainScene starts.</summary>
	static void toMain(params string[] prefs) {
		toStart(prefs);
		Game.click("playButton");
		// Steps single frames, at most 100, stopping as soon as MainScene is current; the
		// assertion fails if it never comes.
		for (int i = 0; i < 100 && Game.scene != "MainScene"; i++) Game.frames(1);
		Assert.Equal("MainScene", Game.scene);
	}

	static void toBrowser(params string[] prefs) {
		toStart(prefs);
		Game.go("startInit.browserButton");
		Assert.Equal("BrowserScene", Game.scene);
	}

	/// <summary>GameOverScene for a round the previous scene ended so (2 stars, score 120).</summary>
	static void toGameOver(bool success, int page = 1, float time = 0) {
		// MainScene is skipped: the round's result is written into EkPrefix, and GameOverScene is
		// loaded straight after.
		toStart();
		loadGameOver(success, page, time);
	}

	static void loadGameOver(bool success, int page, float time) {
		EkPrefix.isSuccess = success;
		EkPrefix.currentstar = 2;
		// Fixed at 2 stars and score 120, so the board's star row and score digits have known
		// values.
		EkPrefix.currentscore = 120;
		EkPrefix.currentleveltime = time;
		EkPrefix.currentMenuPage = page;
		UnityEngine.SceneManagement.SceneManager.LoadScene("GameOverScene");
		Game.frames(2);
		Assert.Equal("GameOverScene", Game.scene);
	}

	/// <summary>
	/// Numbers the days of the week from Monday = 1 to Sunday = 7. DayOfWeek gives Sunday 0, so (0
	/// + 6) % 7 + 1 = 7, and Monday gives (1 + 6) % 7 + 1 = 1.
	/// </summary>
	static int today { get { return ((int)DateTime.Now.DayOfWeek + 6) % 7 + 1; } }
	/// <summary>The check-in label of this week's day k (Monday = 1).</summary>
	static string label(int k) { return label(DateTime.Now.AddDays(k - today)); }
	/// <summary>
	/// Month and day are written unpadded before 月 and 日 and wrapped in parentheses.
	/// </summary>
	static string label(DateTime d) { return "(" + d.Month + "月" + d.Day + "日)"; }
	/// <summary>Day k as the check-in layout and logs key it: the year, then the label.</summary>
	static string logged(int k) { DateTime d = DateTime.Now.AddDays(k - today); return d.Year + label(d); }

	/// <summary>DakaScene from HomeScene, this week's slots all showing <paramref name="image"/>.</summary>
	static void toDaka(string image, params string[] prefs) {
		// dakalist lays out this week as seven entries of year, label, = and image, joined by |,
		// from Monday to Sunday; any extra prefs follow.
		Game.start(new[] { "dakalist", string.Join("|", Enumerable.Range(1, 7).Select(k => logged(k) + "=" + image)) }.Concat(prefs).ToArray());
		Game.go("DakaScene");
		Assert.Equal("DakaScene", Game.scene);
	}

	/// <summary>
	/// Reads the controller's public field dakaItem1 to dakaItem8 by reflection; item 8 is the
	/// full-week bonus.
	/// </summary>
	static GameObject item(int k) { return (GameObject)typeof(EkDakaController).GetField("dakaItem" + k).GetValue(Game.controller<EkDakaController>()); }
	static GameObject button(int k) { return item(k).transform.Find("dakabtn").gameObject; }
	/// <summary>
	/// Invokes the Button's onClick listeners directly.
	/// </summary>
	static void press(GameObject go) { go.GetComponent<Button>().onClick.Invoke(); }

	static string sprite(GameObject go) { return Game.sprite(go); }
	static string digits(string box) { return Game.digits(box); }
	static IEnumerable<string> row(string box) { return Game.row(box); }

	/// <summary>
	/// Returns the text held by the named object, or an empty string when it holds none, so a board
	/// without a share offer reads as empty.
	/// </summary>
	static string shown(string name) { Text t = Engine.held<Text>(Game.find(name)); return t == null ? "" : t.text; }

	static int gold() { return Game.gold(); }

	/// <summary>
	/// Returns a word's record from the playerwordinfo JSON, or null when the word is absent; a
	/// miss bumps the middle field and hiding sets the last.
	/// </summary>
	static string record(string word) {
		var dic = MiniJSON.Json.Deserialize(Game.pref("playerwordinfo")) as Dictionary<string, object>;
		return dic != null && dic.ContainsKey(word) ? dic[word].ToString() : null;
	}

	// ---- MainScene -> GameOverScene

	[Theory]
	[InlineData(null, "0|1|0")]
	[InlineData("{\"pen\":\"2|3|1\"}", "2|4|1")]
	public void aWordHittingTheFloorIsRecordedMissedAndTheRoundEndsFailed(string before, string after) {
		// A miss adds one to the middle field: no record becomes 0|1|0 and 2|3|1 becomes 2|4|1,
		// while the first and last fields stay.
		if (before != null) toMain("playerwordinfo", before); else toMain();
		Game.frames(50);
		// Only an object tagged removeitem counts, and its name is the word whose record changes.
		GameObject word = new GameObject("pen");
		word.tag = "removeitem";
		Game.find("floor").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = word });
		Game.frames(2);
		Assert.Equal("GameOverScene", Game.scene);
		Assert.Equal(after, record("pen"));
		Assert.False(EkPrefix.isSuccess);
		Assert.Equal("gameoverimage/failed@2x", sprite(Game.find("successAndFailed")));
		Assert.Equal("0:5", digits("timebox"));
	}

	[Fact]
	public void somethingElseHittingTheFloorIsNoMiss() {
		toMain();
		// The same name without the removeitem tag leaves the round running and writes no record.
		Game.find("floor").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("pen") });
		Game.frames(2);
		Assert.Equal("MainScene", Game.scene);
		Assert.Null(record("pen"));
	}

	// ---- GameOverScene

	[Theory]
	[InlineData(true, 1, 125.6f, "gameoverimage/success@2x", "ok ok failed", "level_first score_1 level_last", "menu@2x", 5, "winClip")]
	[InlineData(false, 76, 59.6f, "gameoverimage/failed@2x", "failed failed failed", "level_newwords", "home@2x", 0, "failClip")]
	public void theResultBoardShowsTheRoundAndAWinPaysFiveDiamonds(bool success, int page, float time, string image, string stars, string level, string menu, int paid, string sound) {
		toStart();
		// Gold is read before the board loads, so the row's payment, 5 for a win and 0 for a loss,
		// is measured alone.
		int before = gold();
		AudioSource.played.Clear();
		loadGameOver(success, page, time);
		Assert.Equal(image, sprite(Game.find("successAndFailed")));
		// The star row takes the last _ part of each star sprite: two stars on a win read ok ok
		// failed, and the loss row reads all failed.
		Assert.Equal(stars, string.Join(" ", Game.find("starbox").transform.Cast<Transform>().Select(t => sprite(t.gameObject).Split('_').Last().Replace("@2x", ""))));
		// The level row and the menu button follow the page: page 1 shows first, score_1 and last
		// with the menu image, while page 76 shows newwords with the home image.
		Assert.Equal(level, string.Join(" ", row("levelbox").Select(n => n.Replace("gameover_", ""))));
		Assert.Equal("120", digits("scorebox"));
		// In these rows, a time of 125.6 reads 2:6 and 59.6 reads 1:0.
		Assert.Equal(success ? "2:6" : "1:0", digits("timebox"));
		Assert.EndsWith(menu, sprite(Game.find("menuAndHome")));
		Assert.Equal(before + paid, gold());
		Assert.Contains(sound, AudioSource.played);
	}

	/// <summary>The share offer after a win: the reward shown is paid once for a WeChat or Weibo reply.</summary>
	[Fact]
	public void aWinOffersAShareAndAWeChatReplyPaysTheRewardOnce() {
		toGameOver(true);
		string offer = Game.text("shareText");
		// The offered reward is the digits of the share text, expected between 10 and 34, and the
		// same number must appear in the message sent with shareAPP.
		int coin = int.Parse(new string(offer.Where(char.IsDigit).ToArray()));
		Assert.InRange(coin, 10, 34);
		Assert.True(Game.find("shareBox").activeSelf);
		Assert.True(Engine.held<CanvasGroup>(Game.find("fade")).blocksRaycasts);
		AndroidJavaClass.calls.Clear();
		Game.click("processShare");
		Game.frames(3);
		Assert.Contains(AndroidJavaClass.calls, c => c.Contains("shareAPP") && c.Contains("本次通关分享获得" + coin + "宝石"));
		int before = gold();
		// Two replies come in, the share command's and a direct 500_-1, and the reward is paid
		// once; firstshare then holds today as yyyyMMdd.
		Game.run("share com.tencent.mm");
		Game.controller<Gameover>().receiverShare("500_-1");
		Assert.Equal(before + coin, gold());
		Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), Game.pref("firstshare"));
		Game.click("closeClick", "shareBox");
		Game.frames(20);
		Assert.False(Game.find("shareBox").activeSelf);
	}

	[Fact]
	public void aLossOffersNoShare() {
		toGameOver(false);
		// A loss leaves the share text empty or absent.
		Assert.Equal("", shown("shareText"));
	}

	/// <summary>Share replies: only WeChat/Weibo with a done code pay; a cancel code clears the app name; a first reply never throws.</summary>
	[Theory]
	[InlineData(false, "appName_com.tencent.mm", "500_-1", true)]
	[InlineData(false, "appName_com.sina.weibo", "500_-1", true)]
	[InlineData(false, "appName_com.whatsapp", "500_-1", false)]
	[InlineData(false, "appName_com.tencent.mm", "500_0", false)]
	[InlineData(false, "500_-1", "appName_com.tencent.mm", false)]
	[InlineData(true, "weixin=1", null, true)]
	[InlineData(true, "weibo=0", null, false)]
	[InlineData(true, "", null, false)]
	public void shareRepliesPayOnlyForADoneWeChatOrWeiboShare(bool ios, string first, string second, bool pays) {
		// Each row runs twice, on the result board and on the check-in board after today's WeChat
		// slot is pressed, and the same replies must pay or not on both.
		foreach (string scene in new[] { "GameOverScene", "DakaScene" }) {
			if (scene == "DakaScene") { toDaka("daka_weixin"); press(button(today)); } else toGameOver(true);
			int before = gold();
			MonoBehaviour target = scene == "DakaScene" ? (MonoBehaviour)Game.controller<EkDakaController>() : Game.controller<Gameover>();
			// On Android, appName_ followed by 500_-1 pays only for WeChat or Weibo, while 500_0
			// or the reversed order pays nothing. On iOS, one app=flag line pays for weixin=1 and
			// not for weibo=0 or an empty line.
			foreach (string reply in new[] { first, second }.Where(r => r != null))
				target.SendMessage(ios ? "receiverShareIOS" : "receiverShare", reply);
			Assert.Equal(pays, gold() > before);
		}
	}

	[Theory]
	[InlineData("restartButton", 1, "MainScene")]
	[InlineData("menuAndHomeButton", 1, "MenuLessonScene")]
	[InlineData("menuAndHomeButton", 76, "HomeScene")]
	[InlineData("menuAndHomeButton", 75, "AlphabetScene")]
	[InlineData("menuAndHomeButton", 162, "MenuLevelScene")]
	public void theResultButtonsLeadOn(string button, int page, string scene) {
		toGameOver(false, page);
		// The menu button goes to the scene of the page: 1 is the lesson menu, 75 the alphabet, 76
		// home and 162 the word levels; restart replays MainScene.
		Game.go(button, null, 40);
		Assert.Equal(scene, Game.scene);
	}

	/// <summary>From the result board to the word book and back: no second reward, sound or share offer.</summary>
	[Fact]
	public void theWordBookAndBackShowsTheBoardWithoutASecondReward() {
		toGameOver(true);
		// The board loads again on return, so the unchanged gold, the empty share text and a
		// browserBackIndex of 0 show that its win steps did not run twice.
		Game.go("Gameover.browserButton");
		Assert.Equal("BrowserScene", Game.scene);
		int before = gold();
		Game.go("backButton");
		Assert.Equal("GameOverScene", Game.scene);
		Assert.Equal(before, gold());
		Assert.Equal("", shown("shareText"));
		Assert.Equal(0, EkPrefix.browserBackIndex);
	}

	// ---- BrowserScene

	/// <summary>A word's title row: the parent of its hide button, which is named by the word.</summary>
	static GameObject titleRow(string word) { return Game.find(word).transform.parent.gameObject; }
	/// <summary>
	/// Returns a word's content row, the parent of the object named by its index.
	/// </summary>
	static GameObject contentRow(int i) { return Game.find(i.ToString()).transform.parent.gameObject; }

	[Fact]
	public void theWordBookListsTheLessonsWordsWithMeaningsVariantsAndExamples() {
		toBrowser();
		// Each word takes two children of the list container, a title row and a content row.
		Assert.Equal(EkPrefix.currentLessonOrLevelArray.Count, Game.controller<browserInit>().container.transform.childCount / 2);
		Assert.Equal("pen [pen]", titleRow("pen").GetComponentInChildren<Text>().text);
		string content = Game.text("0");
		Assert.Contains("n. 钢笔", content);
		Assert.Contains("[单词变形]</color>\n复数: pens", content);
		Assert.Contains("[单词例句]</color>\nI have a pen.\n我有一支钢笔。", content);
	}

	/// <summary>The title and the content row both bear the audio path: the title's label, named through it, plays the word; the row opens the detail too.</summary>
	[Fact]
	public void aWordIsHeardFromItsTitleAndItsContent() {
		toBrowser();
		// The title's label, found by the audio path followed by /Text, only plays the word. The
		// content row, named by the audio path itself, plays it once and also opens the detail
		// box.
		foreach (string name in new[] { "mp3/pen.mp3/Text", "mp3/pen.mp3" }) {
			AudioSource.played.Clear();
			Game.run("press " + name);
			Game.frames(10);
			Assert.Single(AudioSource.played, c => c.EndsWith(".mp3"));
			Assert.Equal(name == "mp3/pen.mp3", Game.controller<browserInit>().detailbox.activeSelf);
		}
	}

	[Fact]
	public void aStarAddsTheWordToTheFavouritesAndASecondTapTakesItOut() {
		toBrowser();
		// The star is named by the book's database, the word id and the word, joined by =$=, and
		// favoritewords keeps entries prefixed with |.
		GameObject star = Game.find("elementaryrjpepthreeek31.sqlite=$=1=$=pen");
		press(star);
		Assert.Equal("|elementaryrjpepthreeek31.sqlite=$=1=$=pen", Game.pref("favoritewords"));
		Assert.Equal("browser/favorite_select@2x", sprite(star));
		press(star);
		Assert.Equal("", Game.pref("favoritewords"));
		Assert.Equal("browser/favorite_unselect@2x", sprite(star));
	}

	/// <summary>Hiding a word survives the back button: StartScene leaves it out and the reopened word book still shows it hidden.</summary>
	[Fact]
	public void aHiddenWordStaysHiddenAfterBackAndReopen() {
		// pencil starts with record 2|1|0. One press on pen sets its last field (0|0|1) and labels
		// it 隐藏, while two presses on pencil label it 显示 and leave its record 2|1|0.
		toBrowser("playerwordinfo", "{\"pencil\":\"2|1|0\"}");
		press(Game.find("pen"));
		Assert.Equal("隐藏", Game.find("pen").GetComponentInChildren<Text>().text);
		press(Game.find("pencil"));
		press(Game.find("pencil"));
		Assert.Equal("显示", Game.find("pencil").GetComponentInChildren<Text>().text);
		Game.go("backButton");
		Assert.Equal("StartScene", Game.scene);
		Assert.Equal("0|0|1", record("pen"));
		Assert.Equal("2|1|0", record("pencil"));
		// StartScene counts 11 of the 12 words once pen is hidden.
		Assert.Contains("11</color> / 12", Game.text("title2"));
		Game.go("startInit.browserButton");
		Assert.Equal("BrowserScene", Game.scene);
		Assert.Equal("隐藏", Game.find("pen").GetComponentInChildren<Text>().text);
	}

	static List<string> popupTexts() {
		// Collects the texts of the detail box's children that hold a Text, with the title first
		// and then the body.
		return Game.controller<browserInit>().detailcontainer.transform.Cast<Transform>()
			.Select(t => Engine.held<Text>(t.gameObject)).Where(t => t != null).Select(t => t.text).ToList();
	}

	[Fact]
	public void theContentRowOpensTheWordsDetailAndCloseHidesIt() {
		toBrowser();
		// Row 9 is sharpener, and its body carries syllables, an English meaning, and related-word
		// and derived-word sections.
		press(contentRow(9));
		Game.frames(10);
		GameObject box = Game.controller<browserInit>().detailbox, fade = Game.controller<browserInit>().fade;
		Assert.True(box.activeSelf);
		Assert.True(Engine.held<CanvasGroup>(fade).blocksRaycasts);
		List<string> texts = popupTexts();
		Assert.Equal("sharpener [ˈʃɑːpnə]", texts[0]);
		Assert.Contains("[音节划分]</color>\nsharp·en·er", texts[1]);
		Assert.Contains("[英文解释]</color>\na small tool that makes pencils sharp", texts[1]);
		Assert.Contains("[同根词]", texts[1]);
		Assert.Contains("[单词派生]", texts[1]);
		// Closing hides both the box and the fade.
		Game.go("detailCloseButtonClick", null, 20);
		Assert.False(box.activeSelf);
		Assert.False(fade.activeSelf);
	}

	/// <summary>A phrase (a word with '|') is titled in the pop-up by its prompt, as in the list.</summary>
	[Fact]
	public void aPhrasesDetailTitleShowsThePrompt() {
		toStart();
		WordData.ZTOEFWORD pen = EkPrefix.currentLessonOrLevelArray[0];
		// A single row built here replaces the lesson before the word book opens. Its name
		// contains |, its audio path and Chinese sample come from the real pen row, and its
		// English sample holds good morning among its =$= fields.
		EkPrefix.currentLessonOrLevelArray = new List<WordData.ZTOEFWORD> { new WordData.ZTOEFWORD {
			ZWORDID = 99, ZCORRECTNUMBER = 10, ZNAME = "good|morning", ZWORDMEANINGCN = "早上好", ZMP3 = pen.ZMP3, ZSOUND = "",
			ZWORDSSAMPLEEN = "=$==$=good morning=$=good|morning=$==$==$=", ZWORDSSAMPLECN = pen.ZWORDSSAMPLECN } };
		Game.go("startInit.browserButton");
		Assert.Equal("good morning", titleRow("good|morning").GetComponentInChildren<Text>().text);
		press(contentRow(0));
		Assert.Equal("good morning", popupTexts()[0]);
	}

	// ---- DakaScene

	/// <summary>This week's board: days before today claimed when logged, today claimable, later days locked.</summary>
	[Fact]
	public void theCheckInBoardOffersToday() {
		// dakalog gets a comma, the year and the label for each day before today; on a Monday that
		// range is empty and the log is empty too.
		toDaka("daka_baoshi", "dakalog", string.Concat(Enumerable.Range(1, today - 1).Select(k => "," + logged(k))));
		for (int k = 1; k <= 7; k++) {
			Assert.Equal(label(k), item(k).transform.Find("riqi").GetComponent<Text>().text);
			Assert.Equal("20", item(k).transform.Find("coin").GetComponent<Text>().text);
			Assert.Equal(k < today ? "dakaimage/daka_yet" : k == today ? "dakaimage/daka_unlock" : "dakaimage/daka_lock", sprite(button(k)));
		}
		// An item's name holds its image, label, coin and day, joined by |.
		Assert.Equal("daka_baoshi|" + label(today) + "|20|" + today, item(today).name);
		// Item 8, the full-week bonus, carries Sunday's label and 99.
		Assert.Equal(label(7), item(8).transform.Find("riqi").GetComponent<Text>().text);
		Assert.Equal("99", item(8).transform.Find("coin").GetComponent<Text>().text);
	}

	/// <summary>Last year's claim of today's date and last year's layout of its week count nothing now.</summary>
	[Fact]
	public void lastYearsClaimAndLayoutOfTodaysDateCountNothing() {
		DateTime ago = DateTime.Now.AddYears(-1);
		// Last year's week is worked out from the date a year back, in the same way as this week.
		// The log holds last year's year with today's label, and neither matches this year's keys,
		// so today stays claimable.
		string week = string.Join("|", Enumerable.Range(1, 7).Select(k => ago.AddDays(k - ((int)ago.DayOfWeek + 6) % 7 - 1))
			.Select(d => d.Year + label(d) + "=daka_baoshi"));
		Game.start("dakalist", week, "dakalog", "," + ago.Year + label(today));
		Game.go("DakaScene");
		Assert.Equal("DakaScene", Game.scene);
		Assert.Equal("dakaimage/daka_unlock", sprite(button(today)));
	}

	/// <summary>Claiming today: a gem slot pays at once, a share slot after a WeChat reply; either way the day is logged and shown claimed.</summary>
	[Theory]
	[InlineData("daka_baoshi")]
	[InlineData("daka_weixin")]
	public void claimingTodayPaysTwentyAndLogsTheDay(string image) {
		toDaka(image);
		int before = gold();
		AndroidJavaClass.calls.Clear();
		// Today's button shows unlock before the press. The WeChat slot first sends a shareAPP
		// with the 20-diamond text and pays only after the share reply.
		Assert.Contains("  " + item(today).name + "/dakabtn [dakaimage/daka_unlock]", Game.show());
		Game.run("press " + item(today).name + "/dakabtn");
		Game.frames(5);
		if (image == "daka_weixin") {
			Assert.Equal(before, gold());
			Assert.Contains(AndroidJavaClass.calls, c => c.Contains("shareAPP") && c.Contains("签到获得20宝石"));
			Game.run("share com.tencent.mm");
			Game.frames(2);
		}
		Assert.Equal(before + 20, gold());
		// The log gains a comma with today's year and label, and the button turns to daka_yet;
		// pressing it again pays nothing.
		Assert.Equal("," + logged(today), Game.pref("dakalog"));
		Assert.Equal("dakaimage/daka_yet", sprite(button(today)));
		press(button(today));
		Assert.Equal(before + 20, gold());
	}

	/// <summary>A full week logged: the eighth item pays 99 once (three pops of 33), logged apart from the days; it is offered on Sunday only.</summary>
	[Fact]
	public void theFullWeekBonusPaysNinetyNine() {
		string week = string.Concat(Enumerable.Range(1, 7).Select(k => "," + logged(k)));
		toDaka("daka_baoshi", "dakalog", week);
		Assert.Equal(today == 7 ? "dakaimage/daka_unlock" : null, sprite(button(8)));
		// On any day but Sunday, item 8 is renamed as the Sunday item would be and dakaButtonClick
		// is called on it directly, since its button has no sprite.
		if (today != 7) item(8).name = "daka_baoshi|" + label(7) + "|99|8";
		int before = gold();
		if (today == 7) Game.run("press " + item(8).name + "/dakabtn"); else Game.controller<EkDakaController>().dakaButtonClick(item(8));
		Game.frames(5);
		Assert.Equal(before + 99, gold());
		// The bonus is logged in dakaquanqinjiang under Sunday's key, while dakalog keeps the week
		// exactly as given.
		Assert.Equal("," + logged(7), Game.pref("dakaquanqinjiang"));
		Assert.Equal(week, Game.pref("dakalog"));
		Assert.Equal(3, Engine.sceneObjects.Count(o => sprite(o) == "diamonds/pop_p33@2x"));
		if (today == 7) Assert.Equal("dakaimage/daka_yet", sprite(button(8)));
	}
}
