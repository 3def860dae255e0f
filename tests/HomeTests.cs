// HomeScene (HomeInit): start, notice box, navigation, learn menu, share and rate, reminders, boxes, restore.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests {
	/// <summary>
	/// Returns the clip name on the box's Animation, or null when no clip is set, so a box that was
	/// never popped up compares equal to null.
	/// </summary>
	static string clip(string box) { AnimationClip c = Game.find(box).GetComponent<Animation>().clip; return c == null ? null : c.name; }
	/// <summary>
	/// Formats today with the invariant culture, so the string matches the prefs the tests compare
	/// it with on any machine locale.
	/// </summary>
	static string today(string format) { return DateTime.Now.ToString(format, CultureInfo.InvariantCulture); }

	[Fact]
	public void firstStartSeedsParseableDefaultsShowsBookAndKeepsValuesOnRestart() {
		// A first start on empty prefs seeds the book names, pops up the law box and shows 9
		// diamonds.
		Game.start();
		Assert.Equal("人教PEP版 - 三年级", Game.text("learncategory"));
		Assert.Equal("三年级上册 (三年级起点)", Game.text("learnbook"));
		Assert.Equal("Poptop", clip("lawBox"));
		Assert.Contains("  lawBox (open)\n", Game.show());
		Assert.Equal("9", Game.text("goldText"));
		// Each seeded number and date must parse: int.Parse and ParseExact throw on any other
		// text, which fails the test.
		foreach (string key in new[] { "purchasegold", "appmusic", "appgif", "newversion2" }) int.Parse(Game.pref(key));
		DateTime.ParseExact(Game.pref("nextrate"), "yyyy_MM_dd", CultureInfo.InvariantCulture);
		DateTime.ParseExact(Game.pref("anotherreview"), "yyyy_MM", CultureInfo.InvariantCulture);
		// Values written straight to PlayerPrefs must survive the relaunch rather than be seeded
		// again, and the law box is neither animated nor listed on the second start.
		PlayerPrefs.SetString("purchasegold", "2");
		PlayerPrefs.SetString("lessonbookname", "Book 2");
		Game.relaunch();
		Assert.Equal("2", Game.text("goldText"));
		Assert.Equal("Book 2", Game.text("learnbook"));
		Assert.Null(clip("lawBox"));
		Assert.DoesNotContain("lawBox", Game.show());
	}

	[Theory]
	[InlineData("1", "", "generalimage/soundon@2x", "14")]
	[InlineData("2", "today", "generalimage/soundoff@2x", "5")]
	public void startShowsMusicIconAndPaysDailyBonusOncePerDay(string appmusic, string launched, string sprite, string gold) {
		// Row one saves 5 diamonds with no last launch and expects 14, a bonus of 9; row two sets
		// today (yyyyMMdd) as the last launch and the 5 stay. appmusic 1 shows the sound-on icon
		// and 2 the sound-off one.
		Game.start("appmusic", appmusic, "purchasegold", "5", "firstlaunch", launched == "today" ? today("yyyyMMdd") : launched);
		Assert.Equal(sprite, Game.find("bgmusic").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(gold, Game.text("goldText"));
	}

	[Fact]
	public void noticeBoxPaysFiftyOnce() {
		Game.start();
		Game.go("showNewVersion");
		// Two clicks pay one bonus: 9 + 50 = 59, newversion2 becomes 1 and the accept button ends
		// inactive.
		Game.click("lawButtonClick");
		Game.click("lawButtonClick");
		Assert.Equal("59", Game.pref("purchasegold"));
		Assert.Equal("1", Game.pref("newversion2"));
		Assert.False(Game.find("lawacceptButton").activeSelf);
	}

	[Theory]
	[InlineData("MenuLessonScene", 1)]
	[InlineData("MenuLevelScene", 0)]
	[InlineData("AlphabetScene", 75)]
	[InlineData("BookScene", 0)]
	[InlineData("DakaScene", 0)]
	public void homeButtonsOpenTheirScenes(string handler, int page) {
		Game.start();
		// Resetting the page first keeps a page left by an earlier test from passing the 0 rows;
		// of these handlers the lesson menu sets 1 and the alphabet 75.
		EkPrefix.currentMenuPage = 0;
		Game.go(handler);
		Assert.Equal(handler, Game.scene);
		Assert.Equal(page, EkPrefix.currentMenuPage);
	}

	[Theory]
	[InlineData("popWordPart", "57_6_0", null, 162, 162)]
	[InlineData("popSentencesPart", "57_6_99", null, 562, 562)]
	[InlineData("popWordPart", "57_250_0", "wordPart_3", 164, 162)]
	[InlineData("popSentencesPart", "57_6_100", "sentencePart_2", 563, 562)]
	public void learnMenuOpensLevelsOrPartChooserFrom100(string handler, string wordsentence, string part, int level, int page) {
		Game.start();
		// The middle number drives the word menu and the last the sentence menu: 6 words and 99
		// sentences open the levels at once, while 250 words or 100 sentences open a part chooser
		// first.
		PlayerPrefs.SetString("lessonwordsentence", wordsentence);
		Game.go("learnPopUp");
		Game.go(handler);
		if (part != null) {
			Assert.Equal("HomeScene", Game.scene);
			// The chooser holds exactly the parts needed at 99 per part: 250 words make three (no
			// wordPart_4) and 100 sentences make two (no sentencePart_3).
			Assert.Null(Game.find(part.Split('_')[0] + "_" + (int.Parse(part.Split('_')[1]) + 1)));
			Game.run("press " + part);
			Game.frames(2);
		}
		Assert.Equal("MenuLevelScene", Game.scene);
		// Part n opens level 161 + n for words or 561 + n for sentences, so wordPart_3 gives 164
		// and sentencePart_2 gives 563; the page stays at 162 or 562.
		Assert.Equal(level, EkPrefix.parentLevel);
		Assert.Equal(page, EkPrefix.currentMenuPage);
	}

	// The share sheet's reply through the start: the channel's own app pays 99 once and marks it used;
	// another app pays 30, the same app again 9; with no share asked for nothing is paid.
	[Fact]
	public void theShareSheetsReplyPaysTheChannelThenOtherApps() {
		Game.start();
		// With no share sheet open, Commands.run reports this and pays nothing.
		Assert.Equal("no share was asked for\n", Commands.run("share com.tencent.mm"));
		Game.go("shareButton");
		// Each tuple presses a channel button, lets the sheet answer with that app and then checks
		// the running total.
		foreach (var (button, app, gold) in new[] { ("share_5", "com.tencent.mm", "108"), ("share_1", "com.example.notes", "138"), ("share_1", "com.example.notes", "147") }) {
			Game.run("press " + button);
			Game.frames(10);
			Game.run("share " + app);
			Game.frames(10);
			Assert.Equal(gold, Game.pref("purchasegold"));
		}
		// Only the channel's own app marks the channel used: sharemode gains 5, share_5 switches
		// to its unselect sprite, and pressing it afterwards throws.
		Assert.Equal("=5", Game.pref("sharemode"));
		Assert.Equal("homeshare/home_share_unselect_4@2x", Game.find("share_5").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Throws<ArgumentException>(() => Game.run("press share_5"));
		// A late reply after the round leaves the total at 147.
		Assert.Equal("no share was asked for\n", Commands.run("share com.tencent.mm"));
		Assert.Equal("147", Game.pref("purchasegold"));
	}

	[Theory]
	[InlineData("share_7", false, "=7", "108", "appName_com.linkedin.android", "500_-1")]
	[InlineData("share_1", false, "=", "39", "appName_com.whatsapp", "500_-1")]
	[InlineData("share_5", false, "=", "9", "appName_com.tencent.mm", "500_0")]
	[InlineData("share_5", true, "=5", "108", "", "com.tencent.mm=1")]
	public void shareReplyPaysItsChannelOnce(string button, bool ios, string sharemode, string gold, string reply1, string reply2) {
		Game.start();
		Game.go("shareButton");
		// Counting the Android calls before the press lets Single check that exactly one new call,
		// the shareAPP request, was made.
		int calls = AndroidJavaClass.calls.Count;
		Game.run("press " + button);
		Game.frames(10);
		Assert.Contains("shareAPP", AndroidJavaClass.calls.Skip(calls).Single());
		HomeInit home = Game.controller<HomeInit>();
		// Android replies are an app name and then a result code, while iOS gets an empty line and
		// then one app=flag line. LinkedIn on share_7 and the iOS WeChat flag on share_5 mark the
		// channel and pay 99. WhatsApp on share_1 pays 30 and marks nothing, and code 500_0 pays
		// nothing.
		foreach (string reply in new[] { reply1, reply2 }) {
			if (ios) home.receiverShareIOS(reply); else home.receiverShare(reply);
		}
		Game.frames(10);
		Assert.Equal(sharemode, Game.pref("sharemode"));
		Assert.Equal(gold, Game.pref("purchasegold"));
	}

	[Theory]
	[InlineData("", 4, true, "=5")]
	[InlineData("OK", 10, false, "=5")]
	[InlineData("OK", 16, true, "=")]
	public void ratePromptAfterItsDaysAndRateButtonMarksChannel8(string firstinstall, int daysAgo, bool shown, string sharemode) {
		// nextrate is set daysAgo back; a shown prompt rewrites it to today and a skipped one
		// leaves it. With no firstinstall, 4 days suffice. With OK, 10 days are too few and 16 are
		// enough, and that row also cuts sharemode to =.
		string before = DateTime.Now.AddDays(-daysAgo).ToString("yyyy_MM_dd", CultureInfo.InvariantCulture);
		Game.start("firstinstall", firstinstall, "nextrate", before, "sharemode", "=5", "sharepackagename", "x");
		Game.frames(35);
		Assert.Equal(shown ? "Poptop" : null, clip("ratebox"));
		Assert.Equal(shown ? today("yyyy_MM_dd") : before, Game.pref("nextrate"));
		Assert.Equal(sharemode, Game.pref("sharemode"));
		Game.go("shareButton");
		// share_8 opens a link and appends 8 to sharemode without paying, so the 9 diamonds stay.
		Game.run("press share_8");
		Assert.Equal("", Application.openedUrls.Last());
		Assert.Equal(sharemode + "8", Game.pref("sharemode"));
		Assert.Equal("9", Game.pref("purchasegold"));
	}

	[Fact]
	public void closingReminderBoxSchedulesEachChosenSlotAtItsTime() {
		string[] saved = EkPrefix.REMINDER_TIMES;
		// REMINDER_TIMES is static, so the test edits a clone and the finally block restores the
		// original for later tests.
		EkPrefix.REMINDER_TIMES = (string[])saved.Clone();
		try {
			// Slot 2 is moved an hour into the past, so its notification must fall due tomorrow.
			EkPrefix.REMINDER_TIMES[2] = DateTime.Now.AddHours(-1).ToString("HH:mm");
			Game.start();
			Game.go("timeButton");
			// time_5 is pressed twice and ends unchosen, so timemode lists the chosen slots 2 and
			// 9 as 29.
			foreach (string slot in new[] { "time_2", "time_5", "time_9", "time_5" }) Game.run("press " + slot);
			Game.click("HomeInit.closeClick", "timemodebox");
			Assert.Equal("29", Game.pref("timemode"));
			Assert.Equal("timemode/time_unselect_5@2x", Game.find("time_5").GetComponent<UnityEngine.UI.Image>().sprite.name);
			Assert.Equal(new[] { 2, 9 }, AndroidLocalNotification.scheduled.Select(n => n.id));
			foreach (var n in AndroidLocalNotification.scheduled) {
				// The expected delay runs to the slot's time today, or tomorrow if that time has
				// passed. The scheduled delay may be up to 2 seconds under it or 61 over, and each
				// notification repeats every 86400 seconds, one day.
				DateTime due = DateTime.Today + TimeSpan.Parse(EkPrefix.REMINDER_TIMES[n.id]);
				if (due <= DateTime.Now) due = due.AddDays(1);
				Assert.InRange(n.delay - (due - DateTime.Now).TotalSeconds, -2, 61);
				Assert.Equal(86400, n.repeat);
			}
			// After a relaunch the box rebuilds its selection from the saved timemode.
			Game.relaunch();
			Game.go("timeButton");
			Assert.Equal("timemode/time_select_9@2x", Game.find("time_9").GetComponent<UnityEngine.UI.Image>().sprite.name);
		} finally { EkPrefix.REMINDER_TIMES = saved; }
	}

	[Theory]
	[InlineData("HowtoplayScene", "helpbox")]
	[InlineData("showVideoBox", "vidoeBox")]
	public void helpAndRemoveAdsBoxesOpen(string handler, string box) {
		Game.start();
		Game.go(handler);
		Assert.Equal("Poptop", clip(box));
		// The help box and the video box both carry the same remove-ads text.
		Assert.Equal("购买3000宝石及以上的礼包即可永久去除广告，获取更好服务！", Game.text("advidoeText"));
	}

	[Theory]
	[InlineData("IPhonePlayer", "已经恢复购买了，恢复如下:\n无。")]
	[InlineData(null, "")]
	public void restorePurchasesShowsResultBoxOnAppleFromAFirstStart(string platform, string shown) {
		// UNITY_PLATFORM sets the platform the run reports, and the finally block clears it for
		// later tests. Only IPhonePlayer pops up the restore box, and on a fresh start it lists
		// nothing restored.
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
		try {
			Game.start();
			Game.go("EkStoreController.restoreAllPurchase");
			UnityEngine.UI.Text text = Engine.held<UnityEngine.UI.Text>(Game.find("restoreText"));
			Assert.Equal(shown, text == null ? "" : text.text);
			Assert.Equal(platform == null ? null : "Poptop", clip("restoreBox"));
		} finally { Environment.SetEnvironmentVariable("UNITY_PLATFORM", null); }
	}
}
