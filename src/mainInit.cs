using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// MainScene's controller. floor reports a missed word and the lost round to it.
/// </summary>
public class mainInit : MonoBehaviour {

	public static mainInit mainController;

	private float startTime;

	private Dictionary<string, object> playerWordDic;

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
	/// score and stars. A won level is added once to "successLevel" (",E100501,E7501"), which the
	/// menus and startInit search by substring.
	/// </summary>
	public void wordGameOver (bool isSuccess) {
		EkPrefix.isSuccess = isSuccess;
		EkPrefix.currentleveltime = Time.realtimeSinceStartup - startTime;
		EkPrefix.currentstar = isSuccess ? 3 : 0;
		if (isSuccess) {
			string successLevel = PlayerPrefs.GetString ("successLevel");
			if (!successLevel.Contains (EkPrefix.currentLevel)) {
				PlayerPrefs.SetString ("successLevel", successLevel + "," + EkPrefix.currentLevel);
			}
		}
		Debug.Log ("wordGameOver:" + isSuccess + " time:" + EkPrefix.currentleveltime);
	}
}
