using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared state between scenes, its constants, first-run PlayerPrefs defaults and UI
/// strings.
/// </summary>
public static class EkPrefix
{
	// Menu pages held in currentMenuPage.
	public const int WORD_PAGE = 1;
	public const int ALPHABET_PAGE = 75;
	public const int BROWSER_PAGE = 76;
	public const int PAGE101 = 162;
	public const int PAGE201 = 562;

	// Game modes; startInit stores 100/200/300 + the chooser index and parses it back.
	public const int CURRENT_MODE_101 = 101;
	public const int CURRENT_MODE_102 = 102;
	public const int CURRENT_MODE_103 = 103;
	public const int CURRENT_MODE_104 = 104;
	public const int CURRENT_MODE_105 = 105;
	public const int CURRENT_MODE_106 = 106;
	public const int CURRENT_MODE_107 = 107;
	public const int CURRENT_MODE_108 = 108;
	public const int CURRENT_MODE_109 = 109;
	public const int CURRENT_MODE_110 = 110;
	public const int CURRENT_MODE_111 = 111;
	public const int CURRENT_MODE_112 = 112;
	public const int CURRENT_MODE_113 = 113;
	public const int CURRENT_MODE_114 = 114;
	public const int CURRENT_MODE_115 = 115;
	public const int CURRENT_MODE_116 = 116;
	public const int CURRENT_MODE_201 = 201;
	public const int CURRENT_MODE_202 = 202;
	public const int CURRENT_MODE_203 = 203;
	public const int CURRENT_MODE_204 = 204;
	public const int CURRENT_MODE_205 = 205;
	public const int CURRENT_MODE_206 = 206;
	public const int CURRENT_MODE_207 = 207;
	public const int CURRENT_MODE_208 = 208;
	public const int CURRENT_MODE_301 = 301;
	public const int CURRENT_MODE_302 = 302;
	public const int CURRENT_MODE_303 = 303;
	public const int CURRENT_MODE_304 = 304;
	public const int CURRENT_MODE_305 = 305;
	public const int CURRENT_MODE_306 = 306;
	public const int CURRENT_MODE_307 = 307;
	public const int CURRENT_MODE_308 = 308;

	// Pools for the mixed modes: only codes that startInit's builders have a case for.
	public static int[] ALL_WORD_MODES = new int[]{102,103,104,105,106,107,108,109,110,111,112,113,114,115};
	public static int[] ALL_SENTENCE_MODES = new int[]{201,202,203,204,205,206,207};
	public static int[] ALL_ALPHABET_MODES = new int[]{302,303,304,305,306,307};

	public static string[] UPPER_ARRAY = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
	public static string[] LOWER_ARRAY = new string[]{"a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"};

	// Punctuation removed before a sentence or its meaning is cut into tiles.
	public static string[] SENTENCE_WORD_LETTER = new string[]{",",".","!","?",";",":","\""};
	public static string[] SENTENCE_MEANING_LETTER = new string[]{"，","。","！","？","；","：","、","“","”",",",".","!","?",";",":"};

	// "HH:mm" of the reminder slots time_0..time_9.
	public static string[] REMINDER_TIMES = new string[]{"07:00","08:00","09:00","10:00","12:00","15:00","17:00","18:00","19:00","20:00"};

	public static Dictionary<string, string> currentLanguageValues = new Dictionary<string, string>();

	public static int currentMenuPage;
	public static int parentLevel;
	public static int subLevel;
	public static int currentMode;
	public static int startBackIndex;
	public static int browserBackIndex;
	public static int selectLearnLanguage;
	public static int rewardSum;
	public static int currentscore;
	public static int currentstar;
	public static float currentleveltime;

	public static string currentSqliteName;
	public static string currentBook;
	public static string currentLevel;
	public static string currentLearnCategory;
	public static string currentLearnUnit;
	public static string currentDakaStr = string.Empty;
	public static string restoreAllBook = string.Empty;
	public static string unzipFile = string.Empty;

	public static bool isLaunch = true;
	public static bool isBalloon;
	public static bool openGoogle;
	public static bool adover;
	public static bool adplay;
	public static bool isRestoreBtn;
	public static bool isFreshBalloonGold;
	public static bool finishPayForLesson;
	public static bool isDaka;
	public static bool isYetDaka;
	public static bool isStartPop;
	public static bool isSuccess;

	// Word lists; null until loaded.
	public static List<WordData.ZTOEFWORD> currentLessonOrLevelArray;
	public static List<WordData.ZTOEFWORD> allCurrentData;
	public static List<WordData.ZTOEFWORD> allAlphabetData;
	public static List<WordData.ZTOEFWORD> allWordsData;
	public static List<WordData.ZTOEFWORD> allSentencesData;

	// The round built by startInit for MainScene.
	public static Dictionary<int, int> compareDictionary;
	public static Dictionary<int, string> wordDictionary;
	public static Dictionary<int, List<string>> removeWordDictionary;

	/// <summary>
	/// Seeds the PlayerPrefs keys that are read before anything writes them, only where unset, so
	/// a later start keeps the player's values. Keys whose readers take "" are left unset.
	/// </summary>
	public static void initAllGameData(){
		System.DateTime now = System.DateTime.Now;
		string[] keyValues = new string[]{
			"purchasegold", "0",
			"appmusic", "1",
			"appgif", "0",
			"gamewordmodel", "101",
			"gamesentencemodel", "201",
			"gamealphabetmodel", "301",
			"buymodel", ",101,201,301",
			"nextrate", now.Year+"_"+string.Format("{0:00}", now.Month)+"_"+string.Format("{0:00}", now.Day),
			"anotherreview", now.Year+"_"+string.Format("{0:00}", now.Month),
			"newversion2", "0",
			"sharemode", "=",
			// The China channel pays through the Alipay bridge, which exists on Android only.
			"qudaoban", Application.platform == RuntimePlatform.Android ? "guo_nei_ban" : "guo_wai_ban",
		};
		for (int i = 0; i < keyValues.Length; i += 2) {
			if (PlayerPrefs.GetString(keyValues[i]).Length == 0) {
				PlayerPrefs.SetString(keyValues[i], keyValues[i + 1]);
				Debug.Log("initAllGameData " + keyValues[i] + "=" + keyValues[i + 1]);
			}
		}
	}

	/// <summary>
	/// UI strings; Lesson_1 takes {0} the 199 price, {1} the level, {2} the 10 price; Lesson_3
	/// takes {0} the lesson title, {1} the price.
	/// </summary>
	public static void initLocalization(){
		currentLanguageValues["Pay_1"] = "支付成功！";
		currentLanguageValues["Pay_2"] = "支付失败，请稍后再试。";
		currentLanguageValues["Diamond_10"] = "10宝石";
		// LessonDataLoad shows it beside its single-lesson unlock, which costs 59.
		currentLanguageValues["Diamond_20"] = "59宝石";
		currentLanguageValues["Diamond_199"] = "199宝石";
		currentLanguageValues["Lesson_1"] = "花费{0}解锁本部分全部关卡\n或花费{2}解锁第{1}关";
		currentLanguageValues["Lesson_3"] = "花费{1}解锁{0}";
		currentLanguageValues["Search_0"] = "输入单词或中文搜索";
		currentLanguageValues["Rate_0"] = "喜欢我们吗？给我们评个分吧！";
		currentLanguageValues["Removead_1"] = "购买3000宝石及以上的礼包即可永久去除广告，获取更好服务！";
		currentLanguageValues["Zip_1"] = "资源解压完成！";
	}

	/// <summary>
	/// The number that names a URL's file in the media cache: the same on every launch, which
	/// string.GetHashCode is not on .NET.
	/// </summary>
	public static int getUrlHash(string url){
		int hash = 0;
		foreach (char c in url) {
			hash = hash * 31 + c;
		}
		return hash;
	}

	/// <summary>
	/// Display name of a textbook series code as stored in "lessoncategory".
	/// </summary>
	public static string getBookCategory(string code){
		switch (code) {
		case "rjpepthree":
			return "人教PEP版";
		default:
			return code;
		}
	}
}
