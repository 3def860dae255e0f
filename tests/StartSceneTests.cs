// StartScene (startInit): the lesson screen before a round, reached from each menu that opens it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartSceneTests {
	const string category = "人教PEP版 - 三年级";

	/// <summary>Opens StartScene as the player does from the given menu (HomeScene first), with these prefs set before.</summary>
	static void open(string from, params string[] kv) {
		if (from == "lesson") Game.buyUnit1();
		prefs(kv);
		switch (from) {
		case "lesson":
			Game.run("press " + Game.unit1);
			Game.frames(10);
			break;
		case "level":
			PlayerPrefs.SetString("purchaseLevel", ",E5716201");
			Game.go("learnPopUp");
			Game.go("popWordPart");
			Game.run("press button_1");
			Game.frames(10);
			break;
		case "alphabet":
			Game.go("AlphabetScene");
			Game.go("AlphabetInit.playButton");
			break;
		case "favourites":
			PlayerPrefs.SetString("favoritewords", string.Concat(new[] { "pen", "pencil", "ruler", "eraser", "crayon" }.Select((w, i) => "|elementaryrjpepthreeek31.sqlite=$=" + (i + 1) + "=$=" + w)));
			Game.click("newwordButton");
			Game.go("playNewWordButton");
			break;
		}
	}

	static void prefs(params string[] kv) {
		for (int i = 0; i < kv.Length; i += 2) PlayerPrefs.SetString(kv[i], kv[i + 1]);
	}

	// Title, diamonds and mode from each menu; back returns to that menu.
	[Theory]
	[InlineData("lesson", category + "\n（School things）", 105, "MenuLessonScene")]
	[InlineData("level", category, 105, "MenuLevelScene")]
	[InlineData("alphabet", category, 303, "AlphabetScene")]
	[InlineData("favourites", category, 105, "HomeScene")]
	public void opens_from_each_menu_and_back_returns_there(string from, string title, int mode, string back) {
		Game.start();
		open(from, "purchasegold", "42", "gamewordmodel", "105", "gamealphabetmodel", "303");
		Assert.Equal("StartScene", Game.scene);
		Assert.Equal(title, Game.text("title1"));
		Assert.Equal("42", Game.text("goldText"));
		Assert.Equal(mode, EkPrefix.currentMode);
		Game.go("backButton");
		Assert.Equal(back, Game.scene);
	}

	// Cards in most-missed order; picture and word play the audio, the word flips to
	// the meaning; know shows the next card's counts; hide drops the card, pops up and is saved; learn again.
	[Fact]
	public void word_cards_play_flip_know_hide_and_learn_again() {
		Game.start();
		open("lesson", "playerwordinfo", "{\"pen\":\"5|1|0\",\"pencil\":\"3|2|0\"}");
		Assert.Contains("准确率：<color='#ff0000'>2</color> / <color='#00ff00'>3</color>", Game.text("title2"));
		AudioSource.played.Clear();
		Game.run("press mp3/pencil.mp3");
		GameObject word = Game.find("pencil|n. 铅笔|mp3/pencil.mp3");
		Game.run("press " + word.name);
		Game.frames(3);
		Assert.Equal(2, AudioSource.played.Count);
		Assert.Equal("n. 铅笔", Engine.held<Text>(word.transform.GetChild(0).gameObject).text);

		Game.click("knowButton", "knowButton");
		Assert.Contains("准确率：<color='#ff0000'>1</color> / <color='#00ff00'>5</color>", Game.text("title2"));
		Game.click("yincangButton", "yincangButton");
		Assert.StartsWith("（单词数：<color='#ff0000'>11</color> / 12", Game.text("title2"));
		Assert.True(Game.find("yincangButton").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(EkPrefix.isStartPop);

		Game.click("learnAgainButton", "popagain");
		Assert.False(Game.find("yincangButton").transform.GetChild(0).gameObject.activeSelf);
		Assert.Contains("准确率：<color='#ff0000'>2</color> / <color='#00ff00'>3</color>", Game.text("title2"));
		Game.go("backButton");
		Assert.Contains("\"pen\":\"5|1|1\"", Game.pref("playerwordinfo"));
	}

	// The chooser opens the word modes; an owned mode is selected and kept; close hides the box.
	[Fact]
	public void mode_chooser_selects_an_owned_mode() {
		Game.start();
		open("lesson", "buymodel", ",101,105,201,301", "purchasegold", "30");
		Assert.Throws<ArgumentException>(() => Game.click("wordModeClick", "5"));
		Game.go("modeOrPurchaseButton");
		Assert.True(Game.find("wordmodebox").activeSelf);
		Assert.Throws<ArgumentException>(() => Game.click("wordModeClick", "17"));
		Assert.Equal(101, EkPrefix.currentMode);
		Game.go("wordModeClick", "5");
		Assert.Equal(105, EkPrefix.currentMode);
		Assert.Equal("105", Game.pref("gamewordmodel"));
		Assert.Equal("30", Game.pref("purchasegold"));
		Game.go("allmodeCloseButton");
		Assert.False(Game.find("wordmodebox").activeSelf);
	}

	// A mode not owned costs 20 diamonds and is owned but not selected; with 19 the
	// store opens and nothing is spent.
	[Theory]
	[InlineData("20", true, "0")]
	[InlineData("19", false, "19")]
	public void buying_a_mode_needs_20_diamonds_else_the_store_opens(string gold, bool bought, string left) {
		Game.start();
		open("lesson", "purchasegold", gold);
		Game.go("modeOrPurchaseButton");
		Game.go("wordModeClick", "3", 20);
		Assert.Equal(bought, Game.pref("buymodel").Contains(",103"));
		Assert.Equal(left, Game.pref("purchasegold"));
		Assert.Equal(left, Game.text("goldText"));
		Assert.Equal("101", Game.pref("gamewordmodel"));
		Assert.Equal(!bought, Game.find("Store").GetComponent<Animation>().clip?.name == "Poptop");
	}

	// Play builds the questions in the chosen mode (two passes over a lesson, one over the
	// letters), then MainScene opens.
	[Theory]
	[InlineData("lesson", "gamewordmodel", "105", 105, 2)]
	[InlineData("alphabet", "gamealphabetmodel", "306", 306, 1)]
	public void play_builds_the_rounds_questions_for_the_mode(string from, string key, string value, int mode, int passes) {
		Game.start();
		open(from, key, value);
		int cards = EkPrefix.currentLessonOrLevelArray.Count;
		Game.go("playButton", null, 20);
		Assert.Equal("MainScene", Game.scene);
		Assert.Equal(passes * cards, EkPrefix.compareDictionary.Count);
		Assert.All(EkPrefix.compareDictionary.Values, m => Assert.Equal(mode, m));
		Assert.Equal(passes * cards, EkPrefix.wordDictionary.Count);
	}

	// A mode-205 question keeps the sentence in its prompt, then adds the word; a
	// sentence with no word to blank falls back to 201.
	[Fact]
	public void sentence_word_round_prompt_keeps_its_sentence() {
		Game.start();
		prefs("gamesentencemodel", "205");
		// What the sentence-level menu sets on opening a level (the sample book has no sentence
		// levels): a sentence row whose stored prompt is its word's meaning, and one with no compact form.
		WordData.ZTOEFWORD row = EkSqliteController.sqliteController.InitSqliteNewWord(EkPrefix.currentSqliteName, "31")[0];
		string[] parts = row.ZWORDSSAMPLEEN.Split(new[] { "=$=" }, StringSplitOptions.None);
		parts[2] = "n. 尺子";
		row.ZWORDSSAMPLEEN = string.Join("=$=", parts);
		WordData.ZTOEFWORD plain = EkSqliteController.sqliteController.InitSqliteNewWord(EkPrefix.currentSqliteName, "32")[0];
		plain.ZWORDSSAMPLEEN = plain.ZWORDSSAMPLEEN.Replace("=$=book=$=", "=$==$=");
		EkPrefix.currentLessonOrLevelArray = new System.Collections.Generic.List<WordData.ZTOEFWORD> { row, plain };
		EkPrefix.currentMenuPage = EkPrefix.PAGE201;
		EkPrefix.parentLevel = EkPrefix.PAGE201;
		EkPrefix.currentLevel = "E5756201";
		EkPrefix.startBackIndex = 2;
		SceneManager.LoadScene("StartScene");
		Game.frames(2);
		Game.go("playButton", null, 20);
		Assert.Equal(4, EkPrefix.wordDictionary.Count);
		Assert.Equal(new[] { 201, 201, 205, 205 }, EkPrefix.compareDictionary.Values.OrderBy(m => m));
		Assert.All(EkPrefix.wordDictionary.Where(q => EkPrefix.compareDictionary[q.Key] == 205), q =>
			Assert.Equal("I have a ruler.||我有一把尺子。##ruler||n. 尺子", q.Value.Split(new[] { "|==|" }, StringSplitOptions.None)[5]));
	}

	// The word book opens from the cards and comes back to them.
	[Fact]
	public void word_book_opens_and_returns_to_the_cards() {
		Game.start();
		open("lesson");
		Game.go("browserButton");
		Assert.Equal("BrowserScene", Game.scene);
		Assert.Equal(1, EkPrefix.browserBackIndex);
		Game.go("backButton");
		Assert.Equal("StartScene", Game.scene);
	}
}
