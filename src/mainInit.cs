using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

/// <summary>
/// MainScene's controller. It plays the round startInit built in EkPrefix: the player picks a tile
/// or an option by its number (answerClick). floor reports a missed word and the lost round to it.
/// </summary>
public class mainInit : MonoBehaviour {

	public static mainInit mainController;

	private float startTime;

	private Dictionary<string, object> playerWordDic;

	// The tiles (or options) on screen by number; a removed or used one is null, so the others keep
	// their numbers. Tiles that pair up share a key in keyList; wordList holds the word each records.
	private List<string> tileList;
	private List<string> keyList;
	private List<string> wordList;
	private int tileCount;
	// The first pick of a pair, -1 while none.
	private int firstPick;
	// A match round (101, 301) is one board of pairs; other rounds are questions, one at a time.
	private bool isRemove;
	// The question's tiles pair up (a link record) or are picked in the order of answerArray.
	private bool isPair;
	private int questionIndex;
	private string questionStr;
	private string questionWord;
	private string[] answerArray;
	private int answerStep;
	private int wrongCount;

	void Awake () {
		mainController = this;
		// The round starts now; Gameover shows its length from EkPrefix.currentleveltime.
		startTime = Time.realtimeSinceStartup;
		EkPrefix.currentscore = 0;
		EkPrefix.currentstar = 0;
		string playerWordStr = PlayerPrefs.GetString ("playerwordinfo");
		playerWordDic = MiniJSON.Json.Deserialize (playerWordStr) as Dictionary<string, object>;
		if (playerWordDic == null) {
			playerWordDic = new Dictionary<string, object> ();
		}
	}

	/// <summary>
	/// Reads the round startInit built before it loaded this scene and shows its first step.
	/// </summary>
	void Start () {
		firstPick = -1;
		isRemove = EkPrefix.currentMode == EkPrefix.CURRENT_MODE_101 || EkPrefix.currentMode == EkPrefix.CURRENT_MODE_301;
		if (isRemove) {
			initRemove ();
		} else {
			initQuestion ();
		}
		showStep ();
	}

	/// <summary>
	/// The match board: the tiles of removeWordDictionary's rows in compareDictionary's order
	/// (0, 1, 2...), numbered across the rows. A tile is "text##mp3##pair key##favourite" (101) or
	/// "text##mp3##pair key##1|2" (301); the two tiles of a pair share the pair key.
	/// </summary>
	void initRemove () {
		isPair = true;
		tileList = new List<string> ();
		keyList = new List<string> ();
		wordList = new List<string> ();
		for (int i = 0; i < EkPrefix.compareDictionary.Count; i++) {
			List<string> rowList = EkPrefix.removeWordDictionary [EkPrefix.compareDictionary [i]];
			for (int j = 0; j < rowList.Count; j++) {
				string[] tileArray = rowList [j].Split (new string[]{ "##" }, StringSplitOptions.None);
				string[] keyArray = tileArray [2].Split (new string[]{ "==" }, StringSplitOptions.None);
				tileList.Add (tileArray [0]);
				keyList.Add (tileArray [2]);
				wordList.Add (getWordName (tileArray [3], keyArray [0]));
			}
		}
		tileCount = tileList.Count;
	}

	/// <summary>
	/// Question questionIndex: compareDictionary holds its mode and wordDictionary its record,
	/// "question|==|options|==|answer|==|audio|==|tip|==|prompt|==|favourite". The options are
	/// joined by "#==#", except for the spell modes (111-114: "chars#*#letters$=$...#*#fillers+=+...",
	/// the letters and fillers are the tiles) and the sentence modes (201-204: "pieces##...|=|
	/// distractors##...", the pieces and distractors are the tiles); their answer is picked a tile at
	/// a time, letters joined by "$=$" or pieces joined by "##". A link record (102, 302) has no
	/// answer field: its entries "word##meaning##..." ("letter##mp3##..." for 302) are linked as
	/// pairs, each entry's word with its meaning (its sound).
	/// </summary>
	void initQuestion () {
		tileList = new List<string> ();
		keyList = new List<string> ();
		wordList = new List<string> ();
		answerStep = 0;
		int mode = EkPrefix.compareDictionary [questionIndex];
		string[] fieldArray = EkPrefix.wordDictionary [questionIndex].Split (new string[]{ "|==|" }, StringSplitOptions.None);
		isPair = mode == EkPrefix.CURRENT_MODE_102 || mode == EkPrefix.CURRENT_MODE_302;
		if (isPair) {
			questionStr = "link";
			for (int k = 0; k < 2; k++) {
				for (int i = 0; i < fieldArray.Length; i++) {
					string[] entryArray = fieldArray [i].Split (new string[]{ "##" }, StringSplitOptions.None);
					tileList.Add (entryArray [k]);
					keyList.Add (entryArray [0] + "==" + entryArray [1]);
					wordList.Add (getWordName (entryArray [4], entryArray [0]));
				}
			}
			tileCount = tileList.Count;
			return;
		}
		questionStr = fieldArray [0];
		questionWord = getWordName (fieldArray [6], fieldArray [2]);
		if (mode == EkPrefix.CURRENT_MODE_111 || mode == EkPrefix.CURRENT_MODE_112 || mode == EkPrefix.CURRENT_MODE_113 || mode == EkPrefix.CURRENT_MODE_114) {
			string[] spellArray = fieldArray [1].Split (new string[]{ "#*#" }, StringSplitOptions.None);
			tileList.AddRange (spellArray [1].Split (new string[]{ "$=$" }, StringSplitOptions.RemoveEmptyEntries));
			tileList.AddRange (spellArray [2].Split (new string[]{ "+=+" }, StringSplitOptions.RemoveEmptyEntries));
			answerArray = fieldArray [2].Split (new string[]{ "$=$" }, StringSplitOptions.RemoveEmptyEntries);
		} else if (mode == EkPrefix.CURRENT_MODE_201 || mode == EkPrefix.CURRENT_MODE_202 || mode == EkPrefix.CURRENT_MODE_203 || mode == EkPrefix.CURRENT_MODE_204) {
			string[] sentenceArray = fieldArray [1].Split (new string[]{ "|=|" }, StringSplitOptions.None);
			for (int i = 0; i < sentenceArray.Length; i++) {
				tileList.AddRange (sentenceArray [i].Split (new string[]{ "##" }, StringSplitOptions.RemoveEmptyEntries));
			}
			answerArray = fieldArray [2].Split (new string[]{ "##" }, StringSplitOptions.RemoveEmptyEntries);
		} else {
			tileList.AddRange (fieldArray [1].Split (new string[]{ "#==#" }, StringSplitOptions.None));
			answerArray = new string[]{ fieldArray [2] };
		}
	}

	/// <summary>
	/// The word a tile or question records: the last part of its favourite key "db=$=id=$=word", or
	/// the name given where it has none (301 tiles, 302 entries).
	/// </summary>
	string getWordName (string favorite, string name) {
		string[] favoriteArray = favorite.Split (new string[]{ "=$=" }, StringSplitOptions.None);
		if (favoriteArray.Length == 3) {
			return favoriteArray [2];
		}
		return name;
	}

	/// <summary>
	/// Shows the step to the player: "mode 101: 0=pen | 1=n. 钢笔 | ..." for the match board, or
	/// "mode 105: question 1/24: pen -> 0=n. 钢笔 | ..." with the answer picked so far in brackets.
	/// </summary>
	void showStep () {
		string tileStr = string.Empty;
		for (int i = 0; i < tileList.Count; i++) {
			if (tileList [i] != null) {
				if (tileStr.Length > 0) {
					tileStr = tileStr + " | ";
				}
				tileStr = tileStr + i + "=" + tileList [i];
			}
		}
		if (isRemove) {
			Debug.Log ("mode " + EkPrefix.currentMode + ": " + tileStr);
			return;
		}
		string pickStr = string.Empty;
		for (int i = 0; i < answerStep; i++) {
			pickStr = pickStr + " " + answerArray [i];
		}
		if (pickStr.Length > 0) {
			pickStr = " [" + pickStr.Substring (1) + "]";
		}
		Debug.Log ("mode " + EkPrefix.compareDictionary [questionIndex] + ": question " + (questionIndex + 1) + "/" + EkPrefix.compareDictionary.Count + ": " + questionStr + pickStr + " -> " + tileStr);
	}

	/// <summary>
	/// The player picks tile or option number index. Pairs: two picks in a row with the same key and
	/// different texts (a word and its meaning) remove both and record the word right; different keys
	/// or the same text record the first tile's word wrong and both stay. Questions: the pick is right
	/// when it is the answer's next piece (the whole answer for an option list); the last piece
	/// records the word right and the next question comes; a wrong pick records it wrong and the
	/// question stays. Each right record adds 1 to the score; the board cleared or the last question
	/// answered wins the round.
	/// </summary>
	public void answerClick (int index) {
		if (index < 0 || index >= tileList.Count || tileList [index] == null || index == firstPick) {
			Debug.Log ("answerClick:" + index + " is picked already or removed");
			return;
		}
		Debug.Log ("answerClick:" + index + "=" + tileList [index]);
		if (isPair) {
			if (firstPick < 0) {
				firstPick = index;
				return;
			}
			int first = firstPick;
			firstPick = -1;
			if (keyList [first] != keyList [index] || tileList [first] == tileList [index]) {
				processPlayerWord (false, wordList [first]);
				wrongCount++;
				showStep ();
				return;
			}
			tileList [first] = null;
			tileList [index] = null;
			tileCount -= 2;
			processPlayerWord (true, wordList [first]);
			EkPrefix.currentscore++;
			if (tileCount > 0) {
				showStep ();
				return;
			}
		} else {
			if (tileList [index] != answerArray [answerStep]) {
				processPlayerWord (false, questionWord);
				wrongCount++;
				showStep ();
				return;
			}
			tileList [index] = null;
			answerStep++;
			if (answerStep < answerArray.Length) {
				showStep ();
				return;
			}
			processPlayerWord (true, questionWord);
			EkPrefix.currentscore++;
		}
		if (!isRemove && questionIndex < EkPrefix.compareDictionary.Count - 1) {
			questionIndex++;
			initQuestion ();
			showStep ();
			return;
		}
		wordGameOver (true);
		SceneManager.LoadScene ("GameOverScene");
	}

	/// <summary>
	/// One more right or wrong answer for the word in "playerwordinfo" ("right|wrong|hidden"), the
	/// hidden flag kept; a new word starts at "0|0|0". Saved at once, since floor leaves the scene
	/// right after.
	/// </summary>
	public void processPlayerWord (bool isRight, string name) {
		string wordStr = "0|0|0";
		if (playerWordDic.ContainsKey (name)) {
			wordStr = playerWordDic [name].ToString ();
		}
		string[] strArray = wordStr.Split (new char[]{ '|' });
		int right = int.Parse (strArray [0]);
		int wrong = int.Parse (strArray [1]);
		if (isRight) {
			right++;
		} else {
			wrong++;
		}
		playerWordDic [name] = right + "|" + wrong + "|" + strArray [2];
		PlayerPrefs.SetString ("playerwordinfo", MiniJSON.Json.Serialize (playerWordDic));
		Debug.Log ("processPlayerWord:" + name + "=" + playerWordDic [name]);
	}

	/// <summary>
	/// Records the round's result for GameOverScene: isSuccess, the round's length in seconds,
	/// score and stars (a win: 3 with no wrong pick, 2 with one, 1 with more; a loss: 0). A won
	/// level is added once to "successLevel" (",E100501,E7501"), which the menus and startInit
	/// search by substring.
	/// </summary>
	public void wordGameOver (bool isSuccess) {
		EkPrefix.isSuccess = isSuccess;
		EkPrefix.currentleveltime = Time.realtimeSinceStartup - startTime;
		EkPrefix.currentstar = 0;
		if (isSuccess) {
			EkPrefix.currentstar = 3;
			if (wrongCount == 1) {
				EkPrefix.currentstar = 2;
			} else if (wrongCount > 1) {
				EkPrefix.currentstar = 1;
			}
			string successLevel = PlayerPrefs.GetString ("successLevel");
			if (!successLevel.Contains (EkPrefix.currentLevel)) {
				PlayerPrefs.SetString ("successLevel", successLevel + "," + EkPrefix.currentLevel);
			}
		}
		Debug.Log ("wordGameOver:" + isSuccess + " time:" + EkPrefix.currentleveltime);
	}
}
