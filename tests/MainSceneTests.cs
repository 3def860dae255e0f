// MainScene (mainInit): the round StartScene builds is played through answerClick and won.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests {
	/// <summary>Unit 1's StartScene, bought and opened from the lesson menu as a new player does.</summary>
	static void openLesson() {
		Game.buyUnit1();
		Assert.Equal("0", Game.pref("purchasegold"));
		Game.run("press " + Game.unit1);
		Game.frames(5);
		Assert.Equal("StartScene", Game.scene);
	}

	/// <summary>StartScene's play button, run until MainScene has started (its first frame).</summary>
	static void play() {
		Game.click("playButton");
		for (int i = 0; i < 100 && Game.scene != "MainScene"; i++) Game.frames(1);
		Assert.Equal("MainScene", Game.scene);
		Game.frames(1);
		AudioSource.played.Clear();
	}

	static void pick(int index) { Game.click("answerClick", index.ToString()); }

	static string[] split(string s, string by) { return s.Split(new[] { by }, StringSplitOptions.RemoveEmptyEntries); }

	static string[] fields(int question) { return EkPrefix.wordDictionary[question].Split(new[] { "|==|" }, StringSplitOptions.None); }

	static string word(int question) { return fields(question)[6].Split(new[] { "=$=" }, StringSplitOptions.None)[2]; }

	static string record(string word) {
		var dic = MiniJSON.Json.Deserialize(Game.pref("playerwordinfo")) as Dictionary<string, object>;
		return dic != null && dic.ContainsKey(word) ? dic[word].ToString() : null;
	}

	static int gold() { return Game.gold(); }
	static string sprite(GameObject go) { return Game.sprite(go); }
	static string digits(string box) { return Game.digits(box); }

	/// <summary>GameOverScene's board after a won round.</summary>
	static void assertWon(int score, string stars, int goldBefore) {
		Game.frames(2);
		Assert.Equal("GameOverScene", Game.scene);
		Assert.Contains("successAndFailed [gameoverimage/success@2x]", Game.show());
		Assert.Equal(score.ToString(), digits("scorebox"));
		Assert.Equal(stars, string.Join(" ", Game.find("starbox").transform.Cast<Transform>().Select(t => sprite(t.gameObject).Split('_').Last().Replace("@2x", ""))));
		Assert.Contains("winClip", AudioSource.played);
		Assert.Equal(goldBefore + 5, gold());
		Assert.Contains("宝石", Game.text("shareText"));
		Assert.Contains("," + EkPrefix.currentLevel, Game.pref("successLevel"));
	}

	/// <summary>
	/// README's sample round: Unit 1 bought with the first 59 diamonds and played in the default mode
	/// 101. Each word is matched with its meaning; two wrong matches on the way (another word's tile,
	/// then the word's own text twice) cost two stars and are recorded. A tile picked twice, or a
	/// number that is no tile, is not a pick.
	/// </summary>
	[Fact]
	public void aMatchRoundIsWonWithOneStarAfterAWrongPairAndTheSameTextTwice() {
		Game.start();
		openLesson();
		play();
		Assert.Equal(101, EkPrefix.currentMode);
		// The tiles as mainInit numbers them: the rows in compareDictionary's order.
		List<string[]> tiles = Enumerable.Range(0, EkPrefix.compareDictionary.Count)
			.SelectMany(i => EkPrefix.removeWordDictionary[EkPrefix.compareDictionary[i]])
			.Select(t => t.Split(new[] { "##" }, StringSplitOptions.None)).ToList();
		string first = tiles[0][3].Split(new[] { "=$=" }, StringSplitOptions.None)[2];
		pick(0);
		pick(0);
		pick(99);
		pick(tiles.FindIndex(t => t[2] != tiles[0][2]));
		Assert.Equal("0|1|0", record(first));
		pick(0);
		pick(tiles.FindLastIndex(t => t[0] == tiles[0][0]));
		Assert.Equal("0|2|0", record(first));
		Assert.Equal(0, EkPrefix.currentscore);
		bool[] removed = new bool[tiles.Count];
		for (int i = 0; i < tiles.Count; i++) {
			if (removed[i]) continue;
			int j = Enumerable.Range(i + 1, tiles.Count - i - 1).First(k => !removed[k] && tiles[k][2] == tiles[i][2] && tiles[k][0] != tiles[i][0]);
			removed[i] = removed[j] = true;
			pick(i);
			pick(j);
		}
		// Each word is two pairs (StartScene puts the lesson in twice).
		Assert.Equal("2|2|0", record(first));
		assertWon(tiles.Count / 2, "ok failed failed", 0);
	}

	/// <summary>
	/// Mode 105 bought in the mode chooser: a wrong option is recorded wrong and changes nothing
	/// else (the score stays, the question stays and still takes its answer); every question
	/// answered wins.
	/// </summary>
	[Fact]
	public void aQuestionRoundIsWonAndAWrongPickOnlyRecordsTheMiss() {
		Game.start();
		openLesson();
		PlayerPrefs.SetString("purchasegold", "20");
		Game.go("modeOrPurchaseButton");
		Game.go("wordModeClick", "5", 20);
		Game.go("wordModeClick", "5");
		Game.go("allmodeCloseButton");
		Assert.Equal(105, EkPrefix.currentMode);
		play();
		int count = EkPrefix.compareDictionary.Count;
		for (int q = 0; q < count; q++) {
			string[] options = fields(q)[1].Split(new[] { "#==#" }, StringSplitOptions.None);
			int right = Array.IndexOf(options, fields(q)[2]);
			if (q == 0) {
				pick(Array.FindIndex(options, o => o != fields(q)[2]));
				Assert.Equal("0|1|0", record(word(0)));
				Assert.Equal(0, EkPrefix.currentscore);
				Game.frames(2);
				Assert.Equal("MainScene", Game.scene);
			}
			pick(right);
			if (q == 0) Assert.Equal("1|1|0", record(word(0)));
		}
		assertWon(count, "ok ok failed", 0);
	}

	/// <summary>
	/// A spell question (112) takes its letters one at a time: the word is recorded and scored once,
	/// when the last letter is picked; a wrong letter on the way is a miss and keeps the letters
	/// picked so far.
	/// </summary>
	[Fact]
	public void aSpellQuestionIsAnsweredByItsLettersInOrder() {
		Game.start("gamewordmodel", "112");
		openLesson();
		int before = gold();
		play();
		int count = EkPrefix.compareDictionary.Count;
		for (int q = 0; q < count; q++) {
			string[] spell = fields(q)[1].Split(new[] { "#*#" }, StringSplitOptions.None);
			List<string> tiles = split(spell[1], "$=$").Concat(split(spell[2], "+=+")).ToList();
			string[] letters = split(fields(q)[2], "$=$");
			for (int l = 0; l < letters.Length; l++) {
				if (q == 0 && l == 1) {
					pick(tiles.FindIndex(t => t != null && t != letters[1]));
					Assert.Equal("0|1|0", record(word(0)));
				}
				int k = tiles.IndexOf(letters[l]);
				tiles[k] = null;
				pick(k);
				if (q == 0 && l < letters.Length - 1) Assert.Equal(0, EkPrefix.currentscore);
			}
			if (q == 0) Assert.Equal("1|1|0", record(word(0)));
		}
		assertWon(count, "ok ok failed", before);
	}

	/// <summary>
	/// A link question (102) shows its entries' words (numbered first) and their meanings; each
	/// word linked to its own meaning is recorded and scored, and the next question comes when all
	/// are linked.
	/// </summary>
	[Fact]
	public void aLinkQuestionIsAnsweredByLinkingEachWordToItsMeaning() {
		Game.start("gamewordmodel", "102");
		openLesson();
		int before = gold();
		play();
		int score = 0;
		for (int q = 0; q < EkPrefix.compareDictionary.Count; q++) {
			string[][] entries = EkPrefix.wordDictionary[q].Split(new[] { "|==|" }, StringSplitOptions.None)
				.Select(e => e.Split(new[] { "##" }, StringSplitOptions.None)).ToArray();
			for (int i = 0; i < entries.Length; i++) {
				if (q == 0 && i == 0) {
					pick(0);
					pick(entries.Length + 1);
					Assert.Equal(0, EkPrefix.currentscore);
				}
				pick(i);
				pick(entries.Length + i);
				score++;
				Assert.Equal(score, EkPrefix.currentscore);
			}
			if (q == 0) Assert.Equal("1|1|0", record(entries[0][4].Split(new[] { "=$=" }, StringSplitOptions.None)[2]));
		}
		assertWon(score, "ok ok failed", before);
	}
}
