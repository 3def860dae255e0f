/*
 * Runs the start screen of a word-learning game and builds the questions for the next round. Awake
 * restores the music icon, title, gold and saved mode, resets the three shared EkPrefix
 * dictionaries, loads the player's per-word record from PlayerPrefs and fills the flash-card
 * browser. playButton starts processDataLoad, which loads and caches the data lists in EkPrefix
 * statics, then calls spawnWord or spawnAlphabet before loading MainScene. Those fill
 * wordDictionary (item index to a "|==|"-joined question record) and compareDictionary (item index
 * to its mode), or, for the elimination modes, removeWordDictionary (slot to tiles). The random*
 * helpers draw wrong choices from the lesson and from the full lists, shuffle in the right one and
 * join them with "#==#". Mode buying, store popups, score and star display, and media download
 * with a disk cache make up the rest.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Events;

/// <summary>
/// MonoBehaviour for the start scene. Inspector fields link UI objects and prefabs. Private lists
/// hold the round being built and the pools that wrong choices are drawn from.
/// </summary>
public class startInit : MonoBehaviour {

	public GameObject fade;
	public GameObject bgmusic;
	public GameObject popDiamond;
	public GameObject Store;
	public GameObject goldText;
	public GameObject play;
	public GameObject modeOrPurchase;
	public GameObject browser;
	public GameObject leaderboard;

	public GameObject wordmodebox;
	public GameObject sentencemodebox;
	public GameObject alphabetmodebox;

	public GameObject contentbox;
	public GameObject loadbox;
	public Image processbar;
	public GameObject parentCanvas;

	//level
	public GameObject levelbox;
	public GameObject levelTitle;
	public GameObject startlevelItem;
	//title
	public GameObject startCurrentTitle;
	public GameObject currentTitleBox;
	public GameObject startCurrentTitle_1;
	public GameObject startCurrentTitle_2;
	public GameObject highscorebox;
	public GameObject highscorefirst;
	public GameObject highscoreItem;
	public GameObject levelstarbox;

	public static startInit Click;

	/// <summary>
	/// Items of the round being built. createRandomList appends the lesson one or more times, so an
	/// item can appear twice, and positions in this list become the keys of the EkPrefix
	/// dictionaries.
	/// </summary>
	private List<WordData.ZTOEFWORD> currentList;
	/// <summary>
	/// Set by processDataLoad to the alphabet or current-book data; the builders themselves read
	/// allWordData and allSentenceData instead.
	/// </summary>
	private List<WordData.ZTOEFWORD> allData;
	/// <summary>
	/// Pool that word, meaning, image and link distractors come from. Assigned from the
	/// EkPrefix.allWordsData cache, or loaded into it, in processDataLoad.
	/// </summary>
	private List<WordData.ZTOEFWORD> allWordData;
	/// <summary>
	/// Pool searched for example sentences (randomSentence) and for extra sentence audio
	/// (randomSentenceMP3).
	/// </summary>
	private List<WordData.ZTOEFWORD> allSentenceData;
	/// <summary>
	/// Tip kind read by randomWordOrMean: 2 first letter, 3 contained letter pair, 4 last letter, 5
	/// word count. Only some builders set it, and nothing resets it, so later builders use the
	/// value left by the last one that did.
	/// </summary>
	private int tipType;
	/// <summary>
	/// Text of the current tip (a letter or a pair). randomWordOrMean compares candidates against
	/// it when choosing distractors.
	/// </summary>
	private string tipContent = string.Empty;
	/// <summary>
	/// Set when a mode purchase fails for lack of gold. waitForLearnFinish opens the store after
	/// the mode box has animated out, then clears the flag.
	/// </summary>
	private bool isPopStore;
	/// <summary>
	/// Progress-bar step per item: half of the bar shared over the list, for example 0.5 / 40 items
	/// = 0.0125 per question.
	/// </summary>
	private float pertime;

	public GameObject fruitleft;
	public GameObject fruitright;
	public GameObject icecrash;

	//fruitpad
	private float lastMissileFruit;

	//wordpanel
	public GameObject title1;
	public GameObject title2;
	public GameObject panelBox;
	public GameObject wordPanel;
	public GameObject paneltext;
	/// <summary>
	/// Panel now on screen in the word browser. secondObject is the next panel, built ahead so that
	/// advancing is immediate.
	/// </summary>
	private GameObject firstObject;
	private GameObject secondObject;
	/// <summary>
	/// Index in browserList of the panel built most recently (normally the secondObject).
	/// </summary>
	private int panelIndex;
	private int showIndex;
	/// <summary>
	/// Player's record per word: the key is the word text and the value is a string
	/// "right|wrong|state". A state of 1 removes the word from the browser.
	/// </summary>
	private Dictionary<string, object> playerWordDic;
	/// <summary>
	/// Lesson words shown in the browser, with hidden ones removed. Sorted by most wrong answers
	/// first, except on the alphabet page.
	/// </summary>
	private List<WordData.ZTOEFWORD> browserList;
	/// <summary>
	/// Example sentence cached as "sentence|meaning|matched word". getmode fills it for modes 114
	/// and 115, and processGuessExampleWord and processGuessExampleSpell read it. Empty means no
	/// sentence has been drawn yet.
	/// </summary>
	private string currentSentenceString = string.Empty;
	/// <summary>
	/// Right and wrong counts for the word in the current panel, kept as text because they are
	/// spliced straight into the stored record and into the rich-text title.
	/// </summary>
	private string rightAnswer = "0";
	private string wrongAnswer = "0";

	//balloon
	public GameObject balloon;

	/// <summary>
	/// Order matters here: the UI canvas must be found before anything is instantiated, the
	/// dictionaries must be fresh before questions are built, and playerWordDic must be loaded
	/// before setBrowserList and the panels use it.
	/// </summary>
	void Awake () {

        resetPad ();

		resetMusic();
		resetTitle ();
		// Every prefab spawned later (fruit, balloon, popups) is parented to this canvas.
		parentCanvas = GameObject.FindGameObjectWithTag ("UI");
		refreshGold ();
		isPopStore = false;

		//level

		initCurrentMode ();

        rightAnswer = "0";
        wrongAnswer = "0";

        //pad
        lastMissileFruit = 0;

		browserList = new List<WordData.ZTOEFWORD>();

		// Recreated on every visit so the new round starts empty. The builders use Dictionary.Add,
		// which throws when a key already exists.
		EkPrefix.compareDictionary = new Dictionary<int, int>();
		EkPrefix.wordDictionary = new Dictionary<int, string>();
		EkPrefix.removeWordDictionary = new Dictionary<int, List<string>>();
		string playerWordStr = PlayerPrefs.GetString ("playerwordinfo");
		// When the stored text isn't a JSON object, the as-cast leaves playerWordDic null. Readers
		// check for null, and yincangButton creates the dictionary when needed.
		playerWordDic = MiniJSON.Json.Deserialize (playerWordStr) as Dictionary<string, System.Object>;
		// Must run before spawnPanel, which builds panels from browserList.
		setBrowserList ();
		spawnPanel ();
		showPanel ();
	}

	/// <summary>
	/// Shows the balloon with EkPrefix.isBalloon set to true.
	/// </summary>
	void Start () {
		showBalloon(true);
	}

	/// <summary>
	/// Runs the fruit countdown and acts on ad rewards that other code reports through EkPrefix.
	/// </summary>
	void Update () {
        lastMissileFruit -= Time.deltaTime;

        // Restarts the countdown at 3.5 s once less than one frame's time is left.
        if (lastMissileFruit < Time.deltaTime) {
            lastMissileFruit = 3.5f;
        }
        // When a rewarded ad has ended, the flag is consumed once: the reward animation plays if
        // anything was earned, the gold label is refreshed from PlayerPrefs, and the pending sum
        // is cleared.
        if(EkPrefix.adover)
        {
            EkPrefix.adover = false;
            if(EkPrefix.rewardSum > 0) {
                popDiamondAnimation(true, EkPrefix.rewardSum);
            }
            refreshGold();
            EkPrefix.rewardSum = 0;
        }
    }
    /// <summary>
    /// Spawns a fruit anchored to the top centre, 455 units below it, with a random sprite.
    /// Clicking it goes to fruitButtonClick, and the object is destroyed after 28 s if nobody
    /// clicks it.
    /// </summary>
    public void popFruitRight() {
        GameObject fruit = Instantiate(fruitright);
        // Putting the fruit at the fade overlay's sibling index places it just under the overlay,
        // so an open popup still covers it.
        int index = fade.transform.GetSiblingIndex();
        fruit.transform.SetParent(parentCanvas.transform, false);
        fruit.transform.SetSiblingIndex(index);

        GameObject imageObject = fruit.transform.GetChild(0).gameObject;
        Image imageSprite = imageObject.GetComponent<Image>();
        Button imageButton = imageObject.GetComponent<Button>();
        imageButton.onClick.AddListener(() =>
        {
            fruitButtonClick(fruit);
        });
        // Random.Range with ints excludes the maximum, so the index is 0..29; "{0:00}" pads it,
        // for example 7 gives "fruit/07".
        int imageIndex = UnityEngine.Random.Range(0, 30);
        string imageurl = "fruit/" + string.Format("{0:00}", imageIndex);
        Sprite sprite = Resources.Load(imageurl, typeof(Sprite)) as Sprite;
        imageSprite.sprite = sprite;

        RectTransform objectRectTransform = imageObject.GetComponent<RectTransform>();
        objectRectTransform.transform.localPosition = new Vector2(0, -455);
        objectRectTransform.anchorMin = new Vector2(0.5f, 1f);
        objectRectTransform.anchorMax = new Vector2(0.5f, 1f);

        Destroy(fruit, 28);
    }
    /// <summary>
    /// Same as popFruitRight, but anchored to the bottom centre and starting 605 units above it.
    /// </summary>
    public void popFruitLeft() {
        GameObject fruit = Instantiate(fruitleft);
        int index = fade.transform.GetSiblingIndex();
        fruit.transform.SetParent(parentCanvas.transform, false);
        fruit.transform.SetSiblingIndex(index);

        GameObject imageObject = fruit.transform.GetChild(0).gameObject;
        Image imageSprite = imageObject.GetComponent<Image>();
        Button imageButton = imageObject.GetComponent<Button>();
        imageButton.onClick.AddListener(() =>
        {
            fruitButtonClick(fruit);
        });
        int imageIndex = UnityEngine.Random.Range(0, 30);
        string imageurl = "fruit/" + string.Format("{0:00}", imageIndex);
        Sprite sprite = Resources.Load(imageurl, typeof(Sprite)) as Sprite;
        imageSprite.sprite = sprite;

        RectTransform objectRectTransform = imageObject.GetComponent<RectTransform>();
        objectRectTransform.transform.localPosition = new Vector2(0, 605);
        objectRectTransform.anchorMin = new Vector2(0.5f, 0);
        objectRectTransform.anchorMax = new Vector2(0.5f, 0);

        Destroy(fruit, 28);
    }
    /// <summary>
    /// Plays the burst sound, puts the crash effect where the fruit image sits, and hides the
    /// image. IceCrash destroys the whole fruit a second later.
    /// </summary>
    public void fruitButtonClick(GameObject sender) {
        EkSoundController.Sound.Boom();
        GameObject imageObject = sender.transform.GetChild(0).gameObject;
        RectTransform hitRe = imageObject.GetComponent<RectTransform>();
        IceCrash(sender, hitRe.anchoredPosition);
        imageObject.SetActive(false);

        bool isBeans = false;
        string qd = PlayerPrefs.GetString("qudaoban");
        if (qd.CompareTo("guo_nei_ban") != 0)
        {
            isBeans = false;
        }
        bool isNetwork = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

        }
        else
        {
            isNetwork = true;
        }

        int lastFlyFruitsum= UnityEngine.Random.Range(0, 28);
    }
	/// <summary>
	/// Callback that logs the text it receives about video playback.
	/// </summary>
	public void receiverVideo(string astr)
    {
        Debug.Log("video:" + astr);
	}
	/// <summary>
	/// Adds the gold with its pop-up animation when any network is reachable; offline, the store
	/// controller shows its no-network animation and no gold is given.
	/// </summary>
	public void processGold(int sum)
    {
        bool isNetwork = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

        }
        else
        {
            isNetwork = true;
        }
        if (isNetwork)
        {
            saveGold(true, sum);
        }
        else
        {
            EkStoreController.storeController.popNetworkAnimation();
        }
	}
	/// <summary>
	/// Spawns the crash effect at 1.5x scale inside the fruit, using the hit image's anchors so
	/// that pos lands on the same spot. Crash and fruit both go after 1 s, followed by an asset
	/// unload and a forced GC.
	/// </summary>
	public void IceCrash(GameObject parentobject,Vector2 pos) {
		GameObject imageObject = parentobject.transform.GetChild(0).gameObject;
		RectTransform hitRe = imageObject.GetComponent<RectTransform>();
		GameObject crash = Instantiate(icecrash);
		RectTransform crashRect = crash.GetComponent<RectTransform>();
        crashRect.localScale = new Vector3(1.5f, 1.5f, 0.0f);
		crashRect.anchorMin = hitRe.anchorMin;
		crashRect.anchorMax = hitRe.anchorMax;
		crash.transform.SetParent(parentobject.transform, false);
		crashRect.anchoredPosition = pos;
		Destroy (crash,1);
		Destroy (parentobject,1);
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
	}
	/// <summary>
	/// Shows an image from the media server. An empty name clears the sprite and shows child 0 as a
	/// placeholder. Otherwise a cached copy is used when present, or the file is downloaded.
	/// </summary>
	private void processPicture(string imageStr,GameObject picObject)
	{
		if (imageStr.Length <= 0) {
			if(picObject!=null)
			{
				Image image=picObject.GetComponent<Image>();
				image.sprite=null;
				GameObject imageObject = picObject.transform.GetChild(0).gameObject;
				imageObject.SetActive(true);
			}
			return;
		}
		string urlString = "http://media.wordgame.example/" + imageStr;
		// The cache file is named by EkPrefix.getUrlHash of the full URL inside
		// persistentDataPath, so the same name always maps to the same file.
		if (!File.Exists (Application.persistentDataPath + "/"+ EkPrefix.getUrlHash(urlString))) {
			StartCoroutine (LoadWebImageFile (urlString,picObject));
		} else {
			StartCoroutine (LoadLocalImage (urlString,picObject));
		}
	}
	/// <summary>
	/// Downloads an image, writes it to the cache and shows it. With no network the coroutine stops
	/// at once and the picture is left as it was.
	/// </summary>
	private IEnumerator LoadWebImageFile(string url,GameObject picObject) {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			yield break;
		}
		WWW www = new WWW (url);
		yield return www;
		// A missing texture shows the placeholder child before the error check, so a failed
		// download still shows something.
		if (www.texture == null && picObject != null) {
			Image image = picObject.GetComponent<Image> ();
			image.sprite = null;
			GameObject imageObject = picObject.transform.GetChild (0).gameObject;
			imageObject.SetActive (true);
		}
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
			yield break;
		}
		Texture2D texture = www.texture;
		// The texture is saved as PNG whatever format it came in, and LoadLocalImage reads that
		// PNG back.
		byte[] pngData = texture.EncodeToPNG();
		File.WriteAllBytes (Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url), pngData);
		if (picObject != null) {
			Rect rect = new Rect (0, 0, www.texture.width, www.texture.height); 
			Vector2 pivot = new Vector2 (0.5f, 0.5f); 
			Sprite sprite = Sprite.Create (www.texture, rect, pivot); 
			Image image=picObject.GetComponent<Image> ();
			image.sprite=sprite;
			image.enabled=true;
		}
	}
	private IEnumerator LoadLocalImage(string url,GameObject picObject) {
		string filePath = "file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url);
		WWW www = new WWW (filePath);
		yield return www;
		if (picObject != null) {
			Rect rect = new Rect (0, 0, www.texture.width, www.texture.height); 
			Vector2 pivot = new Vector2 (0.5f, 0.5f); 
			Sprite sprite = Sprite.Create (www.texture, rect, pivot); 
			Image image=picObject.GetComponent<Image> ();
			image.sprite=sprite;
			image.enabled=true;
		}
		if (www.texture == null && picObject != null) {
			Image image = picObject.GetComponent<Image> ();
			image.sprite = null;
			GameObject imageObject = picObject.transform.GetChild (0).gameObject;
			imageObject.SetActive (true);
		}
	}
	/// <summary>
	/// Plays or caches a sound file by name. A name without a dot is ignored. The cached file keeps
	/// an extension so the loader can tell the audio type.
	/// </summary>
	private void processMP3(string mp3Str,GameObject audioObject,bool isplay)
	{
		if (mp3Str.Length <= 0) {
			return;
		}
		if (!mp3Str.Contains (".")) {
			return;
		}
		string[] nameParts = mp3Str.Split (new char[]{ '.' });
		// The extension is the text between the first and second dot, for example "w/apple.mp3"
		// gives ".mp3".
		string mp3Type = "." + nameParts [1];
		string urlString = "http://media.wordgame.example/" + mp3Str;
		if (!File.Exists (Application.persistentDataPath + "/" + EkPrefix.getUrlHash(urlString) + mp3Type)) {
			StartCoroutine (LoadWebMP3File (mp3Str,audioObject,isplay));
		} else {
			StartCoroutine (LoadLocalMP3 (mp3Str,audioObject,isplay));
		}
	}
	/// <summary>
	/// Downloads audio with a 20 s limit counted in frame time, disposes the request on timeout,
	/// caches the bytes under the hashed name plus extension, and plays it once when isplay is set.
	/// </summary>
	private IEnumerator LoadWebMP3File(string mp3Str,GameObject audioObject,bool isplay) {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			yield break;
		}
		string[] nameParts = mp3Str.Split (new char[]{ '.' });
		string mp3Type = "." + nameParts [1];
		string url = "http://media.wordgame.example/" + mp3Str;
		WWW www = new WWW(url);
		float timer = 0.0f; 
		bool failed = false; 
		// Polls once per frame instead of yielding on the request, so the loop can stop after 20
		// s.
		while (!www.isDone) {
			if(timer>20.0f)
			{ 
				failed = true; 
				break; 
			} 
			timer += Time.deltaTime; 
			yield return null;
		}
		if (failed) 
		{ 
			www.Dispose ();
			yield break;
		} 
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.Log(string.Format("Failed to load mp3:{0}, {1}", url, www.error));
			yield break;
		}

		byte[] audioData= www.bytes;
		File.WriteAllBytes (Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url)+mp3Type, audioData);
		if (audioObject != null&&isplay) {
			AudioClip audioClip = www.GetAudioClip();
			AudioSource ourAudio=audioObject.GetComponent<AudioSource>();
			ourAudio.PlayOneShot(audioClip);
		}
	}
	/// <summary>
	/// Rebuilds the same cache path as LoadWebMP3File and plays the file with PlayOneShot when
	/// isplay is set.
	/// </summary>
	private IEnumerator LoadLocalMP3(string mp3Str,GameObject audioObject,bool isplay) {
		string[] nameParts = mp3Str.Split (new char[]{ '.' });
		string mp3Type = "." + nameParts [1];
		string url = "http://media.wordgame.example/" + mp3Str;
		string filePath = "file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url)+mp3Type;
		WWW www = new WWW (filePath);
		yield return www;
		if (audioObject != null&&isplay) {
			AudioClip audioClip = www.GetAudioClip();
			AudioSource ourAudio=audioObject.GetComponent<AudioSource>();
			ourAudio.PlayOneShot(audioClip);
		}
	}

	//step2

	public void testGameData ()
	{
		foreach (KeyValuePair<int, string> kvp in EkPrefix.wordDictionary) {
			Debug.Log ("i:" + kvp.Key + "==" + kvp.Value);
		}

		foreach (KeyValuePair<int, List<string>> kvp in EkPrefix.removeWordDictionary) {
			Debug.Log ("i:" + kvp.Key + "==" + kvp.Value);
		}

		Debug.Log ("removewordDIC:" + EkPrefix.removeWordDictionary.Count);
		Debug.Log ("wordDIC:" + EkPrefix.wordDictionary.Count);
        Debug.Log("indexDic:" + EkPrefix.compareDictionary.Count);
	}

	/// <summary>
	/// Link mode (102). The record is not the usual seven fields: it is the randomLink output, up
	/// to three "word##meaning##image##mp3##favorite" cards joined by "|==|".
	/// </summary>
	public void processGuessLink(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		
		string arightAnswer=randomLink(aWord,anewWord,aType,aimage,amp3,ameaning,anewMeaning,aFavorite,2);
		EkPrefix.wordDictionary.Add(theIndex, arightAnswer);
	}
	/// <summary>
	/// Picture mode (103). Records share a seven-field "|==|" layout: question, choices, answer,
	/// audio, tip, prompt, favorite key. Here the question is the word, the choices are up to four
	/// images, the answer is the image and the tip is the full meaning.
	/// </summary>
	public void processGuessPicture(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		// processIMeaningOK gives every sense of the meaning, for showing; a1 (anewMeaning) is the
		// single sense used as the answer text.
		string rightMean=processIMeaningOK(ameaning);
		// The prompt "word||meaning" is carried into the record's sixth field.
		string prompt = anewWord + "||" + rightMean;
		string options = randomImage(aWord,anewWord,aType,aimage,3);
		string arightAnswer=anewWord+"|==|"+options+"|==|"+aimage+"|==|"+amp3+"|==|"+rightMean+"|==|"+prompt+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex, arightAnswer);
	}
	/// <summary>
	/// Picture-to-word mode (104): the question is the image, the choices are words (select type
	/// 1), and the answer is the word.
	/// </summary>
	public void processGuessPictureWord(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string options = randomWordOrMean(aWord,anewWord,aType,aimage,amp3,ameaning,anewMeaning,3,1,acompact,0);
		string arightAnswer=aimage+"|==|"+options+"|==|"+anewWord+"|==|"+amp3+"|==|"+rightMean+"|==|"+prompt+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex, arightAnswer);
	}
	/// <summary>
	/// Word-to-meaning mode (105): the question is the word, the choices are single-sense meanings
	/// (select type 2), and the answer is anewMeaning.
	/// </summary>
	public void processGuessMean(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
        string options = randomWordOrMean(aWord,anewWord,aType,aimage,amp3,ameaning,anewMeaning,3,2,acompact,0);
		string arightAnswer=anewWord+"|==|"+options+"|==|"+anewMeaning+"|==|"+amp3+"|==|"+rightMean+"|==|"+prompt+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex, arightAnswer);
	}
	/// <summary>
	/// Meaning-to-word mode (106). Before the word choices are drawn, one letter tip is chosen and
	/// stored in tipType and tipContent, because randomWordOrMean uses them to pick distractors
	/// that share the hint.
	/// </summary>
	public void processGuessMeanWord(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string wordStr = anewWord;
		int tipKind = UnityEngine.Random.Range(0, 3);
		// Substring(0,1) needs anewWord to be non-empty, or it throws.
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipType = 2;
			tipContent = s;
			tipStr = "首字母:"+s;
		} else if (wordStr.Length > 2 && tipKind == 1) {
			int a = UnityEngine.Random.Range (0, wordStr.Length - 3);
			string b=wordStr.Substring(a,1);
			bool isSpace = b.Contains (" ");
			s = wordStr.Substring (a, 2);
			if (isSpace) {
				s=wordStr.Substring(a+1,2);
			}
			tipType = 3;
			tipContent = s;
			tipStr = "包含字母:"+s;
		} else {
			s = wordStr.Substring (wordStr.Length - 1);
			tipType = 4;
			tipContent = s;
			tipStr = "最后一个字母:"+s;
		}
		// Must come after tipType and tipContent are set, because randomWordOrMean reads them.
		string options = randomWordOrMean (aWord,anewWord,aType, aimage,amp3,ameaning,anewMeaning, 3, 1,acompact,0);
		string arightAnswer = anewMeaning + "|==|" + options + "|==|" + anewWord + "|==|" + amp3 + "|==|" + tipStr + "|==|" + prompt+ "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Listen-to-word mode (107). The audio is the question and the word is the answer. The
	/// record's tip field holds the meaning, so the letter tip chosen here matters only through
	/// tipType and tipContent for the distractor draw.
	/// </summary>
	public void processGuessListenWord(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string wordStr = anewWord;
		int tipKind = UnityEngine.Random.Range(0, 3);
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipType = 2;
			tipContent = s;
			tipStr = "首字母:"+s;
		} else if (wordStr.Length > 2 && tipKind == 1) {
			int a = UnityEngine.Random.Range (0, wordStr.Length - 3);
			string b=wordStr.Substring(a,1);
			bool isSpace = b.Contains (" ");
			s = wordStr.Substring (a, 2);
			if (isSpace) {
				s=wordStr.Substring(a+1,2);
			}
			tipType = 3;
			tipContent = s;
			tipStr = "包含字母:"+s;
		} else {
			s = wordStr.Substring (wordStr.Length - 1);
			tipType = 4;
			tipContent = s;
			tipStr = "最后一个字母:"+s;
		}
		string options = randomWordOrMean (aWord,anewWord,aType, aimage,amp3,ameaning,anewMeaning, 3, 1,acompact,0);
		string arightAnswer = amp3 + "|==|" + options + "|==|" + anewWord + "|==|" + amp3 + "|==|" + anewMeaning + "|==|" + prompt+ "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Word-to-audio mode (108): select type 3 makes the choices audio file names, and the answer
	/// field is amp3.
	/// </summary>
	public void processGuessWordListen(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string wordStr = anewWord;
		int tipKind = UnityEngine.Random.Range(0, 3);
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipType = 2;
			tipContent = s;
			tipStr = "首字母:"+s;
		} else if (wordStr.Length > 2 && tipKind == 1) {
			int a = UnityEngine.Random.Range (0, wordStr.Length - 3);
			string b=wordStr.Substring(a,1);
			bool isSpace = b.Contains (" ");
			s = wordStr.Substring (a, 2);
			if (isSpace) {
				s=wordStr.Substring(a+1,2);
			}
			tipType = 3;
			tipContent = s;
			tipStr = "包含字母:"+s;
		} else {
			s = wordStr.Substring (wordStr.Length - 1);
			tipType = 4;
			tipContent = s;
			tipStr = "最后一个字母:"+s;
		}
		string options = randomWordOrMean (aWord,anewWord,aType, aimage,amp3,ameaning,anewMeaning, 3, 3,acompact,0);
		string arightAnswer = anewWord + "|==|" + options + "|==|" + amp3 + "|==|" + amp3 + "|==|" + anewMeaning + "|==|" + prompt+ "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Listen-to-meaning mode (109): the audio is the question, the choices are meanings and the
	/// word is the tip. tipType is not set here.
	/// </summary>
	public void processGuessListenMean(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string options = randomWordOrMean (aWord,anewWord,aType, aimage,amp3,ameaning,anewMeaning, 3, 2,acompact,0);
		string arightAnswer = amp3 + "|==|" + options + "|==|" + anewMeaning + "|==|" + amp3 + "|==|" + anewWord + "|==|" + prompt+ "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Meaning-to-audio mode (110): the meaning is the question, the choices are audio names and
	/// the word is the tip.
	/// </summary>
	public void processGuessMeanListen(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string options = randomWordOrMean (aWord,anewWord,aType, aimage,amp3,ameaning,anewMeaning, 3, 3,acompact,0);
		string arightAnswer = anewMeaning + "|==|" + options + "|==|" + amp3 + "|==|" + amp3 + "|==|" + anewWord + "|==|" + prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Picture-spelling mode (111). randomSpell returns three "#*#" parts; the middle part (only
	/// the letters, joined by "$=$") is the answer. Other counts leave the answer empty.
	/// </summary>
	public void processGuessPicSpell(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string options = randomSpell (aWord,anewWord,aType, aimage,ameaning,anewMeaning);
		string[] spellArray = options.Split (new string[]{ "#*#" }, StringSplitOptions.None);
		string letters = string.Empty;
		if (spellArray.Length == 3) {
			letters = spellArray[1];
		}
		string arightAnswer = aimage + "|==|" + options + "|==|" + letters + "|==|" + amp3 + "|==|" + rightMean + "|==|" + prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Meaning-spelling mode (112). The tip is the first letter, the last letter, or the first two
	/// letters when the word is longer than 3 characters. Example: "dog" with kind 2 falls back to
	/// the last letter "g".
	/// </summary>
	public void processGuessMeanSpell(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string wordStr = anewWord;
		string options = randomSpell (aWord,anewWord,aType, aimage,ameaning,anewMeaning);
		string[] spellArray = options.Split (new string[]{ "#*#" }, StringSplitOptions.None);
		string letters = string.Empty;
		if (spellArray.Length == 3) {
			letters = spellArray[1];
		}
		int tipKind = UnityEngine.Random.Range(0, 3);
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipStr = "首字母:"+s;
		} else if (tipKind == 1) {
			s = wordStr.Substring (wordStr.Length - 1);
			tipStr = "最后一个字母:"+s;
		} else if(tipKind == 2) {
			if (wordStr.Length > 3) {
				s = wordStr.Substring (0, 2);
				tipStr = "前两个字母:"+s;
			} else {
				s = wordStr.Substring (wordStr.Length - 1);
				tipStr = "最后一个字母:"+s;
			}
		}
		string arightAnswer = anewMeaning + "|==|" + options + "|==|" + letters + "|==|" + amp3  + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Listen-spelling mode (113). Same tips as processGuessMeanSpell plus a fourth kind (Range
	/// 0..3) that shows the meaning.
	/// </summary>
	public void processGuessListenSpell(string aWord,string anewWord,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWord + "||" + rightMean;
		string wordStr = anewWord;
		string options = randomSpell (aWord,anewWord,aType, aimage,ameaning,anewMeaning);
		string[] spellArray = options.Split (new string[]{ "#*#" }, StringSplitOptions.None);
		string letters = string.Empty;
		if (spellArray.Length == 3) {
			letters = spellArray[1];
		}
		int tipKind = UnityEngine.Random.Range(0, 4);
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipStr = "首字母:"+s;
		} else if (tipKind == 1) {
			s = wordStr.Substring (wordStr.Length - 1);
			tipStr = "最后一个字母:"+s;
		} else if(tipKind == 2) {
			if (wordStr.Length > 3) {
				s = wordStr.Substring (0, 2);
				tipStr = "前两个字母:"+s;
			} else {
				s = wordStr.Substring (wordStr.Length - 1);
				tipStr = "最后一个字母:"+s;
			}
		}else {
			tipStr = anewMeaning;
		}
		string arightAnswer = amp3 + "|==|" + options + "|==|" + letters + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Sentence word-choice mode (115). An example sentence with the target blanked out is the
	/// question. The prompt gets "##sentence||translation" when a sentence was found. Without a
	/// sentence, the meaning becomes the question and the word the tip.
	/// </summary>
	public void processGuessExampleWord(string aWord,string anewWordStr,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string acompact,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWordStr + "||" + rightMean;
		// Parenthesised text is removed before matching, so "run (fast)" is searched for as "run
		// ".
		string anewWord = processRemoveKuohao (anewWordStr);
		// Uses the sentence getmode already cached for this item, or draws one now.
		if (currentSentenceString.Length <= 0) {
			currentSentenceString = randomSentence (anewWord, 1);
		}
		string sentence = string.Empty;
		string mean = string.Empty;
		string simpleWord = string.Empty;
		if (currentSentenceString.Length > 0) {
			string[] sentenceArray = currentSentenceString.Split (new char[]{ '|' });
			// A sentence part is used only when splitting on '|' gives exactly three fields, so a
			// translation that contains '|' is ignored.
			if (sentenceArray.Length == 3) {
				sentence = sentenceArray [0];
				mean = sentenceArray [1];
				simpleWord = sentenceArray [2];
				prompt=prompt + "##" + sentence + "||" + mean;
			}
		}
		if (sentence.Length > 0) {
			// Blanks both the target and the matched token as written, for example "Run home."
			// with token "Run" becomes "_____ home.".
			sentence=sentence.Replace(anewWord,"_____");
			if(simpleWord.Length>0)
			{
				sentence=sentence.Replace(simpleWord,"_____");
			}
		}
		int tipKind = UnityEngine.Random.Range (0, 2);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipStr = anewMeaning;
		} else if (tipKind == 1) {
			if(mean.Length>0)
			{
				tipStr = mean;
			}else{
				tipStr=anewMeaning;
			}
		}
		if(sentence.Length<=0)
		{
			sentence=anewMeaning;
			tipStr=anewWord;
		}
		string options = randomWordOrMean (aWord, anewWord, aType, aimage,amp3,ameaning,anewMeaning, 3, 1,acompact,0);
		string arightAnswer = sentence + "|==|" + options + "|==|" + anewWord + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Sentence spelling mode (114). Same sentence handling as processGuessExampleWord, with
	/// randomSpell letters as the answer and a letter or meaning tip. The missing-sentence fallback
	/// replaces the tip with the word.
	/// </summary>
	public void processGuessExampleSpell(string aWord,string anewWordStr,int aType,string amp3,string aimage,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string rightMean=processIMeaningOK(ameaning);
		string prompt = anewWordStr + "||" + rightMean;
		string anewWord = processRemoveKuohao (anewWordStr);
		if (currentSentenceString.Length <= 0) {
			currentSentenceString = randomSentence (anewWord, 1);
		}
		string sentence = string.Empty;
		string mean = string.Empty;
		string simpleWord = string.Empty;
		if (currentSentenceString.Length > 0) {
			string[] sentenceArray = currentSentenceString.Split (new char[]{ '|' });
			if (sentenceArray.Length == 3) {
				sentence = sentenceArray [0];
				mean = sentenceArray [1];
				simpleWord = sentenceArray [2];
				prompt=prompt + "##" + sentence + "||" + mean;
			}
		}
		if (sentence.Length > 0) {
			sentence=sentence.Replace(anewWord,"_____");
			if(simpleWord.Length>0)
			{
				sentence=sentence.Replace(simpleWord,"_____");
			}
		}
		string options = randomSpell (aWord,anewWord,aType, aimage,ameaning,anewMeaning);
		string[] spellArray = options.Split (new string[]{ "#*#" }, StringSplitOptions.None);
		string letters = string.Empty;
		if (spellArray.Length == 3) {
			letters = spellArray[1];
		}
		string wordStr = anewWord;
		int tipKind = UnityEngine.Random.Range (0, 4);
		string s = wordStr.Substring (0, 1);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipStr = "首字母:"+s;
		} else if (tipKind == 1) {
			s = wordStr.Substring (wordStr.Length - 1);
			tipStr = "最后一个字母:"+s;
		} else if(tipKind == 2) {
			if (wordStr.Length > 3) {
				s = wordStr.Substring (0, 2);
				tipStr = "前两个字母:"+s;
			} else {
				s = wordStr.Substring (wordStr.Length - 1);
				tipStr = "最后一个字母:"+s;
			}
		}else {
			tipStr = anewMeaning;
		}
		if(sentence.Length<=0)
		{
			sentence=anewMeaning;
			tipStr=anewWord;
		}
		string arightAnswer = sentence + "|==|" + options + "|==|" + letters + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}

	/// <summary>
	/// Meaning-to-sentence mode (201). randomSentenceWordOrMean returns the word pieces (stored
	/// separation, or generated "pieces|=|distractors"). The part before "|=|" is put back into
	/// sentence order and becomes the answer. The tip names the first, the last or a random piece.
	/// </summary>
	public void processGuessMeaningSentence(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,true);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		correctString = processSortSentenceWord2 (correctString, anewWord, true);
		int tipKind = UnityEngine.Random.Range(0, 3);
		string tipStr = string.Empty;
		if (correctString.Length > 0) {
			// The answer pieces are joined by "##"; a random index is drawn over all of them for
			// the "contains" tip.
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else{
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}
		}
		string arightAnswer = anewMeaning + "|==|" + options + "|==|" + correctString + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Sentence-to-meaning mode (202): the same as processGuessMeaningSentence, but on the meaning
	/// side, with pieces ordered against anewMeaning.
	/// </summary>
	public void processGuessSentenceMeaning(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,false);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		correctString = processSortSentenceWord2 (correctString, anewMeaning, false);
		int tipKind = UnityEngine.Random.Range(0, 3);
		string tipStr=string.Empty;
		if (correctString.Length > 0) {
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else{
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}
		}
		string arightAnswer = anewWord + "|==|" + options + "|==|" + correctString + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Listen-to-sentence mode (203): the pieces are words, the audio is the question, and a fourth
	/// tip kind shows the meaning.
	/// </summary>
	public void processGuessListenSentence(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,true);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		correctString = processSortSentenceWord2 (correctString, anewWord, true);
		int tipKind = UnityEngine.Random.Range(0, 4);
		string tipStr=string.Empty;
		if (correctString.Length > 0) {
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else if(tipKind==2){
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}else{
				tipStr=anewMeaning;
			}
		}
		string arightAnswer = amp3 + "|==|" + options + "|==|" + correctString + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Sentence-to-audio mode (206). The pieces are computed for the tip only; the choices field is
	/// replaced by up to four sentence audio names from randomSentenceMP3.
	/// </summary>
	public void processGuessSentenceListen(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,false);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		int tipKind = UnityEngine.Random.Range(0, 4);
		string tipStr=string.Empty;
		if (correctString.Length > 0) {
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else if(tipKind==2){
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}else{
				tipStr=anewMeaning;
			}
		}
		string mp5 = randomSentenceMP3 (aWord,anewWord,aType,amp3,3);
		string arightAnswer = anewWord + "|==|" + mp5 + "|==|" + amp3 + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Listen-to-meaning sentence mode (204): the audio is the question, the pieces come from the
	/// meaning, and the fourth tip kind shows the sentence.
	/// </summary>
	public void processGuessListenMeaning(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,false);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		correctString = processSortSentenceWord2 (correctString, anewMeaning, false);
		int tipKind = UnityEngine.Random.Range(0, 4);
		string tipStr=string.Empty;
		if (correctString.Length > 0) {
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else if(tipKind==2){
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}else{
				tipStr=anewWord;
			}
		}
		string arightAnswer = amp3 + "|==|" + options + "|==|" + correctString + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Meaning-to-audio sentence mode (207): the meaning is the question, the choices are audio
	/// names, and the pieces feed the tip only.
	/// </summary>
	public void processGuessMeaningListen(string aWord,string anewWord,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWord + "||" + anewMeaning;
		string options=randomSentenceWordOrMean(aWord,anewWord,aType,ameaning,anewMeaning,aSeperate,atoSeperate,true);
		string[] arightArray = options.Split (new string[]{ "|=|" }, StringSplitOptions.None);
		string correctString = arightArray [0];
		int tipKind = UnityEngine.Random.Range(0, 4);
		string tipStr=string.Empty;
		if (correctString.Length > 0) {
			string[] correctArray=correctString.Split(new string[]{"##"}, StringSplitOptions.None);
			if(tipKind==0)
			{
				tipStr="第一个单词:"+correctArray[0];
			}else if(tipKind==1)
			{
				tipStr="最后一个单词:"+correctArray[correctArray.Length-1];
			}else if(tipKind==2){
				int a=UnityEngine.Random.Range (0, correctArray.Length);
				tipStr="包含单词:"+correctArray[a];
			}else{
				tipStr=anewWord;
			}
		}
		string mp5 = randomSentenceMP3 (aWord,anewWord,aType,amp3,3);
		string arightAnswer = anewMeaning + "|==|" + mp5 + "|==|" + amp3 + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// The question is the compact word with aselectword blanked. Choices are drawn as words with
	/// type 10 passed. When a select-word meaning exists, the prompt is extended with
	/// "##word||meaning".
	/// </summary>
	public void processGuessSentenceWord(string aWord,string anewWordStr,int aType,string amp3,string aSeperate,string atoSeperate,string ameaning,string anewMeaning,string aselectword,string aselectwordmeaning,string aFavorite,int theIndex)
	{
		string prompt = anewWordStr + "||" + anewMeaning;
		if(aselectwordmeaning.Length>0)
		{
			prompt=prompt + "##"+aselectword+"||"+aselectwordmeaning;
		}
		string wordStr = anewWordStr;
		// Choices are words drawn around aselectword; its meaning stands in as the correct meaning
		// and no compact form is passed.
		string options = randomWordOrMean (aselectword,aselectword, 10, string.Empty,amp3,aselectwordmeaning,aselectwordmeaning, 3, 1,string.Empty,0);
		// Kind 2 leaves the tip empty.
		int tipKind = UnityEngine.Random.Range(0, 3);
		string tipStr = string.Empty;
		if (tipKind == 0) {
			tipStr=anewMeaning;
		} else if (tipKind == 1) {
			if(aselectwordmeaning.Length>0)
			{
				tipStr=aselectwordmeaning;
			}else{
				tipStr=anewMeaning;
			}
		}
		if(wordStr.Length>0)
		{
			wordStr=wordStr.Replace(aselectword,"_____");
		}
		string arightAnswer = wordStr + "|==|" + options + "|==|" + aselectword + "|==|" + amp3 + "|==|" + tipStr +"|==|"+ prompt + "|==|" + aFavorite;
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}

	/// <summary>
	/// Builds one question per item of currentList. isSample (one mode) uses two shuffled copies of
	/// the lesson and passes every item through checkSimpleMode. Otherwise one copy in order plus
	/// one shuffled, with a random mode per item from getmode.
	/// </summary>
	public void guessComplex(bool isSample,int theMode)
	{
		// Half the lesson size; items before this index get their mode drawn a second time, and
		// the second draw replaces the first.
		int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count / 2;
		if (isSample) {
			createRandomList (2, true);
		} else {
			createRandomList (1, false);
			createRandomList (1, true);
		}
		// processDataLoad leaves the bar at 0.5, so these steps bring it close to full by the last
		// item.
		pertime = 0.5f / currentList.Count;
		for (int i = 0; i < currentList.Count; i++) {
			processbar.fillAmount += pertime;
			WordData.ZTOEFWORD a = currentList [i];
			string aword = EkWordManager.getWord (a);
			string ameaning = EkWordManager.getMeaning (a);
			string amp3 = EkWordManager.getMP3 (a);
			string aimage = EkWordManager.getImage (a);
			string aseperate=EkWordManager.getWordSeperate(a);
			string toseperate=EkWordManager.getMeaningSeperate(a);
			int theIndex = a.ZWORDID;
			// Favorite key "database=$=word id=$=word"; randomLink builds the same form, so keys
			// from both places match.
			string theFavorite = EkPrefix.currentSqliteName + "=$=" + theIndex + "=$=" + aword;

			// Returns "meaning*separation"; splitting on '*' gives the chosen sense (a1) and its
			// matching sentence separation (b1). A meaning that itself contains '*' would move b1.
			string tomeaning=getNewMeaningAndSeperate(ameaning,toseperate);
			string[] meaningArray=tomeaning.Split(new char[]{'*'});
			string a1=meaningArray[0];
			string b1=meaningArray[1];
			string a2=aword;

			string prompt = EkWordManager.getPrompt (a);
			string compact = EkWordManager.getCompact (a);
			// Words containing '|' have a compact form; for display it is replaced by the prompt
			// text.
			bool isPoint = a2.Contains ("|");
			if (isPoint) {
				a2=a2.Replace(compact,prompt);
			}
			int anum = a.ZCORRECTNUMBER;
			// Type 10 is the word branch of getmode and checkSimpleMode. Long meanings, or ones
			// with [ ], are cut down to one short sense.
			if (anum == 10) {
				if (a1.Contains ("[") || a1.Length > 15) {
					a1 = processMeaningString (a1);
				}
			}
			// getmode can also fill currentSentenceString as a side effect, for modes 114 and 115.
			int aMode = getmode (aword, a2, anum, amp3, aimage,compact,false);
			if(i<JIAOCHA)
			{
				aMode= getmode (aword, a2, anum, amp3, aimage,compact,false);
			}
			if (isSample) {
				aMode = checkSimpleMode (aword, a2, anum, amp3, aimage, compact, theMode);
				// Cleared so the example builders draw a fresh sentence for this item instead of
				// reusing the previous item's.
				currentSentenceString=string.Empty;
			}
			// The mode is recorded even when the switch has no case for it, so those items get no
			// entry in wordDictionary.
			EkPrefix.compareDictionary.Add (i, aMode);
			switch (aMode) {
			case EkPrefix.CURRENT_MODE_102:
				processGuessLink (aword,a2,anum, amp3, aimage, ameaning,a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_103:
				processGuessPicture (aword,a2,anum, amp3, aimage, ameaning,a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_104:
				processGuessPictureWord (aword,a2,anum, amp3, aimage, ameaning, a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_105:
				processGuessMean (aword,a2,anum, amp3, aimage, ameaning, a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_106:
				processGuessMeanWord (aword,a2,anum,amp3, aimage, ameaning,a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_107:
				processGuessListenWord (aword,a2,anum, amp3,aimage,ameaning,a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_108:
				processGuessWordListen (aword,a2,anum,amp3,aimage, ameaning,a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_109:
				processGuessListenMean (aword,a2,anum, amp3,aimage,ameaning,a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_110:
				processGuessMeanListen (aword,a2,anum, amp3,aimage,ameaning,a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_111:
				processGuessPicSpell (aword,a2,anum,amp3, aimage, ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_112:
				processGuessMeanSpell (aword,a2,anum, amp3, aimage, ameaning, a1, compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_113:
				processGuessListenSpell (aword,a2,anum, amp3, aimage, ameaning, a1,compact,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_115:
				processGuessExampleWord (aword,a2,anum,amp3, aimage, ameaning, a1, compact,theFavorite, i);				
				break;
			case EkPrefix.CURRENT_MODE_114:
				processGuessExampleSpell (aword,a2,anum, amp3, aimage, ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_201:
				processGuessMeaningSentence (aword,a2,anum, amp3,aseperate,b1, ameaning, a1,theFavorite, i);				
				break;
			case EkPrefix.CURRENT_MODE_202:
				processGuessSentenceMeaning (aword,a2,anum, amp3,aseperate,b1, ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_203:
				processGuessListenSentence (aword,a2,anum, amp3,aseperate,b1,ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_206:
				processGuessSentenceListen (aword,a2,anum, amp3,aseperate,b1, ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_204:
				processGuessListenMeaning (aword,a2,anum, amp3,aseperate,b1, ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_207:
				processGuessMeaningListen (aword,a2,anum, amp3,aseperate,b1,ameaning, a1,theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_205:
				processGuessSentenceWord(aword,a2,anum,amp3,aseperate,b1,ameaning,a1,compact,prompt,theFavorite,i);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// True unless the level id appears in the bought or completed level lists. The check is a
	/// substring test, so an id that is contained in another stored id also counts as played.
	/// </summary>
	public bool isFirstPlayLevel()
	{
		string purchaseLevel = PlayerPrefs.GetString ("purchaseLevel");
		string sucessLevel = PlayerPrefs.GetString ("successLevel");
		bool isFirst = true;
		bool isch = purchaseLevel.Contains (EkPrefix.currentLevel) || sucessLevel.Contains (EkPrefix.currentLevel);
		if (isch) {
			isFirst = false;
		}
		return isFirst;
	}
	/// <summary>
	/// Shortens a meaning for use as a choice. It removes [ ] groups, picks one ';' alternative at
	/// random, and, when that is not the first, prefixes the part-of-speech text of the first. A
	/// result over 15 characters keeps only its first three comma parts and then loses any ( )
	/// groups.
	/// </summary>
	public string processMeaningString(string ameaning)
	{
		string newMeaning = processRemoveFangKuohao (ameaning);
		if (newMeaning.Contains (";")) {
			string[] alternatives = newMeaning.Split (new char[]{ ';' });
			if (alternatives.Length > 1) {
				int tmp = UnityEngine.Random.Range (0, alternatives.Length);
				string a = alternatives [tmp];
				string b = alternatives [0];
				string c=string.Empty;
				// c is the first alternative, with ".." and "..." removed, up to its last '.'.
				// Example: "n. apple; fruit" with tmp=1 gives c "n", and the result is "n." + "
				// fruit".
				string d = b;
				d=d.Replace("...",string.Empty);
				d=d.Replace("..",string.Empty);
				if(d.Contains("."))
				{
					int e=d.LastIndexOf(".");
					c=d.Substring(0,e);
				}
				if (tmp == 0) {
					newMeaning = a;
				} else {
					string f=string.Empty;
					if(c.Length>0)
					{
						f=f+c+".";
					}
					f=f+a;
					newMeaning = f;
				}
			}
		}
		if (newMeaning.Length > 15) {
			if (newMeaning.Contains (",")) {
				string[] array = newMeaning.Split (new char[]{ ',' });
				// Needs at least four comma parts; three or fewer are left as they are.
				if (array.Length >= 4) {
					string s = string.Empty;
					for (int i = 0; i < 3; i++) {
						if (i == 0) {
							s = array [i];
						} else {
							s = s + "," + array [i];
						}
					}
					newMeaning = s;
				}
			}
			if (newMeaning.Length > 15) {
				newMeaning = processRemoveKuohao (newMeaning);
			}
		}
		return newMeaning;
	}
	/// <summary>
	/// Picks one sense of a meaning and its separation entry. A '|'-separated meaning gets a random
	/// part that is shortened by processMeaningString. A "++" list gives the first sense on a first
	/// play, otherwise a random one. Example: "a=#=x++b=#=y" with separation "s1++s2" and index 1
	/// gives "b*s2".
	/// </summary>
	public string getNewMeaningAndSeperate(string theMeaning,string theSeperateStr)
	{
		string newMeaning = string.Empty;
		string newSeperate = string.Empty;
		int randomIndex = 0;
		if (theMeaning.Length > 0) {
			string[] theMeaningArray=null;
			if (theMeaning.Contains ("|")) {
				theMeaningArray=theMeaning.Split(new char[]{'|'});
				if(theMeaningArray!=null&&theMeaningArray.Length>0)
				{
					int random=UnityEngine.Random.Range(0,theMeaningArray.Length);
					newMeaning=theMeaningArray[random];
				}
				newMeaning=processMeaningString(newMeaning);
			}else{
				theMeaningArray=theMeaning.Split (new string[]{ "++" }, StringSplitOptions.None);
				if(theMeaningArray!=null&&theMeaningArray.Length>0)
				{
					if(isFirstPlayLevel())
					{
						newMeaning=theMeaningArray[0];
					}else{
						// randomIndex is reused for the separation list below, so the sense and
						// its sentence separation stay paired; in the '|' branch it stays 0.
						randomIndex=UnityEngine.Random.Range(0,theMeaningArray.Length);
						newMeaning=theMeaningArray[randomIndex];
					}
				}
			}
			// Text after "=#=" is extra data and is removed from the chosen sense.
			if(newMeaning.Contains("=#="))
			{
				string[] theMeanArray=newMeaning.Split (new string[]{ "=#=" }, StringSplitOptions.None);
				newMeaning=theMeanArray[0];
			}
		}
		if (theSeperateStr.Length > 0) {
			string[] theSeperateArray=theSeperateStr.Split (new string[]{ "++" }, StringSplitOptions.None);
			// If the separation list is shorter than the meaning list, newSeperate stays empty.
			if(theSeperateArray.Length>randomIndex)
			{
				newSeperate=theSeperateArray[randomIndex];
			}
			if(newSeperate.Contains("=#="))
			{
				string[] theMeanArray=newSeperate.Split (new string[]{ "=#=" }, StringSplitOptions.None);
				newSeperate=theMeanArray[0];
			}
		}
		return newMeaning + "*" + newSeperate;
	}
	/// <summary>
	/// Joins all senses for display: '|' becomes a space, and "++" senses are joined with ';' after
	/// their "=#=" tails are removed. Example: "a=#=x++b" gives "a;b".
	/// </summary>
	public string processIMeaningOK(string theMeaning)
	{
		string newMeaning = string.Empty;
		string resultString = theMeaning;
		if (theMeaning.Length > 0) {
			string[] theMeaningArray=null;
			if (theMeaning.Contains ("|")) {
				resultString = theMeaning.Replace ("|", " ");
			} else {
				theMeaningArray = theMeaning.Split (new string[]{ "++" }, StringSplitOptions.None);
				if (theMeaningArray != null && theMeaningArray.Length > 0) {
					for (int i = 0; i < theMeaningArray.Length; i++) {
						newMeaning = theMeaningArray [i];
						if (newMeaning.Contains ("=#=")) {
							string[] theMeanArray = newMeaning.Split (new string[]{ "=#=" }, StringSplitOptions.None);
							newMeaning = theMeanArray [0];
						}
						if (i == 0) {
							resultString = newMeaning;
						} else {
							resultString = resultString + ";" + newMeaning;
						}
					}
				}
			}
		}
		return resultString;
	}
	/// <summary>
	/// Copies an int array into a new List so modes can be removed without changing the shared
	/// EkPrefix mode arrays.
	/// </summary>
	public List<int> switchArray(int[] theArray)
	{
		List<int> array = new List<int> ();
		for (int i = 0; i < theArray.Length; i++) {
			array.Add (theArray [i]);
		}
		return array;
	}
	/// <summary>
	/// Keeps the player's chosen mode unless the word lacks what it needs. Picture modes fall back
	/// to 105 (or 112 for spelling), listen modes to 105 (or 112), and listen sentence modes and
	/// 205 without a compact form to 201.
	/// </summary>
	public int checkSimpleMode(string aword,string anewword,int atype,string theMP3,string theImage,string acompact,int theMode)
	{
		int aMode = theMode;
		if (atype == 10) {
			if (theMode == EkPrefix.CURRENT_MODE_103 || theMode == EkPrefix.CURRENT_MODE_104) {
				if (theImage.Length > 0) {
					aMode= theMode;
				} else {
					aMode = EkPrefix.CURRENT_MODE_105;
				}
			}
			if (theMode == EkPrefix.CURRENT_MODE_111) {
				if (theImage.Length > 0) {
					aMode= theMode;
				} else {
					aMode = EkPrefix.CURRENT_MODE_112;
				}
			}
			if (theMode == EkPrefix.CURRENT_MODE_109 || theMode == EkPrefix.CURRENT_MODE_110 || theMode == EkPrefix.CURRENT_MODE_108 || theMode == EkPrefix.CURRENT_MODE_107) {
				if (theMP3.Length > 0) {
					aMode= theMode;
				} else {
					aMode = EkPrefix.CURRENT_MODE_105;
				}
			}
			if (theMode == EkPrefix.CURRENT_MODE_113) {
				if (theMP3.Length > 0) {
					aMode= theMode;
				} else {
					aMode = EkPrefix.CURRENT_MODE_112;
				}
			}

		} else {
			if (theMode == EkPrefix.CURRENT_MODE_203 || theMode == EkPrefix.CURRENT_MODE_204 || theMode==EkPrefix.CURRENT_MODE_206 || theMode==EkPrefix.CURRENT_MODE_207) {
				if (theMP3.Length > 0) {
					aMode= theMode;
				} else {
					aMode = EkPrefix.CURRENT_MODE_201;
				}
			}
			if (theMode == EkPrefix.CURRENT_MODE_205 && acompact.Length <= 0) {
				aMode = EkPrefix.CURRENT_MODE_201;
			}
		}
		return aMode;
	}
	/// <summary>
	/// Picks a random mode for one item. Word items (type 10) choose from ALL_WORD_MODES, minus
	/// picture modes without an image and audio modes without an mp3. Other items choose from
	/// ALL_SENTENCE_MODES, minus the audio ones without an mp3. Mode 205 needs a compact form and
	/// otherwise becomes 201.
	/// </summary>
	public int getmode(string aword,string anewword,int atype,string amp3,string aimage,string acompact,bool prev)
	{
		int aMode = EkPrefix.CURRENT_MODE_105;
		if (atype == 10) {
			// With prev set on a first play, a word with an image gets the picture mode 103;
			// without an image it stays on 105.
			if(isFirstPlayLevel () && prev)
			{
				if(aimage.Length>0)
				{
					aMode=EkPrefix.CURRENT_MODE_103;
				}
			}else{
				if(amp3.Length>0&&aimage.Length>0)
				{
					int random=UnityEngine.Random.Range(0,EkPrefix.ALL_WORD_MODES.Length);
					aMode= EkPrefix.ALL_WORD_MODES[random];
				}else if(amp3.Length>0&&aimage.Length<=0){
					List<int> aArray=switchArray(EkPrefix.ALL_WORD_MODES);
					aArray.Remove(EkPrefix.CURRENT_MODE_103);
					aArray.Remove(EkPrefix.CURRENT_MODE_104);
					aArray.Remove(EkPrefix.CURRENT_MODE_111);
					int random=UnityEngine.Random.Range(0,aArray.Count);
					aMode=aArray[random];
				}else if(amp3.Length<=0&&aimage.Length>0){
					List<int> aArray=switchArray(EkPrefix.ALL_WORD_MODES);
					aArray.Remove(EkPrefix.CURRENT_MODE_107);
					aArray.Remove(EkPrefix.CURRENT_MODE_113);
					aArray.Remove(EkPrefix.CURRENT_MODE_108);
					aArray.Remove(EkPrefix.CURRENT_MODE_110);
					aArray.Remove(EkPrefix.CURRENT_MODE_109);
					int random=UnityEngine.Random.Range(0,aArray.Count);
					aMode=aArray[random];
				}else{
					List<int> aArray=switchArray(EkPrefix.ALL_WORD_MODES);
					aArray.Remove(EkPrefix.CURRENT_MODE_103);
					aArray.Remove(EkPrefix.CURRENT_MODE_104);
					aArray.Remove(EkPrefix.CURRENT_MODE_111);
					aArray.Remove(EkPrefix.CURRENT_MODE_107);
					aArray.Remove(EkPrefix.CURRENT_MODE_113);
					aArray.Remove(EkPrefix.CURRENT_MODE_108);
					aArray.Remove(EkPrefix.CURRENT_MODE_110);
					aArray.Remove(EkPrefix.CURRENT_MODE_109);
					int random=UnityEngine.Random.Range(0,aArray.Count);
					aMode=aArray[random];
				}
				// Example-sentence modes draw and cache their sentence here. If none matches the
				// word, the item falls back to 105.
				if(aMode==EkPrefix.CURRENT_MODE_114||aMode==EkPrefix.CURRENT_MODE_115)
				{
					currentSentenceString=randomSentence(anewword,1);
					if(currentSentenceString.Length<=0)
					{
						aMode=EkPrefix.CURRENT_MODE_105;
					}
				}
			}
		} else {
			aMode=EkPrefix.CURRENT_MODE_201;
			if(amp3.Length>0)
			{
				int random=UnityEngine.Random.Range(0,EkPrefix.ALL_SENTENCE_MODES.Length);
				aMode= EkPrefix.ALL_SENTENCE_MODES[random];
			}else{
				List<int> aArray=switchArray(EkPrefix.ALL_SENTENCE_MODES);
				aArray.Remove(EkPrefix.CURRENT_MODE_203);
				aArray.Remove(EkPrefix.CURRENT_MODE_204);
				aArray.Remove(EkPrefix.CURRENT_MODE_206);
				aArray.Remove(EkPrefix.CURRENT_MODE_207);
				int random=UnityEngine.Random.Range(0,aArray.Count);
				aMode=aArray[random];
			}
			if(aMode==EkPrefix.CURRENT_MODE_205 && acompact.Length<=0)
			{
				aMode=EkPrefix.CURRENT_MODE_201;
			}
		}
		return aMode;
	}
	/// <summary>
	/// Removes every [ ] group, one per recursive call. Example: "n.[x]apple[y]" gives "n.apple".
	/// An unclosed '[' drops everything from it to the end.
	/// </summary>
	public string processRemoveFangKuohao(string aword)
	{
		string newword = aword;
		string newwordPrev = string.Empty;
		string newwordLast = string.Empty;
		bool containsKuo1 = newword.Contains("[");
		if (containsKuo1) {
			int startIndex1=newword.IndexOf("[");
			newwordPrev = newword.Substring (0, startIndex1);
			bool containsKuo2 = newword.Contains("]");
			if(containsKuo2)
			{
				int endIndex1 = newword.IndexOf ("]")+1;
				newwordLast = newword.Substring (endIndex1);
			}
			newword = newwordPrev + newwordLast;
			bool hasMore = newword.Contains ("[");
			if(hasMore)
			{
				return processRemoveFangKuohao(newword);
			}
		}
		return newword;
	}
	/// <summary>
	/// Same as processRemoveFangKuohao for ( ) groups. Example: "run (fast) away" gives "run
	/// away", with both spaces kept.
	/// </summary>
	public string processRemoveKuohao(string aword)
	{
		string newword = aword;
		string newwordPrev = string.Empty;
		string newwordLast = string.Empty;
		bool containsKuo1 = newword.Contains("(");
		if (containsKuo1) {
			int startIndex1=newword.IndexOf("(");
			newwordPrev = newword.Substring (0, startIndex1);
			bool containsKuo2 = newword.Contains(")");
			if(containsKuo2)
			{
				int endIndex1 = newword.IndexOf (")")+1;
				newwordLast = newword.Substring (endIndex1);
			}
			newword = newwordPrev + newwordLast;
			bool hasMore = newword.Contains ("(");
			if(hasMore)
			{
				return processRemoveKuohao(newword);
			}
		}
		return newword;
	}
	/// <summary>
	/// Finds an example sentence that contains the word as a whole token, ignoring case. It makes
	/// up to twice the lesson size of random tries in allSentenceData, then scans the lesson's own
	/// English samples. Returns "sentence|meaning|token", or an empty string if nothing matches.
	/// </summary>
	public string randomSentence(string anewword,int anumber)
	{
		string arightAnswer = string.Empty;
		int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
		string targetWord = processRemoveKuohao (anewword);
		targetWord = targetWord.ToLower ();
		List<string> strArray = new List<string> ();
		if (allSentenceData.Count > 0) {
			for (int i = 0; i < JIAOCHA; i++) {
				if (strArray.Count == anumber) {
					break;
				}
				int aRandom = UnityEngine.Random.Range (0, allSentenceData.Count);
				WordData.ZTOEFWORD t = allSentenceData [aRandom];
				string aword = EkWordManager.getWord (t);
				string ameaning = EkWordManager.getMeaning (t);
				// Only the first "++" sense of the sentence's meaning is used, without its "=#="
				// tail.
				if (ameaning.Contains ("++")) {
					string[] ameaningArray = ameaning.Split (new string[]{ "++" }, StringSplitOptions.None);
					string aMeans=string.Empty;
					if (ameaningArray.Length > 0) {
						string meanStr = ameaningArray [0];
						aMeans=meanStr;
						if(meanStr.Contains("=#="))
						{
							string[] aMean=meanStr.Split(new string[]{"=#="},StringSplitOptions.None);
							aMeans=aMean[0];
						}
					}
					ameaning =aMeans;
				} else if (ameaning.Contains ("=#=")) {
					string[] ameaningArray = ameaning.Split (new string[]{ "=#=" }, StringSplitOptions.None);
					ameaning=ameaningArray[0];
				}
				string cleanedSentence = aword;
				// Each string in SENTENCE_WORD_LETTER is removed before splitting, so tokens
				// compare without those characters.
				for (int j = 0; j < EkPrefix.SENTENCE_WORD_LETTER.Length; j++) {
					string s = EkPrefix.SENTENCE_WORD_LETTER [j];
					cleanedSentence = cleanedSentence.Replace (s, string.Empty);
				}
				string[] tokens = cleanedSentence.Split (new char[]{ ' ' });
				bool isWord = false;
				string realWord = string.Empty;
				for (int z = 0; z < tokens.Length; z++) {
					string s = tokens [z];
					s= s.ToLower ();
					if (s.CompareTo (targetWord) == 0) {
						// The token is kept as written (original case, after stripping), so the
						// blanking in the example builders matches capitalised forms.
						realWord=tokens[z];
						isWord = true;
						break;
					}
				}
				if (isWord) {
					arightAnswer = aword + "|" + ameaning + "|" + realWord;
					strArray.Add (arightAnswer);
				}
			}
		}
		// The lesson samples are tried only when the random pass found nothing.
		if (arightAnswer.Length <= 0) {
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count; i++) {
				if (strArray.Count == anumber) {
					break;
				}
				WordData.ZTOEFWORD t = EkPrefix.currentLessonOrLevelArray [i];
				string aword = EkWordManager.getWord (t);
				string asampleen = EkWordManager.getSampleEn (t);
				string asamplecn = EkWordManager.getSampleCn (t);
				string cleanedSentence = asampleen;
				if (cleanedSentence.Length > 0) {
					for (int j = 0; j < EkPrefix.SENTENCE_WORD_LETTER.Length; j++) {
						string s = EkPrefix.SENTENCE_WORD_LETTER [j];
						cleanedSentence = cleanedSentence.Replace (s, string.Empty);
					}
					string[] tokens = cleanedSentence.Split (new char[]{ ' ' });
					bool isWord = false;
					string realWord = string.Empty;
					for (int z = 0; z < tokens.Length; z++) {
						string s = tokens [z];
						s= s.ToLower ();
						if (s.CompareTo (targetWord) == 0) {
							realWord = tokens [z];
							isWord = true;
							break;
						}
					}
					if (isWord) {
						arightAnswer = asampleen + "|" + asamplecn + "|" + realWord;
						strArray.Add (arightAnswer);
					}
				}
			}
		}

		return arightAnswer;
	}
	/// <summary>
	/// Builds audio choices for sentence modes. Up to theNumber-1 come from lesson items of the
	/// same type with other text; the rest come from allSentenceData up to theNumber. Duplicates
	/// and empty names are skipped, the correct audio is added and the list is shuffled and joined
	/// with "#==#". Returns an empty string when no other audio was found.
	/// </summary>
	public string randomSentenceMP3(string aWord,string anewWord,int aType,string amp3,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			int JIAOCHA =EkPrefix.currentLessonOrLevelArray.Count * 2;
			for(int i=0;i<JIAOCHA;i++)
			{
				if (strArray.Count == theNumber-1) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				int acorrect = r.ZCORRECTNUMBER;
				if (acorrect != aType) {
					continue;
				}
				string awordStr = EkWordManager.getWord (r);
				string mp3Str = EkWordManager.getMP3 (r);
				if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				if (mp3Str.Length <= 0) {
					continue;
				}
				bool repeatMp3 = false;
				for (int j = 0; j < strArray.Count; j++) {
					string s = strArray [j];
					if (s.CompareTo (mp3Str) == 0) {
						repeatMp3 = true;
					}
				}
				if (repeatMp3) {
					continue;
				}
				if (mp3Str.Length > 0) {
					strArray.Add (mp3Str);
				}
			}
		}
		if (allSentenceData.Count > 0) {
			if (strArray.Count < theNumber) {
				int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
				for(int i=0;i<JIAOCHA;i++)
				{
					if (strArray.Count == theNumber) {
						break;
					}
					int akey = UnityEngine.Random.Range (0, allSentenceData.Count);
					WordData.ZTOEFWORD r = allSentenceData [akey];
					// This pass decrypts ZNAME directly instead of going through
					// EkWordManager.getWord, and does not check the item type.
					string awordStr = SqliteInit.descrypt (r.ZNAME);
					string mp3Str = EkWordManager.getMP3 (r);
					if (awordStr.CompareTo (aWord) == 0) {
						continue;
					}
					bool repeatMp3 = false;
					for (int j = 0; j < strArray.Count; j++) {
						string s = strArray [j];
						if (s.CompareTo (mp3Str) == 0) {
							repeatMp3 = true;
						}
					}
					if (repeatMp3) {
						continue;
					}
					if (mp3Str.Length > 0) {
						strArray.Add (mp3Str);
					}
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (amp3);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}

	public string processFilterSentenceWordOrMean(string anewWord,bool isWord)
	{
		string retStr = string.Empty;
		string theNewWord = processRemoveKuohao (anewWord);
		if (isWord) {
			for (int i = 0; i < EkPrefix.SENTENCE_WORD_LETTER.Length; i++) {
				string s = EkPrefix.SENTENCE_WORD_LETTER [i];
				theNewWord = theNewWord.Replace (s, string.Empty);
			}
		} else {
			for (int i = 0; i < EkPrefix.SENTENCE_MEANING_LETTER.Length; i++) {
				string s = EkPrefix.SENTENCE_MEANING_LETTER [i];
				theNewWord = theNewWord.Replace (s, string.Empty);
			}
		}
		if (theNewWord.Length > 0) {
			string[] wordArray = theNewWord.Split (new char[]{ ' ' });
			foreach (string word in wordArray) {
				if (word.Length > 0) {
					if (retStr.Length > 0) {
						retStr = retStr + "##" + word;
					} else {
						retStr = word;
					}
				}
			}
		}
		List<string> strArray = new List<string>();
		if(allWordData.Count>0)
		{
			int JIAOCHA=EkPrefix.currentLessonOrLevelArray.Count*2;
			for(int i=0;i<JIAOCHA;i++)
			{
				if(strArray.Count==3)
				{
					break;
				}
				int aRandom=UnityEngine.Random.Range(0,allWordData.Count);
				WordData.ZTOEFWORD t=allWordData[aRandom];
				string aword=EkWordManager.getWord(t);
				string ameaning=EkWordManager.getMeaning(t);
				string tmpMean = getNewMeaningAndSeperate (ameaning, string.Empty);
				string[] tmpMeanArr = tmpMean.Split (new char[]{ '*' });
				string amean = tmpMeanArr [0];
				// A word distractor must be a single token: anything with '/', a space or '|' is
				// skipped. Meanings skip only '/' and spaces.
				if(isWord)
				{
					bool isXieGang=aword.Contains("/");
					if(isXieGang)
					{
						continue;
					}
					bool isShu=aword.Contains(" ");
					if(isShu)
					{
						continue;
					}
					bool isHeng=aword.Contains("|");
					if(isHeng)
					{
						continue;
					}
				}else{
					bool isXieGang=amean.Contains("/");
					if(isXieGang)
					{
						continue;
					}
					bool isShu=amean.Contains(" ");
					if(isShu)
					{
						continue;
					}
				}
				if(isWord)
				{
					// The duplicate test is a substring check against the joined pieces, so a
					// candidate found inside any piece is dropped.
					bool isDuplicate=retStr.Contains(aword);
					if(!isDuplicate)
					{
						strArray.Add(aword);
					}
				}else{
					bool isDuplicate=retStr.Contains(amean);
					if(!isDuplicate)
					{
						strArray.Add(amean);
					}
				}
			}
		}
		string strArrayResult = string.Empty;
		if (strArray.Count > 0) {
			for (int i = 0; i < strArray.Count; i++) {
				string s = strArray [i];
				if (s.Length > 0) {
					if (strArrayResult.Length > 0) {
						strArrayResult = strArrayResult + "##" + s;
					} else {
						strArrayResult = s;
					}
				}
			}
		}
		retStr = retStr + "|=|" + strArrayResult;
		return retStr;
	}
	/// <summary>
	/// Returns the "##" pieces in sentence order. If their direct concatenation already appears in
	/// the sentence (after stripping and removing spaces) they are returned unchanged; otherwise
	/// sortWord rebuilds the order.
	/// </summary>
	public string processSortSentenceWord2(string arightStr,string anewWord,bool isWord)
	{
		string ret = arightStr;
		string str = anewWord;
		if (arightStr.Length > 0) {
			string[] arightStrArray = arightStr.Split (new string[]{"##"}, StringSplitOptions.None);
			string s1 = string.Empty;
			if (isWord) {
				for (int i = 0; i < EkPrefix.SENTENCE_WORD_LETTER.Length; i++) {
					string s = EkPrefix.SENTENCE_WORD_LETTER [i];
					str = str.Replace (s, string.Empty);
				}
			} else {
				for (int i = 0; i < EkPrefix.SENTENCE_MEANING_LETTER.Length; i++) {
					string s = EkPrefix.SENTENCE_MEANING_LETTER [i];
					str = str.Replace (s, string.Empty);
				}
			}
			str = processRemoveKuohao (str);
			string tmpStr=str.Replace(" ",string.Empty);
			for (int j= 0; j < arightStrArray.Length; j++) {
				string s = arightStrArray[j];
				s1 += s;
			}
			if (tmpStr.Contains (s1)) {
				ret = arightStr;
			} else {
				ret = sortWord (arightStr, tmpStr, string.Empty);
			}
		}
		return ret;
	}
	/// <summary>
	/// Greedy rebuild. Each call removes the pieces placed so far and their joined text from the
	/// sentence, picks the longest remaining piece that is a prefix of what is left, appends it and
	/// recurses. Example: pieces "am##I" with sentence "Iam": the first pass takes "I", the next
	/// takes "am", giving "I##am".
	/// </summary>
	public string sortWord(string rightStr,string sentenceStr,string correctStr)
	{
		string[] strArray = rightStr.Split (new string[]{"##"}, StringSplitOptions.None);
		List<string> strList = new List<string> (strArray);
		string right = correctStr;
		string sentence = sentenceStr;
		if (right.Length > 0) {
			string[] rightArray = right.Split (new string[]{ "##" }, StringSplitOptions.None);
			foreach (string word in rightArray) {
				strList.Remove (word);
			}
			string matched=right.Replace("##",string.Empty);
			// Replace removes every occurrence of the matched text, not only the leading one.
			sentence=sentence.Replace(matched,string.Empty);
		}
		if (sentence.Length > 0) {
			if (strList.Count > 0) {
				string result = string.Empty;
				for (int i = 0; i < strList.Count; i++) {
					string v = strList [i];
					char[] vc = v.ToCharArray ();
					bool isMatch = true;
					string s = sentence;
					for (int j = 0; j < vc.Length; j++) {
						char vs = vc [j];
						int start = s.IndexOf (vs);
						// A character counts only when it is at position 0, so the piece must
						// start the remaining sentence. When one character is left, matching stops
						// and the piece counts.
						if (start == 0) {
							if (s.Length == 1) {
								break;
							}
							s = s.Substring (1);
						} else {
							isMatch = false;
							break;
						}
					}
					if (isMatch) {
						if (result.Length > 0) {
							// If several pieces match, the longest is kept; an equal length keeps
							// the earlier one.
							if (result.Length < v.Length) {
								result = v;
							}
						} else {
							result = v;
						}
					}
				}
				if (result.Length > 0) {
					string nextCorrect = correctStr;
					if (nextCorrect.Length > 0) {
						nextCorrect = nextCorrect + "##" + result;
					} else {
						nextCorrect = result;
					}
					return sortWord (rightStr, sentenceStr, nextCorrect);
				}
			}
		} else {
			// When the sentence is used up, the pieces placed so far are the result. Pieces that
			// never match are left out.
			return right;
		}

		return right;
	}
	/// <summary>
	/// Strips the sentence word or meaning characters and ( ) groups from a sentence; the result is
	/// not split into pieces.
	/// </summary>
	public string processSortSentenceWord(string anewWord,bool isWord)
	{
		string str = anewWord;
		if (isWord) {
			for (int i = 0; i < EkPrefix.SENTENCE_WORD_LETTER.Length; i++) {
				string s = EkPrefix.SENTENCE_WORD_LETTER [i];
				str = str.Replace (s, string.Empty);
			}
		} else {
			for (int i = 0; i < EkPrefix.SENTENCE_MEANING_LETTER.Length; i++) {
				string s = EkPrefix.SENTENCE_MEANING_LETTER [i];
				str = str.Replace (s, string.Empty);
			}
		}
		str = processRemoveKuohao (str);
		return str;
	}
	/// <summary>
	/// Uses the stored separation (word side or meaning side) when there is one; it contains no
	/// "|=|", so callers splitting on "|=|" get it whole. Otherwise the pieces and distractors are
	/// generated.
	/// </summary>
	public string randomSentenceWordOrMean(string aWord,string anewWord,int aType,string ameaning,string anewMeaning,string aSeperate,string atoSeperate,bool isWord)
	{
		string arightAnswer = string.Empty;
		if (isWord) {
			if (aSeperate.Length > 0) {
				arightAnswer = aSeperate;
			}
		} else {
			if (atoSeperate.Length > 0) {
				arightAnswer = atoSeperate;
			}
		}
		if (arightAnswer.Length <= 0) {
			if (isWord) {
				arightAnswer = processFilterSentenceWordOrMean (anewWord, isWord);
			} else {
				arightAnswer = processFilterSentenceWordOrMean (anewMeaning, isWord);
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Builds spelling data as three "#*#" parts: every character joined by "&amp;=&amp;", the
	/// ASCII letters only joined by "$=$", and filler letters to bring the letter count up to 14,
	/// joined by "+=+". Example: "cat" gives "c&amp;=&amp;a&amp;=&amp;t", "c$=$a$=$t" and 11 random
	/// letters.
	/// </summary>
	public string randomSpell(string aWord,string anewWord,int aType,string aImage,string ameaning,string anewMeaning)
	{
		string theWord = processRemoveKuohao (anewWord);

		char[] tmpArray = theWord.ToCharArray ();
		List<string> tmpStrArray = new List<string> ();
		List<string> tmpStrArray1 = new List<string> ();
		for (int i = 0; i < tmpArray.Length; i++) {
			string s = tmpArray [i].ToString ();
			tmpStrArray.Add (s);
			if ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".Contains (s)) {
				tmpStrArray1.Add (s);
			}
		}
		List<string> tmpArr2 = new List<string> ();
		// A word with 14 or more letters gets no filler.
		int number = 14 - tmpStrArray1.Count;
		if (number > 0) {
			for (int i = 0; i < number; i++) {
				int r1 = UnityEngine.Random.Range (0, 2);
				string ss = string.Empty;
				if (r1 == 0) {
					int r2 = UnityEngine.Random.Range (0, EkPrefix.UPPER_ARRAY.Length);
					ss = EkPrefix.UPPER_ARRAY [r2];
				} else {
					int r2 = UnityEngine.Random.Range (0, EkPrefix.LOWER_ARRAY.Length);
					ss = EkPrefix.LOWER_ARRAY [r2];
				}
				tmpArr2.Add (ss);
			}
		}
		string fuzz1 = string.Empty;
		if(tmpStrArray.Count>0)
		{
			for(int i=0;i<tmpStrArray.Count;i++)
			{
				string s=tmpStrArray[i];
				if(i==0)
				{
					fuzz1=s;
				}else{
					fuzz1=fuzz1+"&=&"+s;
				}
			}
		}
		string fuzz2 = string.Empty;
		if(tmpStrArray1.Count>0)
		{
			for(int i=0;i<tmpStrArray1.Count;i++)
			{
				string s=tmpStrArray1[i];
				if(i==0)
				{
					fuzz2=s;
				}else{
					fuzz2=fuzz2+"$=$"+s;
				}
			}
		}
		string fuzz3 = string.Empty;
		if(tmpArr2.Count>0)
		{
			for(int i=0;i<tmpArr2.Count;i++)
			{
				string s=tmpArr2[i];
				if(i==0)
				{
					fuzz3=s;
				}else{
					fuzz3=fuzz3+"+=+"+s;
				}
			}
		}

		return fuzz1 + "#*#" + fuzz2 + "#*#" + fuzz3;
	}
	/// <summary>
	/// Builds up to theNumber distractors plus the correct item, shuffled and joined with "#==#".
	/// aSelectType 1 gives words, 2 meanings and 3 audio names. For types 1 and 3, tipType shapes
	/// the draw: the first rm accepted candidates must share the tip, the rest must not, and near
	/// the end of the tries any candidate is taken. Returns an empty string if no distractor was
	/// found.
	/// </summary>
	public string randomWordOrMean(string aWord,string anewWord,int aType,string aImage,string aMp3,string ameaning,string anewMeaning,int theNumber,int aSelectType,string acompact,int theCount)
	{
		// rm is 1..3: how many distractors should share the tip. Example: tipType 2 with tip "a"
		// and rm=2 takes two words starting with "a", then only words that don't.
		int rm = UnityEngine.Random.Range (1, 4);
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (allWordData.Count > 0) {
			// The try budget is eight times the lesson size, for example 80 tries for 10 items; in
			// the last 20 tries a candidate that fails the tip rule is still added.
			int JIAOCHA=EkPrefix.currentLessonOrLevelArray.Count*8;
			for(int i=0;i<JIAOCHA;i++)
			{
				if (strArray.Count == theNumber) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, allWordData.Count);
				WordData.ZTOEFWORD r = allWordData [akey];
				string awordStr = EkWordManager.getWord (r);
				string meanStr = EkWordManager.getMeaning (r);
				string mp3Str = EkWordManager.getMP3 (r);
				string imageStr = EkWordManager.getImage (r);
                if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				// Meaning choices need a meaning and audio choices need an mp3; other candidates
				// are skipped.
				if (aSelectType == 2 && meanStr.Length <= 0) {
					continue;
				}
				if (aSelectType == 3 && mp3Str.Length <= 0) {
					continue;
				}
				string prompt = EkWordManager.getPrompt (r);
				string compact = EkWordManager.getCompact (r);
				bool isPoint = awordStr.Contains ("|");
				if (isPoint) {
					awordStr=awordStr.Replace(compact,prompt);
				}
				string newMean = getNewMeaningAndSeperate (meanStr, string.Empty);
				string[] meanArray = newMean.Split (new char[]{ '*' });
				string nm1 = meanArray [0];
				int rWordInt = r.ZCORRECTNUMBER;
				if (rWordInt == 10) {
					if (nm1.Contains ("[")||nm1.Length>15) {
						nm1 = processMeaningString (nm1);
					}
				}
				if (aSelectType == 1 || aSelectType == 3) {
					string haizi = awordStr;
					bool isDuplicate = false;
					for (int j = 0; j < strArray.Count; j++) {
						string d = strArray [j];
						// The repeat check compares the word text, including for audio choices.
						if (d.CompareTo (haizi) == 0) {
							isDuplicate = true;
							break;
						}
					}
					if (isDuplicate) {
						continue;
					}
					if (tipType == 2 || tipType == 4) {
						string ss = haizi.Substring (0, 1);
						if (tipType == 4) {
							ss=haizi.Substring(haizi.Length - 1);
						}
						bool added=false;
						if (rm > 0) {
							if (ss.CompareTo (tipContent) == 0) {
								rm--;
								if (aSelectType == 1) {
									strArray.Add (haizi);
								}
								if (aSelectType == 3) {
									strArray.Add (mp3Str);
								}
								added = true;
							}
						} else {
							if (ss.CompareTo (tipContent) != 0) {
								if (aSelectType == 1) {
									strArray.Add (haizi);
								}
								if (aSelectType == 3) {
									strArray.Add (mp3Str);
								}
								added=true;
							}
						}
						if(i>JIAOCHA-20 && !added)
						{
							if (aSelectType == 1) {
								strArray.Add (haizi);
							}
							if (aSelectType == 3) {
								strArray.Add (mp3Str);
							}
						}
					} else if (tipType == 3) {
						bool hasTip=haizi.Contains(tipContent);
						bool added=false;
						if (rm > 0) {
							if (hasTip) {
								rm--;
								if (aSelectType == 1) {
									strArray.Add (haizi);
								}
								if (aSelectType == 3) {
									strArray.Add (mp3Str);
								}
								added = true;
							}
						} else {
							if (!hasTip) {
								if (aSelectType == 1) {
									strArray.Add (haizi);
								}
								if (aSelectType == 3) {
									strArray.Add (mp3Str);
								}
								added=true;
							}
						}
						if(i>JIAOCHA-20 && !added)
						{
							if (aSelectType == 1) {
								strArray.Add (haizi);
							}
							if (aSelectType == 3) {
								strArray.Add (mp3Str);
							}
						}
					}else if (tipType == 5) {
						bool hasSpace=haizi.Contains(" ");
						int wordCount=1;
						if(hasSpace)
						{
							string[] theArray=haizi.Split(new char[]{' '});
							wordCount=theArray.Length;
						}
						bool added=false;
						if (rm > 0) {
							if (wordCount==theCount) {
								rm--;
								strArray.Add (haizi);
								added = true;
							}
						} else {
							if (wordCount!=theCount) {
								strArray.Add (haizi);
								added=true;
							}
						}
						if(i>JIAOCHA-20 && !added)
						{
							strArray.Add (haizi);
						}
					}else {
						if (aSelectType == 1) {
							strArray.Add (haizi);
						}
						if (aSelectType == 3) {
							strArray.Add (mp3Str);
						}
					}
				} else {
					// A meaning is rejected if it equals the correct meaning, even when the list
					// is still empty; the loop below also rejects repeats.
					bool isDuplicate = nm1.CompareTo(anewMeaning) == 0;
					for (int j = 0; j < strArray.Count; j++) {
						string d = strArray [j];
						// A candidate meaning is skipped if it repeats a listed one or equals the
						// correct meaning.
						if (d.CompareTo (nm1) == 0 || nm1.CompareTo(anewMeaning) == 0) {
							isDuplicate = true;
							break;
						}
					}
					if (isDuplicate) {
						continue;
					}
					strArray.Add (nm1);
				}
			}
		}
		if (strArray.Count > 0) {
			if (aSelectType == 1) {
				// For words with a compact form "x|y", one random distractor is replaced by each
				// alternative put in front of the rest of the word, skipping the one equal to the
				// correct word, so the confusable forms appear as choices.
				bool isPoint = aWord.Contains ("|");
				if (isPoint) {
					string wordPoint = aWord.Replace(acompact,string.Empty);
					if(acompact.Length>0)
					{
						string[] pointArray=acompact.Split(new char[]{'|'});
						if(pointArray.Length==2)
						{
							int pla=UnityEngine.Random.Range(0,strArray.Count);
							strArray.RemoveAt(pla);
							for(int m=0;m<pointArray.Length;m++)
							{
								string pla1=pointArray[m];
								string cp=pla1+wordPoint;
								if(cp.CompareTo(anewWord)!=0)
								{
									strArray.Add(cp);
								}
							}
						}
					}
				}
				strArray.Add (anewWord);
			}
			if (aSelectType == 2) {
				strArray.Add (anewMeaning);
			}
			if (aSelectType == 3) {
				strArray.Add (aMp3);
			}
			List<string> bArray = randomList (strArray);
			for (int i = 0; i < bArray.Count; i++) {
				string s = bArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Builds image choices: up to theNumber-1 from lesson items of the same type, then more from
	/// allWordData up to theNumber. Empty, repeated or correct images are skipped, then the correct
	/// image is added, the list is shuffled and joined with "#==#". With theNumber 3 this gives up
	/// to four images.
	/// </summary>
	public string randomImage(string aWord,string anewWord,int aType,string aImage,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
			for(int i=0;i<JIAOCHA;i++)
			{
				if (strArray.Count == theNumber-1) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				int acorrect = r.ZCORRECTNUMBER;
				if (acorrect != aType) {
					continue;
				}
				string awordStr = EkWordManager.getWord (r);
				string imageStr = EkWordManager.getImage (r);
				if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				if (imageStr.Length <= 0) {
					continue;
				}
				if (imageStr.CompareTo (aImage) == 0) {
					continue;
				}
				bool repeatImage = false;
				for (int j = 0; j < strArray.Count; j++) {
					string s = strArray [j];
					if (s.CompareTo (imageStr) == 0) {
						repeatImage = true;
					}
				}
				if (repeatImage) {
					continue;
				}

				if (imageStr.Length > 0) {
					strArray.Add (imageStr);
				}
			}
		}
		if (allWordData.Count > 0) {
			if (strArray.Count < theNumber) {
				int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
				for(int i=0;i<JIAOCHA;i++)
				{
					if (strArray.Count == theNumber) {
						break;
					}
					int akey = UnityEngine.Random.Range (0, allWordData.Count);
					WordData.ZTOEFWORD r = allWordData [akey];
					string awordStr = EkWordManager.getWord (r);
					string imageStr = EkWordManager.getImage (r);
					if (awordStr.CompareTo (aWord) == 0) {
						continue;
					}
					if (imageStr.Length <= 0) {
						continue;
					}
					if (imageStr.CompareTo (aImage) == 0) {
						continue;
					}
					bool repeatImage = false;
					for (int j = 0; j < strArray.Count; j++) {
						string s = strArray [j];
						if (s.CompareTo (imageStr) == 0) {
							repeatImage = true;
						}
					}
					if (repeatImage) {
						continue;
					}

					if (imageStr.Length > 0) {
						strArray.Add (imageStr);
					}
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (aImage);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}

	/// <summary>
	/// Builds the link-mode cards "word##meaning##image##mp3##favorite": up to theNumber from
	/// same-type lesson items, topped up from allWordData, plus the correct card, shuffled and
	/// joined with "|==|".
	/// </summary>
	public string randomLink(string aWord,string anewWord,int aType,string aImage,string aMp3,string ameaning,string anewMeaning,string aFavorite,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			int imageNumber = 1021;
			int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
			for(int i=0;i< JIAOCHA;i++)
			{
				if (strArray.Count == theNumber) {
					break;
				}
				// Each try draws the media the candidate must have: 0 needs an image, 1 needs
				// audio. A draw of 2 keeps the previous requirement, which starts as none (1021).
				int anumber = UnityEngine.Random.Range (0, 3);
				if (anumber == 0) {
					imageNumber = 1023;
				} else if (anumber == 1) {
					imageNumber = 1022;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				int atype=r.ZCORRECTNUMBER;
				if (atype != aType)
				{
					continue;
				}
				string awordStr = EkWordManager.getWord (r);
				string aMean = EkWordManager.getMeaning (r);
				string mp3Str = EkWordManager.getMP3 (r);
				string imageStr = EkWordManager.getImage (r);
				string aSeperate = EkWordManager.getMeaningSeperate (r);
				if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				bool isRepeat = false;
				for (int j = 0; j < strArray.Count; j++) {
					string s = strArray [j];
					// Skips a word contained in any card already taken (substring test on the
					// whole card).
					if (s.Contains (awordStr)) {
						isRepeat = true;
						break;
					}
				}
				if (isRepeat) {
					continue;
				}
				if (imageNumber == 1023) {
					if (imageStr.Length <= 0) {
						continue;
					}
				}
				if (imageNumber == 1022) {
					if (mp3Str.Length <= 0) {
						continue;
					}
				}
				int aid=r.ZWORDID;
				string aupdateStr=EkPrefix.currentSqliteName+"=$="+aid+"=$="+awordStr;
				string anewMean = getNewMeaningAndSeperate (aMean,aSeperate);
				string[] mArray = anewMean.Split (new char[]{ '*' });
				string newMean = mArray [0];
				string tmpWordStr=awordStr;
				if (atype == 10) {
					if (newMean.Contains ("[")||newMean.Length>15) {
						newMean = processMeaningString (newMean);
					}
				}
				string prompt = EkWordManager.getPrompt (r);
				string compact = EkWordManager.getCompact (r);
				bool isPoint = tmpWordStr.Contains ("|");
				if (isPoint) {
					tmpWordStr=tmpWordStr.Replace(compact,prompt);
				}
				string uu=tmpWordStr + "##" + newMean + "##" + imageStr + "##" + mp3Str+"##"+aupdateStr;
				strArray.Add (uu);
			}
		}
		if (allWordData.Count > 0) {
			if (strArray.Count < theNumber) {
				int JIAOCHA = EkPrefix.currentLessonOrLevelArray.Count * 2;
				for(int i=0;i<JIAOCHA;i++)
				{
					if (strArray.Count == theNumber) {
						break;
					}
					int akey = UnityEngine.Random.Range (0, allWordData.Count);
					WordData.ZTOEFWORD r = allWordData [akey];
					string awordStr = EkWordManager.getWord (r);
					string aMean = EkWordManager.getMeaning (r);
					string mp3Str = EkWordManager.getMP3 (r);
					string imageStr = EkWordManager.getImage (r);
					string aSeperate = EkWordManager.getMeaningSeperate (r);
					if (awordStr.CompareTo (aWord) == 0) {
						continue;
					}
					bool isRepeat = false;
					for (int j = 0; j < strArray.Count; j++) {
						string s = strArray [j];
						if (s.Contains (awordStr)) {
							isRepeat = true;
							break;
						}
					}
					if (isRepeat) {
						continue;
					}
					// Top-up cards need both an image and audio, and their type is not checked.
					if (imageStr.Length <= 0) {
						continue;
					}
					if (mp3Str.Length <= 0) {
						continue;
					}
					int aid=r.ZWORDID;
					string aupdateStr=EkPrefix.currentSqliteName+"=$="+aid+"=$="+awordStr;
					string anewMean = getNewMeaningAndSeperate (aMean,aSeperate);
					string[] mArray = anewMean.Split (new char[]{ '*' });
					string newMean = mArray [0];
					string tmpWordStr=awordStr;
					string prompt = EkWordManager.getPrompt (r);
					string compact = EkWordManager.getCompact (r);
					bool isPoint = tmpWordStr.Contains ("|");
					if (isPoint) {
						tmpWordStr=tmpWordStr.Replace(compact,prompt);
					}
					string uu=tmpWordStr + "##" + newMean + "##" + imageStr + "##" + mp3Str+"##"+aupdateStr;
					strArray.Add (uu);
				}
			}
		}
		if (strArray.Count > 0) {
			string uu=anewWord + "##" + anewMeaning + "##" + aImage + "##" + aMp3+"##"+aFavorite;
			strArray.Add (uu);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "|==|" + s;
				}
			}
		}
		return arightAnswer;
	}

	//step3

	public int processListForElementaryAndMiddleAndHigh()
	{
		List<WordData.ZTOEFWORD> ele = new List<WordData.ZTOEFWORD> ();
		int index = 0;
		for (int i = 0; i < currentList.Count; i++) {
			WordData.ZTOEFWORD a = currentList [i];
			int anum = a.ZCORRECTNUMBER;
			if (anum == 11) {
				if(index==0)
				{
					index=i+1;
				}
				ele.Add (a);
			}
		}
		if (EkPrefix.currentSqliteName.Contains ("elementary") || EkPrefix.currentSqliteName.Contains("ybts")) {
			if (ele.Count > 0) {
				foreach (WordData.ZTOEFWORD b in ele) {
					currentList.Remove (b);
				}
			}
		}
		if (EkPrefix.currentSqliteName.Contains ("middle")) {
			if (ele.Count > 3) {
				for (int i = 0; i < 3; i++) {
					// The items removed from ele are the ones kept; whatever is left in ele is
					// then removed from currentList.
					int r = UnityEngine.Random.Range (0, ele.Count);
					ele.RemoveAt (r);
				}
				foreach (WordData.ZTOEFWORD b in ele) {
					currentList.Remove (b);
				}
			}
		}
		if (EkPrefix.currentSqliteName.Contains ("high")) {
			if (ele.Count > 5) {
				for (int i = 0; i < 5; i++) {
					int r = UnityEngine.Random.Range (0, ele.Count);
					ele.RemoveAt (r);
				}
				foreach (WordData.ZTOEFWORD b in ele) {
					currentList.Remove (b);
				}
			}
		}
		return index;
	}

	/// <summary>
	/// Builds alphabet questions from one shuffled copy of the lesson, decoding each field with
	/// SqliteInit.descrypt. The meaning field goes to the builders as the phonetic, the English
	/// sample as the letter name and the first Chinese sample part as the name sound.
	/// </summary>
	public void guessAlphabetComplex(bool isSimple,int theMode)
	{
		createRandomList (1, true);
		for (int i = 0; i < currentList.Count; i++) {
			WordData.ZTOEFWORD a = currentList [i];
			string aword = SqliteInit.descrypt (a.ZNAME);
			aword=processFilterMean(aword);
			string ameaning = SqliteInit.descrypt (a.ZWORDMEANINGCN);
			ameaning=processFilterMean(ameaning);
			string aSample = SqliteInit.descrypt (a.ZWORDSSAMPLEEN);
			aSample=processFilterMean(aSample);
			string amp3 = SqliteInit.descrypt (a.ZMP3);
			string aimage = SqliteInit.descrypt (a.ZSOUND);
			string asamplecn = SqliteInit.descrypt (a.ZWORDSSAMPLECN);
			string amp3Str = string.Empty;
			if (amp3.Length > 0) {
				// Only the first "#=#" part of the sound field is the audio file.
				string[] amp3Array = amp3.Split (new string[]{ "#=#" }, StringSplitOptions.None);
				amp3Str=amp3Array[0];
			}
			string imageStr=string.Empty;
			if(aimage.Length>0)
			{
				// One of the '|' image alternatives is chosen at random for this question.
				string[] imageArray=aimage.Split(new char[]{'|'});
				int tmp=UnityEngine.Random.Range(0,imageArray.Length);
				imageStr=imageArray[tmp];
			}
			string sampleStr=string.Empty;
			if(asamplecn.Length>0)
			{
				string[] sampleArray=asamplecn.Split(new string[]{"=$="}, StringSplitOptions.None);
				if(sampleArray.Length>0)
				{
					sampleStr=sampleArray[0];
				}
			}
			if(sampleStr.Length>0)
			{
				sampleStr=processFilterMean(sampleStr);
			}
			int theIndex = a.ZWORDID;
			string theFavorite = EkPrefix.currentSqliteName + "=$=" + theIndex + "=$=" + aword;
			int aMode = getAlphabetGameMode (aword, amp3Str, imageStr,ameaning, isSimple, theMode);
			EkPrefix.compareDictionary.Add (i, aMode);
			switch (aMode) {
			case EkPrefix.CURRENT_MODE_302:
				processGuessAlphabetLink (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, i);
				break;
			case EkPrefix.CURRENT_MODE_303:
				processGuessAlphabetPictureListen (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_304:
				processGuessAlphabetPicturePhonetic (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_305:
				processGuessAlphabetListenPicture (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_306:
				processGuessAlphabetLetterListen (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, theFavorite, i);
				break;
			case EkPrefix.CURRENT_MODE_307:
				processGuessAlphabetListenLetter (aword,amp3Str, imageStr, ameaning, aSample, sampleStr, theFavorite, i);
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// Alphabet link mode (302): the record is the randomAlphabetLink output, six-field cards
	/// joined by "|==|".
	/// </summary>
	public void processGuessAlphabetLink(string aWord,string aMp3,string aimage,string aphonetic,string alettername,string aNameSound,int theIndex)
	{
		string arightAnswer=randomAlphabetLink(aWord,aMp3,aimage,aphonetic,alettername,aNameSound,2);
		EkPrefix.wordDictionary.Add (theIndex, arightAnswer);
	}
	/// <summary>
	/// Picture-to-sound mode (303). The prompt is "letter|name sound|phonetic", or just the letter
	/// when there is no name. The tip is the phonetic, the name or the letter, whichever kind is
	/// drawn and not empty.
	/// </summary>
	public void processGuessAlphabetPictureListen(string aWord,string amp3,string aimage,string aphonetic,string alettername,string aNameSound,string aFavorite,int theIndex)
	{
		string tmpStr = aWord + "|" + alettername + " " + aNameSound + "|" + aphonetic;
		if (alettername.Length <= 0) {
			tmpStr=aWord;	
		}
		int tipKind=UnityEngine.Random.Range(0,3);
		string tmpA=aWord;
		if (tipKind == 0) {
			if (aphonetic.Length > 0) {
				tmpA = aphonetic;
			}
		} else if (tipKind == 1) {
			if (alettername.Length > 0) {
				tmpA = alettername;
			}
		}
		string tmpStr2 = randomAlphabetMP3 (aWord,amp3,3);
		string arightAnswer=aimage+"|==|"+tmpStr2+"|==|"+amp3+"|==|"+amp3+"|==|"+tmpA+"|==|"+tmpStr+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex,arightAnswer);
	}
	/// <summary>
	/// Picture-to-phonetic mode (304): the choices are phonetics and the answer is the phonetic;
	/// the tip is the name or the letter.
	/// </summary>
	public void processGuessAlphabetPicturePhonetic(string aWord,string amp3,string aimage,string aphonetic,string alettername,string aNameSound,string aFavorite,int theIndex)
	{
		string tmpStr = aWord + "|" + alettername + " " + aNameSound + "|" + aphonetic;
		if (alettername.Length <= 0) {
			tmpStr=aWord;	
		}
		int tipKind=UnityEngine.Random.Range(0,2);
		string tmpA=aWord;
		if (tipKind == 0 && alettername.Length > 0) {
			tmpA = alettername;
		}
		string tmpStr4 = randomAlphabetPhonetic(aWord,aphonetic,3);
		string arightAnswer=aimage+"|==|"+tmpStr4+"|==|"+aphonetic+"|==|"+amp3+"|==|"+tmpA+"|==|"+tmpStr+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex,arightAnswer);
	}
	/// <summary>
	/// Sound-to-picture mode (305): the audio is the question, the choices are images and the
	/// answer is the image.
	/// </summary>
	public void processGuessAlphabetListenPicture(string aWord,string amp3,string aimage,string aphonetic,string alettername,string aNameSound,string aFavorite,int theIndex)
	{
		string tmpStr = aWord + "|" + alettername + " " + aNameSound + "|" + aphonetic;
		if (alettername.Length <= 0) {
			tmpStr=aWord;	
		}
		int tipKind=UnityEngine.Random.Range(0,3);
		string tmpA=aWord;
		if (tipKind == 0) {
			if (aphonetic.Length > 0) {
				tmpA = aphonetic;
			}
		} else if (tipKind == 1) {
			if (alettername.Length > 0) {
				tmpA = alettername;
			}
		}
		string tmpStr2 = randomAlphabetImage (aWord,amp3,aimage,3);
		string arightAnswer=amp3+"|==|"+tmpStr2+"|==|"+aimage+"|==|"+amp3+"|==|"+tmpA+"|==|"+tmpStr+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex,arightAnswer);
	}
	/// <summary>
	/// Letter-to-sound mode (306): the letter is the question, the choices are audio names and the
	/// answer is the audio.
	/// </summary>
	public void processGuessAlphabetLetterListen(string aWord,string amp3,string aimage,string aphonetic,string alettername,string aNameSound,string aFavorite,int theIndex)
	{
		string tmpStr = aWord + "|" + alettername + " " + aNameSound + "|" + aphonetic;
		if (alettername.Length <= 0) {
			tmpStr=aWord;	
		}
		int tipKind=UnityEngine.Random.Range(0,3);
		string tmpA=aWord;
		if (tipKind == 0) {
			if (aphonetic.Length > 0) {
				tmpA = aphonetic;
			}
		} else if (tipKind == 1) {
			if (alettername.Length > 0) {
				tmpA = alettername;
			}
		}
		string tmpStr2 = randomAlphabetMP3 (aWord,amp3,3);
		string arightAnswer=aWord+"|==|"+tmpStr2+"|==|"+amp3+"|==|"+amp3+"|==|"+tmpA+"|==|"+tmpStr+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex,arightAnswer);
	}
	/// <summary>
	/// Sound-to-letter mode (307): the audio is the question, the choices are letters and the
	/// answer is the letter.
	/// </summary>
	public void processGuessAlphabetListenLetter(string aWord,string amp3,string aimage,string aphonetic,string alettername,string aNameSound,string aFavorite,int theIndex)
	{
		string tmpStr = aWord + "|" + alettername + " " + aNameSound + "|" + aphonetic;
		if (alettername.Length <= 0) {
			tmpStr=aWord;	
		}
		int tipKind=UnityEngine.Random.Range(0,3);
		string tmpA=aWord;
		if (tipKind == 0) {
			if (aphonetic.Length > 0) {
				tmpA = aphonetic;
			}
		} else if (tipKind == 1) {
			if (alettername.Length > 0) {
				tmpA = alettername;
			}
		}
		string tmpStr2 = randomAlphabetLetter (aWord,3);
		string arightAnswer=amp3+"|==|"+tmpStr2+"|==|"+aWord+"|==|"+amp3+"|==|"+tmpA+"|==|"+tmpStr+"|==|"+aFavorite;
		EkPrefix.wordDictionary.Add(theIndex,arightAnswer);
	}
	/// <summary>
	/// Draws up to theNumber other letters from the lesson (up to twice the lesson size of tries),
	/// adds the correct one, shuffles and joins with "#==#"; an empty string if none.
	/// </summary>
	public string randomAlphabetLetter(string aWord,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count * 2; i++) {
				if (strArray.Count == theNumber) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				string awordStr = SqliteInit.descrypt (r.ZNAME);
				awordStr=processFilterMean(awordStr);
				if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				if (awordStr.Length > 0) {
					strArray.Add (awordStr);
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (aWord);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}
	public string randomAlphabetImage(string aWord,string amp3,string aImage,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count * 2; i++) {
				if (strArray.Count == theNumber) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				string awordStr = SqliteInit.descrypt (r.ZNAME);
				awordStr=processFilterMean(awordStr);
				string amp3Str = SqliteInit.descrypt (r.ZMP3);
				string imageStr = SqliteInit.descrypt (r.ZSOUND);
				string amp3Mp3=string.Empty;
				if(amp3Str.Length>0)
				{
					string[] amp3Array = amp3Str.Split (new string[]{ "#=#" }, StringSplitOptions.None);
					amp3Mp3=amp3Array[0];
				}
				string imageStr1=string.Empty;
				if(imageStr.Length>0)
				{
					string[] iArray=imageStr.Split(new char[]{'|'});
					int akey1=UnityEngine.Random.Range(0,iArray.Length);
					imageStr1=iArray[akey1];
				}
				if(imageStr1.Length<=0)
				{
					continue;
				}
				// The same letter with a different sound is still accepted, since the skip needs
				// both the text and the audio to match.
				if (awordStr.CompareTo (aWord) == 0 && amp3.CompareTo(amp3Mp3)==0) {
					continue;
				}
				if (imageStr1.Length > 0) {
					strArray.Add (imageStr1);
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (aImage);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Distractors are other items' decoded meaning fields, the text used as the phonetic; those
	/// equal to the correct phonetic are skipped.
	/// </summary>
	public string randomAlphabetPhonetic(string aWord,string aphonetic,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count * 2; i++) {
				if (strArray.Count == theNumber) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				string awordStr = SqliteInit.descrypt (r.ZNAME);
				awordStr=processFilterMean(awordStr);
				string ameaningStr = SqliteInit.descrypt (r.ZWORDMEANINGCN);
				ameaningStr=processFilterMean(ameaningStr);
				if (ameaningStr.Length <= 0) {
					continue;
				}
				if (awordStr.CompareTo (aWord) == 0) {
					continue;
				}
				if (aphonetic.CompareTo (ameaningStr) == 0) {
					continue;
				}
				if (ameaningStr.Length > 0) {
					strArray.Add (ameaningStr);
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (aphonetic);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Draws other items' first "#=#" audio parts; the correct letter with the same audio is
	/// skipped.
	/// </summary>
	public string randomAlphabetMP3(string aWord,string amp3,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count * 2; i++) {
				if (strArray.Count == theNumber) {
					break;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				string awordStr = SqliteInit.descrypt (r.ZNAME);
				awordStr=processFilterMean(awordStr);
				string amp3Str = SqliteInit.descrypt (r.ZMP3);
				string amp3Mp3=string.Empty;
				if(amp3Str.Length>0)
				{
					string[] amp3Array = amp3Str.Split (new string[]{ "#=#" }, StringSplitOptions.None);
					amp3Mp3=amp3Array[0];
				}
				if (amp3Mp3.Length <= 0) {
					continue;
				}
				if (awordStr.CompareTo (aWord) == 0 && amp3.CompareTo(amp3Mp3)==0) {
					continue;
				}
				if (amp3Mp3.Length > 0) {
					strArray.Add (amp3Mp3);
				}
			}
		}
		if (strArray.Count > 0) {
			strArray.Add (amp3);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "#==#" + s;
				}
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Builds alphabet link cards "letter##audio##image##meaning##sample##sample-cn" in the same
	/// way as randomLink: a random media requirement on each try (0 image, 1 audio, 2 keeps the
	/// previous one), up to theNumber cards plus the correct one, joined with "|==|".
	/// </summary>
	public string randomAlphabetLink(string aWord,string amp3,string aImage,string ameaning,string alettername,string anamesound,int theNumber)
	{
		string arightAnswer = string.Empty;
		List<string> strArray = new List<string> ();
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			int imageNumber = 1021;
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count * 2; i++) {
				if (strArray.Count == theNumber) {
					break;
				}
				int anumber = UnityEngine.Random.Range (0, 3);
				if (anumber == 0) {
					imageNumber = 1023;
				} else if (anumber == 1) {
					imageNumber = 1022;
				}
				int akey = UnityEngine.Random.Range (0, EkPrefix.currentLessonOrLevelArray.Count);
				WordData.ZTOEFWORD r = EkPrefix.currentLessonOrLevelArray [akey];
				string awordStr = SqliteInit.descrypt (r.ZNAME);
				awordStr=processFilterMean(awordStr);
				string awordmeaning = SqliteInit.descrypt (r.ZWORDMEANINGCN);
				awordmeaning=processFilterMean(awordmeaning);
				string asamplestr = SqliteInit.descrypt (r.ZWORDSSAMPLEEN);
				asamplestr=processFilterMean(asamplestr);
				string amp3Str = SqliteInit.descrypt (r.ZMP3);
				string imageStr = SqliteInit.descrypt (r.ZSOUND);
				string asamplecn = SqliteInit.descrypt (r.ZWORDSSAMPLECN);
				string amp3Mp3=string.Empty;
				if(amp3Str.Length>0)
				{
					string[] amp3Array = amp3Str.Split (new string[]{ "#=#" }, StringSplitOptions.None);
					amp3Mp3=amp3Array[0];
				}
				string imageStr1=string.Empty;
				if(imageStr.Length>0)
				{
					string[] iArray=imageStr.Split(new char[]{'|'});
					int akey1=UnityEngine.Random.Range(0,iArray.Length);
					imageStr1=iArray[akey1];
				}
				if (imageNumber == 1023) {
					if (imageStr1.Length <= 0) {
						continue;
					}
				}
				if (imageNumber == 1022) {
					if (amp3Mp3.Length <= 0) {
						continue;
					}
				}
				string asample=string.Empty;
				if(asamplecn.Length>0)
				{
					string[] aArray=asamplecn.Split(new string[]{"=$="}, StringSplitOptions.None);
					if(aArray.Length>0)
					{
						asample=aArray[0];
					}
				}
				if(asample.Length>0)
				{
					asample=processFilterMean(asample);
				}
				if (awordStr.CompareTo (aWord) == 0&&amp3.CompareTo(amp3Mp3)==0) {
					continue;
				}
				string smp3 = awordStr+ "##" + amp3Mp3 + "##" + imageStr1 + "##"+awordmeaning+"##"+asamplestr+"##"+asample;
				strArray.Add (smp3);
			}
		}
		if (strArray.Count > 0) {
			string newdata = aWord+ "##" + amp3 + "##" + aImage + "##"+ameaning+"##"+alettername+"##"+anamesound;
			strArray.Add (newdata);
			List<string> aArray = randomList (strArray);
			for (int i = 0; i < aArray.Count; i++) {
				string s = aArray [i];
				if (i == 0) {
					arightAnswer = s;
				} else {
					arightAnswer = arightAnswer + "|==|" + s;
				}
			}
		}
		return arightAnswer;
	}
	/// <summary>
	/// Chooses an alphabet mode. In single-mode play the chosen mode stays unless it needs a
	/// missing image (303, 304, 305) or a missing meaning (304), and then becomes 307. In mixed
	/// play a random mode comes from ALL_ALPHABET_MODES, minus modes whose image or meaning is
	/// missing.
	/// </summary>
	public int getAlphabetGameMode(string aWord,string aMp3,string aImage,string aMeaning,bool aisSimple,int theMode)
	{
		int aMode=EkPrefix.CURRENT_MODE_307;
		if (aisSimple) {
			aMode=theMode;
			if (theMode == EkPrefix.CURRENT_MODE_305 || theMode == EkPrefix.CURRENT_MODE_303 || theMode == EkPrefix.CURRENT_MODE_304) {
				if (aImage.Length > 0) {
					aMode=theMode;
				} else {
					aMode=EkPrefix.CURRENT_MODE_307;
				}
			}
			if (theMode == EkPrefix.CURRENT_MODE_304) {
				if (aMeaning.Length > 0) {
					aMode=theMode;
				} else {
					aMode=EkPrefix.CURRENT_MODE_307;
				}
			}
		}else if(aImage.Length>0&&aMeaning.Length>0)
		{
			int random=UnityEngine.Random.Range(0,EkPrefix.ALL_ALPHABET_MODES.Length);
			aMode=EkPrefix.ALL_ALPHABET_MODES[random];
		}
		else if(aImage.Length<=0&&aMeaning.Length>0)
		{
			List<int> aArray=switchArray(EkPrefix.ALL_ALPHABET_MODES);
			aArray.Remove(EkPrefix.CURRENT_MODE_305);
			aArray.Remove(EkPrefix.CURRENT_MODE_303);
			aArray.Remove(EkPrefix.CURRENT_MODE_304);
			int random=UnityEngine.Random.Range(0,aArray.Count);
			aMode=aArray[random];
		}else if(aMeaning.Length <= 0)
		{
			List<int> aArray=switchArray(EkPrefix.ALL_ALPHABET_MODES);
			aArray.Remove(EkPrefix.CURRENT_MODE_304);
			if(aImage.Length<=0)
			{
				aArray.Remove(EkPrefix.CURRENT_MODE_305);
				aArray.Remove(EkPrefix.CURRENT_MODE_303);
			}
			int random=UnityEngine.Random.Range(0,aArray.Count);
			aMode=aArray[random];
		}
		return aMode;
	}

	/// <summary>
	/// Alphabet elimination (301). Each item gives two tiles sharing the pair key "letter==audio":
	/// one shows the letter (last field 1) and one the audio (last field 2). The tiles are
	/// scattered into nearby slots, and compareDictionary then maps row order 0, 1, 2... to the
	/// slot keys in ascending order.
	/// </summary>
	public void guessAlphabetRemove()
	{
		int rowCount=3;
		createRandomList(1,true);
		for(int i=0;i<currentList.Count;i++)
		{
			WordData.ZTOEFWORD a = currentList [i];
			string aword = SqliteInit.descrypt (a.ZNAME);
			aword=processFilterMean(aword);
			string ameaning = SqliteInit.descrypt (a.ZWORDMEANINGCN);
			ameaning=processFilterMean(ameaning);
			string aSample = SqliteInit.descrypt (a.ZWORDSSAMPLEEN);
			aSample=processFilterMean(aSample);
			string amp3 = SqliteInit.descrypt (a.ZMP3);
			string aimage = SqliteInit.descrypt (a.ZSOUND);
			string asamplecn = SqliteInit.descrypt (a.ZWORDSSAMPLECN);
			string amp3Str = string.Empty;
			if (amp3.Length > 0) {
				string[] amp3Array = amp3.Split (new string[]{ "#=#" }, StringSplitOptions.None);
				amp3Str=amp3Array[0];
			}
			string imageStr=string.Empty;
			if(aimage.Length>0)
			{
				string[] imageArray=aimage.Split(new char[]{'|'});
				int tmp=UnityEngine.Random.Range(0,imageArray.Length);
				imageStr=imageArray[tmp];
			}
			string sampleStr=string.Empty;
			if(asamplecn.Length>0)
			{
				string[] sampleArray=asamplecn.Split(new string[]{"=$="}, StringSplitOptions.None);
				if(sampleArray.Length>0)
				{
					sampleStr=sampleArray[0];
				}
			}
			if(sampleStr.Length>0)
			{
				sampleStr=processFilterMean(sampleStr);
			}
			int theIndex = a.ZWORDID;
			string theFavorite = EkPrefix.currentSqliteName + "=$=" + theIndex + "=$=" + aword;
			string aRemove=aword+"=="+amp3Str;
			string arightAnswerRemove1=aword + "##" + amp3Str + "##" + aRemove + "##" + 1;
			string arightAnswerRemove2=amp3Str + "##" + amp3Str + "##" + aRemove + "##" + 2;
			processAlphabetPosition(arightAnswerRemove1,i,rowCount);
			processAlphabetPosition(arightAnswerRemove2,i,rowCount);
		}
		if (EkPrefix.removeWordDictionary.Count > 0) {
			List<int> keys=new List<int>(EkPrefix.removeWordDictionary.Keys);
			keys.Sort(SortByInt);
			for(int i=0;i<keys.Count;i++)
			{
				EkPrefix.compareDictionary.Add(i,keys[i]);
			}
		}
	}
	/// <summary>
	/// Puts a tile into a random slot in [index-3, index+3], clamped to the list. Random.Range
	/// excludes high, so the top slot is used only when low equals high. A slot holding 4 tiles is
	/// full and another slot is drawn recursively. Example: index 0 in 10 items gives slot 0, 1 or
	/// 2.
	/// </summary>
	public int processAlphabetPosition(string wordStr,int index,int rowCount)
	{
		int low=(index-rowCount)<0?0:index-rowCount;
		int high=(index+rowCount)>currentList.Count-1?currentList.Count-1:index+rowCount;
		int real = UnityEngine.Random.Range (low, high);
		Debug.Log ("rowCount:" + rowCount + "low:" + low + "high:"+high + "random:"+real);
		bool isOK = true;
		List<string> s = null;
		if(EkPrefix.removeWordDictionary.ContainsKey(real))
		{
			// The list from the dictionary is the stored reference, so adding to it updates the
			// slot; only new slots need inserting.
			EkPrefix.removeWordDictionary.TryGetValue(real, out s);
			if(s.Count>=4)
			{
				isOK=false;
			}
		}
		if (isOK) {
			if(s==null)
			{
				s=new List<string>();
			}
			s.Add (wordStr);
		} else {
			return processAlphabetPosition(wordStr,index,rowCount);
		}

		if(!EkPrefix.removeWordDictionary.ContainsKey(real))
		{
			EkPrefix.removeWordDictionary.Add(real,s);
		}
		return 1;
	}

	/// <summary>
	/// Word elimination (101). Two shuffled copies of the lesson give two tiles per item, the word
	/// and its meaning, sharing the key "word==meaning" and carrying audio and favorite. They are
	/// scattered by processWordPosition and the sorted slot keys are written to compareDictionary.
	/// </summary>
	public void processGuessRemove()
	{
		int rowCount=3;
		createRandomList (2, true);
		pertime = 0.5f / currentList.Count;
		for (int i = 0; i < currentList.Count; i++) {
			processbar.fillAmount += pertime;
			WordData.ZTOEFWORD a = currentList[i];
			string aword = EkWordManager.getWord (a);
			string ameaning = EkWordManager.getMeaning (a);
			string amp3 = EkWordManager.getMP3 (a);
			string toseperate=EkWordManager.getMeaningSeperate(a);
			int theIndex = a.ZWORDID;
			string theFavorite = EkPrefix.currentSqliteName + "=$=" + theIndex + "=$=" + aword;
			string tomeaning=getNewMeaningAndSeperate(ameaning,string.Empty);
			string[] meaningArray=tomeaning.Split(new char[]{'*'});
			string a1=meaningArray[0];
			string a2=aword;
			int anum = a.ZCORRECTNUMBER;
			if (anum == 10) {
				if (a1.Contains ("[") || a1.Length > 15) {
					a1 = processMeaningString (a1);
				}
			}
			string prompt = EkWordManager.getPrompt (a);
			string compact = EkWordManager.getCompact (a);
			bool isPoint = a2.Contains ("|");
			if (isPoint) {
				a2=a2.Replace(compact,prompt);
			}
			string aRemove=a2+"=="+a1;
			string arightAnswerRemove=a2 + "##" + amp3 + "##" + aRemove + "##" + theFavorite;
			string arightAnswerRemove2=a1 + "##" + amp3 + "##" + aRemove + "##" + theFavorite;
			Debug.Log ("remove :" + i + "->" + aRemove);
			processWordPosition(arightAnswerRemove,i,rowCount,1);
			Debug.Log ("remove2 :" + i + "->" + aRemove);
			processWordPosition(arightAnswerRemove2,i,rowCount,1);
			Debug.Log ("remove3 :" + i + "->" + aRemove);
		}
		Debug.Log ("remove4 :");
		if (EkPrefix.removeWordDictionary.Count > 0) {
			List<int> keys=new List<int>(EkPrefix.removeWordDictionary.Keys);
			keys.Sort(SortByInt);
			for(int i=0;i<keys.Count;i++)
			{
				EkPrefix.compareDictionary.Add(i,keys[i]);
			}
		}
		Debug.Log ("remove5 :");
	}
	/// <summary>
	/// Ascending int comparison used to sort the slot keys.
	/// </summary>
	public int SortByInt(int p1, int p2)
	{
		return p1.CompareTo(p2);
	}
	/// <summary>
	/// Puts a tile in a random slot in [index-3, index+3], inclusive. A slot is full once the
	/// first-field lengths of its tiles add up to more than 16. The new tile's length is not
	/// counted, so a slot at 11 still accepts one. A full slot retries with sum+1.
	/// </summary>
	public int processWordPosition(string wordStr,int index,int rowCount,int sum)
	{
		int low=(index-rowCount)<0?0:index-rowCount;
		int high=(index+rowCount)>(currentList.Count-1)?currentList.Count-1:index+rowCount;
		// After 8 failed tries the range grows by one slot each way, and after 50 by two more
		// below and three more above. These bounds are not clamped, so slot keys can fall below 0
		// or past the end, and the later sort still orders them.
		if (sum >= 8) {
			low=low-1;
			high=high+1;
		}
		if (sum >= 50) {
			low=low-2;
			high=high+3;
		}
		int real = UnityEngine.Random.Range (low, high+1);
		Debug.Log ("rowCount:" + rowCount + "low:" + low + "high:"+high + "random:"+real);
		int count = 0;
		bool isOK = true;
		List<string> s = null;
		if(EkPrefix.removeWordDictionary.ContainsKey(real))
		{
			EkPrefix.removeWordDictionary.TryGetValue(real, out s);
			if(s.Count>0)
			{
				for(int i=0;i<s.Count;i++)
				{
					string ab=s[i];
					string[] bb=ab.Split(new string[]{"##"}, StringSplitOptions.None);
					string aa=bb[0];
					count+=aa.Length;
					if(count>16)
					{
						isOK=false;
						break;
					}
				}
			}
		}
		if (isOK) {
			if(s==null)
			{
				s=new List<string>();
			}
			s.Add (wordStr);
		} else {
			return processWordPosition(wordStr,index,rowCount,sum+1);
		}

		if(!EkPrefix.removeWordDictionary.ContainsKey(real))
		{
			EkPrefix.removeWordDictionary.Add(real,s);
		}
		return 1;
	}

	/// <summary>
	/// Turns the stored markers back into text: "&lt;+" to "[", "+&gt;" to "]" and ".,|" to
	/// ".&amp;".
	/// </summary>
	public string processFilterMean(string oldStr)
	{
		string ret = oldStr;
		ret = ret.Replace ("<+", "[");
		ret = ret.Replace ("+>", "]");
		ret = ret.Replace (".,|", ".&");
		return ret;
	}

	/// <summary>
	/// Appends count copies of the lesson to currentList; with isRandom, each copy is shuffled on
	/// its own. count must be at least 1.
	/// </summary>
	public int createRandomList(int count, bool isRandom)
	{
		List<WordData.ZTOEFWORD> thelist = null;
		if (isRandom) {
			thelist = randomArray (EkPrefix.currentLessonOrLevelArray);
		} else {
			thelist = EkPrefix.currentLessonOrLevelArray;
		}
		for (int i = 0; i < thelist.Count; i++) {
			currentList.Add (thelist [i]);
		}
		count--;
		if (count == 0) {
			return 0;
		} else {
			return createRandomList (count, isRandom);
		}
	}

	/// <summary>
	/// Spawns the balloon prefab on the UI canvas after setting EkPrefix.isBalloon, which the
	/// balloon code reads.
	/// </summary>
	public void showBalloon(bool isOK = false)
	{
		EkPrefix.isBalloon = isOK;
		GameObject tmp = Instantiate (balloon);
		tmp.transform.SetParent(parentCanvas.transform, false);
	}
	/// <summary>
	/// From the lesson menu (WORD_PAGE) the lesson title is the third "_" part of the lesson name at
	/// parentLevel, so the name needs at least two "_"; other pages show the category only.
	/// </summary>
	public void resetTitle()
	{
		Text titleText = title1.GetComponent<Text> ();
		string category = PlayerPrefs.GetString ("lessoncategory");
		string subcategory = PlayerPrefs.GetString ("lessonsubcategory");
		string enCategory = EkPrefix.getBookCategory (category);
		if (subcategory.Length > 0) {
			enCategory = enCategory+" - "+subcategory;
		}
		titleText.text = enCategory;
		if (EkPrefix.currentMenuPage != EkPrefix.WORD_PAGE) {
			return;
		}
		int lessonIndex = EkPrefix.parentLevel;
		string[] lessons = EkBookTitleView.getLessons (EkPrefix.currentSqliteName);
		string lastStr = lessons [lessonIndex];//sentence_toefl_029_词组句型转换02_以直解式整合法掌握词组分类转换03
		string lessonTitle = lastStr.Split (new char[] { '_' }) [2];
		titleText.text = enCategory + "\n（" + lessonTitle+"）";
	}

	public void resetPad()
	{
	}

	//browser

	public void setBrowserList()
	{
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			List<WordData.ZTOEFWORD> shownWords = new List<WordData.ZTOEFWORD> ();
			Dictionary<WordData.ZTOEFWORD,int> wrongCountByWord = new Dictionary<WordData.ZTOEFWORD, int> ();
			for (int i = 0; i < EkPrefix.currentLessonOrLevelArray.Count; i++) {
				WordData.ZTOEFWORD a = EkPrefix.currentLessonOrLevelArray [i];
				string aword = EkWordManager.getWord (a);
				bool isNiandong = false;
				int wrongCount = 0;
				if (playerWordDic != null && playerWordDic.ContainsKey (aword)) {
					object entry;
					playerWordDic.TryGetValue (aword, out entry);
					string entryStr = entry.ToString ();
					string[] entryFields = entryStr.Split (new char[]{ '|' });
					// The stored value must have at least three '|' fields with numbers in the
					// second and third, or parsing throws.
					wrongCount = int.Parse (entryFields[1]);
					int state=int.Parse(entryFields[2]);
					if (state == 1) {
						isNiandong = true;
					}
				}
				if (!isNiandong) {
					wrongCountByWord.Add (a, wrongCount);
					shownWords.Add (a);
				}
			}
			List<KeyValuePair<WordData.ZTOEFWORD,int>> byWrongCount =wrongCountByWord.ToList() ;
			byWrongCount.Sort ((x, y) =>
				{
					return y.Value.CompareTo(x.Value);
				});
			browserList = byWrongCount.Select(kvp => kvp.Key).ToList();
			// The alphabet page keeps lesson order without the wrong-count sort.
			if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
				browserList=shownWords;
			}
			Debug.Log("aaa");
		}
	}

	/// <summary>
	/// Writes playerWordDic back to "playerwordinfo"; called before every scene change so browser
	/// and hide actions are kept.
	/// </summary>
	public void savePlayerData()
	{
		string playerWordStr = MiniJSON.Json.Serialize (playerWordDic);
		PlayerPrefs.SetString ("playerwordinfo", playerWordStr);
	}

	/// <summary>
	/// Returns a shuffled copy; each position is swapped with a random position in the list. The
	/// caller's list is not changed.
	/// </summary>
	public List<WordData.ZTOEFWORD> randomArray(List<WordData.ZTOEFWORD> theArray)
	{
		List<WordData.ZTOEFWORD> a = new List<WordData.ZTOEFWORD> (theArray);
		for (int i = 0; i < a.Count; i++) {
			WordData.ZTOEFWORD temp = a [i];
			int randomIndex = UnityEngine.Random.Range (0, a.Count);
			a [i] = a [randomIndex];
			a [randomIndex] = temp;
		}
		return a;
	}
	/// <summary>
	/// Shuffles the given list in place with the same swaps as randomArray and returns that list.
	/// </summary>
	public List<String> randomList(List<string> theList)
	{
		for (int i = 0; i < theList.Count; i++) {
			String temp = theList [i];
			int randomIndex = UnityEngine.Random.Range (0, theList.Count);
			theList [i] = theList [randomIndex];
			theList [randomIndex] = temp;
		}
		return theList;
	}

	/// <summary>
	/// Saves the player record, then goes back by EkPrefix.startBackIndex: 1 lesson menu, 2 level
	/// menu, 3 alphabet scene, 4 stays here, anything else the home scene.
	/// </summary>
	public void backButton()
	{
		EkSoundController.Sound.Click();
		savePlayerData ();
		if (EkPrefix.startBackIndex == 1) {
			SceneManager.LoadScene ("MenuLessonScene");
		} else if (EkPrefix.startBackIndex == 2) {
			SceneManager.LoadScene ("MenuLevelScene");
		} else if (EkPrefix.startBackIndex == 3) {
			SceneManager.LoadScene ("AlphabetScene");
		} else if (EkPrefix.startBackIndex == 4) {

		} else {
			SceneManager.LoadScene ("HomeScene");
		}
	}

	/// <summary>
	/// Toggles music: "appmusic" 1 means on and 2 off. It switches the player and the icon and
	/// saves the new value. The key must hold a number.
	/// </summary>
	public void musicButton()
	{
		EkSoundController.Sound.Click();
		string sbbb = PlayerPrefs.GetString ("appmusic");
		int vv = int.Parse (sbbb);
		string soundOnOff = "generalimage/menusoundon@2x";
		if (vv == 1) {
			soundOnOff = "generalimage/menusoundoff@2x";
			EkMusicController.Music.MusicOFF ();
			vv = 2;
		} else {
			EkMusicController.Music.MusicON ();
			vv = 1;
		}
		Image bg = bgmusic.GetComponent<Image>();
		Sprite bgs = Resources.Load(soundOnOff,typeof(Sprite)) as Sprite;
		bg.sprite=bgs;
		PlayerPrefs.SetString ("appmusic", vv.ToString ());
	}
	/// <summary>
	/// Shows the off icon only for a stored 2; other numbers show the on icon.
	/// </summary>
	public void resetMusic()
	{
		string sbbb = PlayerPrefs.GetString ("appmusic");
		int vv = int.Parse (sbbb);
		string soundOnOff = "generalimage/menusoundon@2x";
		if (vv == 2) {
			soundOnOff = "generalimage/menusoundoff@2x";
		}
		Image bg = bgmusic.GetComponent<Image>();
		Sprite bgs = Resources.Load(soundOnOff,typeof(Sprite)) as Sprite;
		bg.sprite=bgs;
	}

	//star
	public void getStar()
	{
		string scc=EkPrefix.currentLevel;
		string ccc = PlayerPrefs.GetString ("highstar");
		int cc = 0;
		if (ccc.Contains (scc)) {
			string[] ddd=ccc.Split(new char[]{','});
			foreach (string uu in ddd) {
				if (uu.Contains (scc+"_")) {
					string ee = uu.Split (new char[]{ '_' }) [1];
					cc = int.Parse (ee);
					break;
				}
			}
		}
		List<GameObject> starArray = new List<GameObject> ();
		foreach (Transform child in levelstarbox.transform) {
			GameObject imageObject = child.gameObject;
			if (imageObject.name.Contains ("star_")) {
				starArray.Add (imageObject);
			}
		}
		if (starArray.Count > 0) {
			for (int i = 0; i < starArray.Count; i++) {
				GameObject imageObject = starArray [i];
				string imageUrl = "startimage/star_no" + "@2x";
				if (cc > 0) {
					imageUrl = "startimage/star_ok" + "@2x";
				}
				Image image = imageObject.GetComponent<Image> ();
				Sprite sprite = Resources.Load (imageUrl, typeof(Sprite)) as Sprite;
				image.sprite = sprite;
				cc--;
			}
		}
	}

	/// <summary>
	/// Shows "label : value" above the play button: the lesson title on the lesson page, a fixed
	/// name for the word book, or the mode name found from the offset of currentMode against 101,
	/// 201 or 301.
	/// </summary>
	public void getCurrentTitleOrMode(bool isFirst)
	{
		string firstStr="当前模式 : ";
		string lastStr=string.Empty;
		if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE) {
			firstStr = "当前课程 : ";
			int ss = EkPrefix.parentLevel;
			string[] ss1 = EkBookTitleView.getLessons (EkPrefix.currentSqliteName);
			string lastStr1 = ss1 [ss];
			lastStr = lastStr1.Split (new char[] { '_' }) [2];
		} else if (EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE) {
			firstStr = "当前课程 : ";
			lastStr = "生词本";
		} else if (EkPrefix.currentMenuPage == EkPrefix.PAGE101) {
			int i = EkPrefix.currentMode - EkPrefix.CURRENT_MODE_101;
			lastStr = getWordMode(i);
		} else if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			int i = EkPrefix.currentMode - EkPrefix.CURRENT_MODE_201;
			lastStr = getSentenceMode (i);
		} else if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			int i = EkPrefix.currentMode - EkPrefix.CURRENT_MODE_301;
			lastStr = getAlphabetMode (i);
		}
		RectTransform titleRect1=startCurrentTitle_1.GetComponent<RectTransform>();
		RectTransform titleRect2=startCurrentTitle_2.GetComponent<RectTransform>();
		// Anchors are centred before refreshCurrentTitle measures and places the two texts.
		titleRect1.anchorMin = new Vector2(0.5f, 0.5f);
		titleRect1.anchorMax = new Vector2(0.5f, 0.5f);
		titleRect2.anchorMin = new Vector2(0.5f, 0.5f);
		titleRect2.anchorMax = new Vector2(0.5f, 0.5f);
		refreshCurrentTitle (firstStr, lastStr);
	}

	/// <summary>
	/// Places the label and value side by side, centred in the box, with both widths scaled by 0.9.
	/// Example: box 400, widths 100 and 200 give a margin of (400-90-180)/2 = 65, the first centre
	/// at 110 and the second at 110+45+90 = 245.
	/// </summary>
	public void refreshCurrentTitle(string prevStr,string lastStr)
	{
		RectTransform boxRect=currentTitleBox.GetComponent<RectTransform>();
		float boxWidth=boxRect.rect.width;
		RectTransform firstRect=startCurrentTitle_1.GetComponent<RectTransform>();
		Text text1=startCurrentTitle_1.GetComponent<Text>();
		text1.text=prevStr;
		RectTransform secondRect=startCurrentTitle_2.GetComponent<RectTransform>();
		Text text2=startCurrentTitle_2.GetComponent<Text>();
		text2.text=lastStr;
		float firstWidth=text1.preferredWidth;
		float secondWidth=text2.preferredWidth;
		float x = 0;
		float margin = (boxWidth - firstWidth * 0.9f - secondWidth * 0.9f) / 2;
		if (margin < 0) {
			margin = 0;
		}
		x = margin + firstWidth / 2 * 0.9f;
		firstRect.localPosition=new Vector3(x,0,0);
		x=x + firstWidth / 2 * 0.9f + secondWidth / 2 * 0.9f;
		secondRect.localPosition=new Vector3(x,0,0);
		
		firstRect.anchorMin = new Vector2(0.0f, 0.5f);
		firstRect.anchorMax = new Vector2(0.0f, 0.5f);
		
		secondRect.anchorMin = new Vector2(0.0f, 0.5f);
		secondRect.anchorMax = new Vector2(0.0f, 0.5f);
	}

	/// <summary>
	/// Word mode names by offset from 101; offsets 0..15 are known and others get the first name.
	/// </summary>
	public string getWordMode(int index)
	{
		string prompt="单词消消乐";
		switch (index) {
		case 0:
			prompt="单词消消乐";
			break;
		case 1:
			prompt="单词连连看";
			break;
		case 2:
			prompt="看单词猜图";
			break;
		case 3:
			prompt="看图猜单词";
			break;
		case 4:
			prompt="看词猜词义";
			break;
		case 5:
			prompt="看词义猜词";
			break;
		case 6:
			prompt="听词猜单词";
			break;
		case 7:
			prompt="看单词猜音";
			break;
		case 8:
			prompt="听词猜词义";
			break;
		case 9:
			prompt="看词义猜音";
			break;
		case 10:
			prompt="看图拼单词";
			break;
		case 11:
			prompt="看词义拼词";
			break;
		case 12:
			prompt="听词拼单词";
			break;
		case 13:
			prompt="看句子拼词";
			break;
		case 14:
			prompt="看句子猜词";
			break;
		case 15:
			prompt="终极猜单词";
			break;
		default:
			prompt="单词消消乐";
			break;
		}
		return prompt;
	}
	/// <summary>
	/// Sentence mode names by offset from 201, 0..7.
	/// </summary>
	public string getSentenceMode(int index)
	{
		string prompt="看意思拼句";
		switch (index) {
		case 0:
			prompt="看意思拼句";
			break;
		case 1:
			prompt="看句拼意思";
			break;
		case 2:
			prompt="听句子拼句";
			break;
		case 3:
			prompt="听句拼意思";
			break;
		case 4:
			prompt="看句子猜词";
			break;
		case 5:
			prompt="看句子猜音";
			break;
		case 6:
			prompt="看意思猜音";
			break;
		case 7:
			prompt="终极拼句子";
			break;
		default:
			prompt="看意思拼句";
			break;
		}
		return prompt;
	}

	/// <summary>
	/// Alphabet mode names by offset from 301, 0..7.
	/// </summary>
	public string getAlphabetMode(int index)
	{
		string prompt="发音消消乐";
		switch (index) {
		case 0:
			prompt="发音消消乐";
			break;
		case 1:
			prompt="发音连连看";
			break;
		case 2:
			prompt="看图猜发音";
			break;
		case 3:
			prompt="看图猜音标";
			break;
		case 4:
			prompt="听发音猜图";
			break;
		case 5:
			prompt="看字猜发音";
			break;
		case 6:
			prompt="听发音猜字";
			break;
		case 7:
			prompt="终极猜发音";
			break;
		default:
			prompt="发音消消乐";
			break;
		}
		return prompt;
	}

	//score
	public void getHighScore()
	{
		string scc=EkPrefix.currentLevel;
		string ccc = PlayerPrefs.GetString ("highscore");
		int cc = 0;
		bool isComplete = false;
		if (ccc.Contains (scc)) {
			string[] ddd=ccc.Split(new char[]{','});
			foreach (string uu in ddd) {
				if (uu.Contains (scc+"_")) {
					string ee = uu.Split (new char[]{ '_' }) [1];
					cc = int.Parse (ee);
					isComplete=true;
					break;
				}
			}
		}
		string imageUrl = "generalimage/start_score_first@2x";
		GameObject labelObject = Instantiate (highscorefirst);
		RectTransform conRect=labelObject.GetComponent<RectTransform>();
		labelObject.transform.SetParent(highscorebox.transform, false);
		Image image = labelObject.GetComponent<Image> ();
		Sprite sprite = Resources.Load (imageUrl, typeof(Sprite)) as Sprite;
		image.sprite = sprite;
		image.SetNativeSize();
		if (!isComplete) {
			cc=0;
		}
		string nname = cc.ToString ();
		char[] cs = nname.ToCharArray ();
		if (cs.Length > 0) {
			int sw=cs.Length;
			float xx=0;
			for(int index=0;index<sw;index++)
			{
				string aa=cs[index].ToString();
				int a=int.Parse(aa);
				string s=getScoreImage(a);
				if(index==0&&!isComplete)
				{
					s=getScoreImage(10);
				}
				GameObject digitObject = Instantiate (highscoreItem);
				RectTransform conRect1=digitObject.GetComponent<RectTransform>();
				digitObject.transform.SetParent(highscorebox.transform, false);
				Image image1 = digitObject.GetComponent<Image> ();
				Sprite sprite1 = Resources.Load (s, typeof(Sprite)) as Sprite;
				image1.sprite = sprite1;
				if(!isComplete)
				{
					image1.SetNativeSize();
				}else{
					// Digits of a real score are tilted by -10 degrees; the no-score image keeps
					// its native size instead.
					conRect1.Rotate(new Vector3(0,0,-10));
				}
				if(index==0)
				{
					// Starts far enough left that the label plus the digits, each counted 6 units
					// narrower, are centred. Example: 3 digits 40 wide and a label 100 wide start
					// at -101 and end at +101.
					xx -= sw * (conRect1.rect.width-6) / 2 + conRect.rect.width / 2;
					xx += conRect.rect.width / 2;
					conRect.localPosition=new Vector3 (xx, 0, 0);
					xx += conRect.rect.width / 2;
				}
				xx += conRect1.rect.width / 2-3;
				conRect1.localPosition=new Vector3 (xx, -3, 0);
				xx += conRect1.rect.width / 2-3;
			}
		}
	}

	/// <summary>
	/// Digit sprite for 0..9; 10 is the no-score image; other values get the 0 sprite.
	/// </summary>
	public string getScoreImage(int index)
	{
		string imagePath = "start_score/start_score_0@2x";
		switch (index) {
		case 0:
			imagePath="start_score/start_score_0@2x";
			break;
		case 1:
			imagePath="start_score/start_score_1@2x";
			break;
		case 2:
			imagePath="start_score/start_score_2@2x";
			break;
		case 3:
			imagePath="start_score/start_score_3@2x";
			break;
		case 4:
			imagePath="start_score/start_score_4@2x";
			break;
		case 5:
			imagePath="start_score/start_score_5@2x";
			break;
		case 6:
			imagePath="start_score/start_score_6@2x";
			break;
		case 7:
			imagePath="start_score/start_score_7@2x";
			break;
		case 8:
			imagePath="start_score/start_score_8@2x";
			break;
		case 9:
			imagePath="start_score/start_score_9@2x";
			break;
		case 10:
			imagePath="generalimage/start_score_no@2x";
			break;
		}
		return imagePath;
	}

	public void getLevel()
	{
		Text champTitle=levelTitle.GetComponent<Text>();
		champTitle.text = EkPrefix.currentLearnCategory;
	}
	/// <summary>
	/// Title-level image for 0..9; other values get image 0.
	/// </summary>
	public string getStartTitleLevelImage(int index)
	{
		string imgeurl =  "start_titlelevel2/start_titlelevel_0@2x";
		switch (index) {
		case 0:
			imgeurl =  "start_titlelevel2/start_titlelevel_0@2x";
			break;
		case 1:
			imgeurl =  "start_titlelevel2/start_titlelevel_1@2x";
			break;
		case 2:
			imgeurl =  "start_titlelevel2/start_titlelevel_2@2x";
			break;
		case 3:
			imgeurl =  "start_titlelevel2/start_titlelevel_3@2x";
			break;
		case 4:
			imgeurl =  "start_titlelevel2/start_titlelevel_4@2x";
			break;
		case 5:
			imgeurl =  "start_titlelevel2/start_titlelevel_5@2x";
			break;
		case 6:
			imgeurl =  "start_titlelevel2/start_titlelevel_6@2x";
			break;
		case 7:
			imgeurl =  "start_titlelevel2/start_titlelevel_7@2x";
			break;
		case 8:
			imgeurl =  "start_titlelevel2/start_titlelevel_8@2x";
			break;
		case 9:
			imgeurl =  "start_titlelevel2/start_titlelevel_9@2x";
			break;
		}
		return imgeurl;
	}

	//orientation
	public void initCurrentMode()
	{
		string modeStr="-1";
		modeStr=PlayerPrefs.GetString("gamewordmodel");
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE101) {
			modeStr = PlayerPrefs.GetString ("gamewordmodel");
		}
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			modeStr = PlayerPrefs.GetString ("gamesentencemodel");
		}
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			modeStr = PlayerPrefs.GetString ("gamealphabetmodel");
		}
		EkPrefix.currentMode=int.Parse(modeStr);
	}
	/// <summary>
	/// On the lesson and word-book pages the mode button shows the gold purchase image.
	/// </summary>
	public void changeModeOrPurchase()
	{
		if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE || EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE) {
			Image a = modeOrPurchase.GetComponentInChildren<Image> ();
			string imageurl = "generalimage/goldpurchase@2x";
			Sprite sprite = Resources.Load (imageurl, typeof(Sprite)) as Sprite;
			a.sprite = sprite;
		}
	}
	/// <summary>
	/// Closes the mode box for the current page with its "Popout" animation and removes the fade;
	/// waitForLearnFinish hides the boxes after the animation.
	/// </summary>
	public void allmodeCloseButton()
	{
		EkSoundController.Sound.Click();
		fade.SetActive (false);
		fade.GetComponent<CanvasGroup>().blocksRaycasts=false;
		Animation growAnim=null;
		if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE || EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE) {
			growAnim = wordmodebox.GetComponent<Animation> ();
			growAnim.clip = wordmodebox.GetComponent<Animation> ().GetClip ("Popout");
			growAnim.enabled = true;
			growAnim.Play ();
		}
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE101) {
			growAnim = wordmodebox.GetComponent<Animation> ();
			growAnim.clip = wordmodebox.GetComponent<Animation> ().GetClip ("Popout");
			growAnim.enabled = true;
			growAnim.Play ();
		}
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			growAnim = sentencemodebox.GetComponent<Animation> ();
			growAnim.clip = sentencemodebox.GetComponent<Animation> ().GetClip ("Popout");
			growAnim.enabled = true;
			growAnim.Play ();
		}
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			growAnim = alphabetmodebox.GetComponent<Animation> ();
			growAnim.clip = alphabetmodebox.GetComponent<Animation> ().GetClip ("Popout");
			growAnim.enabled = true;
			growAnim.Play ();
		}
		if (growAnim != null) {
			StartCoroutine (waitForLearnFinish (growAnim));
		}
	}
	/// <summary>
	/// Waits for the close animation to end before hiding all three boxes, so it can be seen. Then
	/// it opens the store if a purchase failed.
	/// </summary>
	IEnumerator waitForLearnFinish(Animation anim)
	{
		while (anim.isPlaying) {
			yield return null;
		}
		wordmodebox.SetActive (false);
		sentencemodebox.SetActive (false);
		alphabetmodebox.SetActive (false);
		if (isPopStore) {
			showStore ();
			isPopStore = false;
		}
	}
	/// <summary>
	/// Shows a gold pop-up whose sprite matches the amount; 3 and 6 have plus and minus images, and
	/// unknown amounts keep the +1 image. The pop-up is removed after 2.5 s.
	/// </summary>
	public void popDiamondAnimation(bool plus,int coin)
	{
		GameObject pop = Instantiate (popDiamond);
		Image image=pop.GetComponent<Image>();
		string imagestr="diamonds/pop_p1@2x";
		switch(coin)
		{
		case 1:
			imagestr="diamonds/pop_p1@2x";
			break;
		case 2:
			imagestr="diamonds/pop_p2@2x";
			break;
		case 3:
			if(plus)
			{
				imagestr="diamonds/pop_p3@2x";
			}else{
				imagestr="diamonds/pop_m3@2x";
			}
			break;
		case 4:
			imagestr="diamonds/pop_p4@2x";
			break;
		case 5:
			imagestr="diamonds/pop_p5@2x";
			break;
		case 6:
			if(plus)
			{
				imagestr="diamonds/pop_p6@2x";
			}else{
				imagestr="diamonds/pop_m6@2x";
			}
			break;
		case 9:
			imagestr="diamonds/pop_p9@2x";
			break;
		case 30:
			imagestr="diamonds/pop_p30@2x";
			break;
		case 10:
			imagestr="diamonds/pop_m10@2x";
			break;
		case 20:
			imagestr="diamonds/pop_m20@2x";
			break;
		case 33:
			imagestr="diamonds/pop_m33@2x";
			break;
		case 35:
			imagestr="diamonds/pop_m35@2x";
			break;
		case 50:
			imagestr="diamonds/pop_m50@2x";
			break;
		case 300:
			imagestr="diamonds/pop_m300@2x";
			break;
		default:
			break;
		}
		Sprite sprite=Resources.Load(imagestr,typeof(Sprite)) as Sprite;
		image.sprite=sprite;
		pop.transform.SetParent(parentCanvas.transform, false);
		Animation anim=pop.GetComponent<Animation>();
		anim.enabled=true;
		anim.Play ();
		Destroy (pop,2.5f);
	}
	/// <summary>
	/// Plays the pop-up, then adds or subtracts gold in "purchasegold" and refreshes the label. The
	/// stored value must be a number.
	/// </summary>
	public void saveGold(bool isPlus,int gold)
	{
		popDiamondAnimation (isPlus, gold);
		string purchaseGold = PlayerPrefs.GetString ("purchasegold");
		int sum = int.Parse (purchaseGold);
		if (isPlus) {
			sum = sum + gold;
		} else {
			sum = sum - gold;
		}
		PlayerPrefs.SetString ("purchasegold",sum.ToString());
		refreshGold ();
	}
	public void refreshGold()
	{
		string purchaseGold = PlayerPrefs.GetString ("purchasegold");
		Text ft = goldText.GetComponent<Text>();
		ft.text=purchaseGold;
	}

	/// <summary>
	/// Handles a click on mode index. Returns true only when it switches to a different mode
	/// already owned. Owned modes are "buymodel" plus "buymodel2", tested by substring. An unowned
	/// mode is bought for 20 gold, which marks it owned but returns false, so a second click
	/// selects it. With less than 20 gold the store opens after the box closes.
	/// </summary>
	public bool processSelectMode(int index)
	{
		bool isSelected = false;
		string str = PlayerPrefs.GetString ("buymodel");
        str += "," + PlayerPrefs.GetString("buymodel2");
        string purchaseGold = PlayerPrefs.GetString ("purchasegold");
		int gold = int.Parse (purchaseGold);
		GameObject con1 = wordmodebox;
		int initCount = 100;
		// The mode id is the page base plus the index and the sprite number is the index minus 1.
		// Example: word index 3 gives "103" and "model_word_select_2@2x".
		string currentMode = (initCount + index).ToString ();
		string modeStr = "gamewordmodel";
		string modeString = PlayerPrefs.GetString (modeStr);
		int modeIndex = int.Parse (modeString) - initCount;
		string seledhuizhi = "selectmode/model_word_unselect_";
		string seledzulu = "selectmode/model_word_select_";
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			initCount=200;
			modeStr="gamesentencemodel";
			con1 = sentencemodebox;
			currentMode = (initCount + index).ToString ();
			modeString = PlayerPrefs.GetString (modeStr);
			modeIndex = int.Parse (modeString) - initCount;
			seledhuizhi = "selectmode/model_sentence_unselect_";
			seledzulu = "selectmode/model_sentence_select_";
		}
		if(EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
		{
			initCount=300;
			modeStr = "gamealphabetmodel";
			con1 = alphabetmodebox;
			currentMode = (initCount + index).ToString ();
			modeString = PlayerPrefs.GetString (modeStr);
			modeIndex = int.Parse (modeString) - initCount;
			seledhuizhi = "selectmode/model_alphabet_unselect_";
			seledzulu = "selectmode/model_alphabet_select_";
		}
		// Clicking the current mode does nothing.
		if (modeString.CompareTo (currentMode) == 0) {
			return false;
		} else {
			bool isCurrent = str.Contains (currentMode);
			if (isCurrent) {
				string con = "selectmode_" + index;
				string con2 = "selectmode_" + modeIndex;
				foreach (Transform child in con1.transform) {
					GameObject imageObject = child.gameObject;
					if (imageObject.name.CompareTo (con) == 0) {
						string img = seledzulu + (index - 1) + "@2x";
						Image ff = imageObject.GetComponent<Image> ();
						Sprite sprite = Resources.Load (img, typeof(Sprite)) as Sprite;
						ff.sprite = sprite;
					}
					if (imageObject.name.CompareTo (con2) == 0) {
						string img = seledhuizhi + (modeIndex - 1) + "@2x";
						Image ff = imageObject.GetComponent<Image> ();
						Sprite sprite = Resources.Load (img, typeof(Sprite)) as Sprite;
						ff.sprite = sprite;
					}
				}
				PlayerPrefs.SetString (modeStr, currentMode);
				isSelected = true;
			} else {
				if (gold >= 20) {
					string s = PlayerPrefs.GetString ("buymodel");
					s = s + "," + currentMode;
					PlayerPrefs.SetString ("buymodel", s);
					string con = "selectmode_" + index;
					foreach (Transform child in con1.transform) {
						GameObject imageObject = child.gameObject;
						if (imageObject.name.CompareTo (con) == 0) {
							string img = seledhuizhi + (index - 1) + "@2x";
							Image ff = imageObject.GetComponent<Image> ();
							Sprite sprite = Resources.Load (img, typeof(Sprite)) as Sprite;
							ff.sprite = sprite;
						}
					}
					saveGold (false, 20);
				} else {
					isPopStore = true;
					allmodeCloseButton ();
				}
			}
		}
		return isSelected;
	}
	/// <summary>
	/// After a successful selection, the index sets currentMode: 1..16 map to 101..116 and anything
	/// else to 101.
	/// </summary>
	public void wordModeClick(int index)
	{
		EkSoundController.Sound.Click();
		if (!processSelectMode (index)) {
			return;
		}
		switch (index) {
		case 1:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_101;
			break;
		case 2:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_102;
			break;
		case 3:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_103;
			break;
		case 4:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_104;
			break;
		case 5:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_105;
			break;
		case 6:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_106;
			break;
		case 7:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_107;
			break;
		case 8:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_108;
			break;
		case 9:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_109;
			break;
		case 10:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_110;
			break;
		case 11:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_111;
			break;
		case 12:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_112;
			break;
		case 13:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_113;
			break;
		case 14:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_114;
			break;
		case 15:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_115;
			break;
		case 16:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_116;
			break;
		default:
            EkPrefix.currentMode = EkPrefix.CURRENT_MODE_101;
            break;
		}
	}
	/// <summary>
	/// After a successful selection, 1..8 map to 201..208; anything else gives 201.
	/// </summary>
	public void sentenceModeClick(int index)
	{
		EkSoundController.Sound.Click();
		if (!processSelectMode (index)) {
			return;
		}
		switch (index) {
		case 1:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_201;
			break;
		case 2:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_202;
			break;
		case 3:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_203;
			break;
		case 4:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_204;
			break;
		case 5:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_205;
			break;
		case 6:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_206;
			break;
		case 7:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_207;
			break;
		case 8:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_208;
			break;
		default:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_201;
			break;
		}
	}
	/// <summary>
	/// After a successful selection, 1..8 map to 301..308; anything else gives 301.
	/// </summary>
	public void alphabetModeClick(int index)
	{
		EkSoundController.Sound.Click();
		if (!processSelectMode (index)) {
			return;
		}
		switch (index) {
		case 1:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_301;
			break;
		case 2:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_302;
			break;
		case 3:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_303;
			break;
		case 4:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_304;
			break;
		case 5:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_305;
			break;
		case 6:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_306;
			break;
		case 7:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_307;
			break;
		case 8:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_308;
			break;
		default:
			EkPrefix.currentMode = EkPrefix.CURRENT_MODE_301;
			break;
		}
	}

	/// <summary>
	/// Starts loading the round. Offline, only the listed modes that need no downloads count as
	/// playable; for the others the no-network animation is shown, but processDataLoad starts in
	/// both cases.
	/// </summary>
	public void playButton()
	{
		EkSoundController.Sound.mainClick();
		bool isNetwork = true;
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE ||
				EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE ||EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
				isNetwork = false;
			}
			if (EkPrefix.currentMenuPage == EkPrefix.PAGE101) {
				isNetwork = false;
				if(EkPrefix.currentMode == EkPrefix.CURRENT_MODE_105 ||
					EkPrefix.currentMode == EkPrefix.CURRENT_MODE_106 ||
					EkPrefix.currentMode == EkPrefix.CURRENT_MODE_112 ||
					EkPrefix.currentMode == EkPrefix.CURRENT_MODE_114 ||
					EkPrefix.currentMode == EkPrefix.CURRENT_MODE_115)
				{
					isNetwork = true;
				}
			}
			if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
				isNetwork = false;
				if (EkPrefix.currentMode == EkPrefix.CURRENT_MODE_201 || EkPrefix.currentMode == EkPrefix.CURRENT_MODE_202 || EkPrefix.currentMode == EkPrefix.CURRENT_MODE_205) {
					isNetwork = true;
				}
			}
		}
		if (isNetwork) {
			
		} else {
			EkStoreController.storeController.popNetworkAnimation ();
		}
		StartCoroutine (processDataLoad ());
	}

	/// <summary>
	/// Shows the loading box, loads or reuses the data lists, builds the round and opens MainScene.
	/// The 0.3 s waits between steps let the progress bar redraw.
	/// </summary>
	IEnumerator processDataLoad()
	{
		loadbox.SetActive (true);
		processbar.fillAmount = 0.1f;
		yield return new WaitForSeconds (0.3f);
		if (currentList != null) {
			currentList = null;
		}
		currentList = new List<WordData.ZTOEFWORD> ();
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			// Alphabet data comes from a fixed database and is cached in EkPrefix.allAlphabetData,
			// so later visits skip the load.
			if (EkPrefix.allAlphabetData == null) {
				allData = EkSqliteController.sqliteController.InitSqliteAlphabet ("toefwords2.sqlite");
				EkPrefix.allAlphabetData = allData;
			} else {
				allData = EkPrefix.allAlphabetData;
			}
		} else {
			if (EkPrefix.allCurrentData == null) {
				allData = EkSqliteController.sqliteController.InitSqliteAllData (EkPrefix.currentSqliteName);
				EkPrefix.allCurrentData = allData;
			} else {
				allData = EkPrefix.allCurrentData;
			}
		}
		processbar.fillAmount = 0.2f;
		yield return new WaitForSeconds (0.3f);
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			processbar.fillAmount = 0.3f;
			yield return new WaitForSeconds (0.3f);
		} else{
			// The word pool and sentence pool are both loaded from the current database and cached
			// in separate EkPrefix fields.
			if (EkPrefix.allWordsData == null) {
				allWordData = EkSqliteController.sqliteController.InitSqliteAllData (EkPrefix.currentSqliteName);
				EkPrefix.allWordsData = allWordData;
			} else {
				allWordData = EkPrefix.allWordsData;
			}
			processbar.fillAmount = 0.3f;
			if (EkPrefix.allSentencesData == null) {
				allSentenceData = EkSqliteController.sqliteController.InitSqliteAllData (EkPrefix.currentSqliteName);
				EkPrefix.allSentencesData = allSentenceData;
			} else {
				allSentenceData = EkPrefix.allSentencesData;
			}
			processbar.fillAmount = 0.4f;
		}
		processbar.fillAmount = 0.5f;
		Debug.Log ("2");
		yield return new WaitForSeconds (0.3f);
		// With an empty lesson no questions are built, but MainScene still loads.
		if (EkPrefix.currentLessonOrLevelArray.Count > 0) {
			if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
				spawnAlphabet ();
			} else {
				spawnWord ();
			}
		}

		savePlayerData ();
		SceneManager.LoadScene ("MainScene");
	}

	//step1
	public void spawnAlphabet()
	{
		if (EkPrefix.currentMode == EkPrefix.CURRENT_MODE_301) {
			guessAlphabetRemove ();
		} else if (EkPrefix.currentMode == EkPrefix.CURRENT_MODE_308) {
			guessAlphabetComplex (false, -1);
		} else {
			guessAlphabetComplex (true, EkPrefix.currentMode);
		}
	}
	/// <summary>
	/// 101 is the elimination board, 116 and 208 mix random modes per item, and any other mode is
	/// used for every item after checkSimpleMode's fallbacks.
	/// </summary>
	public void spawnWord()
	{
		if (EkPrefix.currentMode == EkPrefix.CURRENT_MODE_101) {
			processGuessRemove ();
		} else if (EkPrefix.currentMode == EkPrefix.CURRENT_MODE_116 || EkPrefix.currentMode == EkPrefix.CURRENT_MODE_208) {
			guessComplex (false, -1);
		} else {			
			guessComplex (true, EkPrefix.currentMode);
		}
	}
	//order
	public void modeOrPurchaseButton () {
		EkSoundController.Sound.mainClick();
		fade.SetActive (true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts=true;
		resetModePop ();
		if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE || EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE) {
			Animation growAnim = wordmodebox.GetComponent<Animation> ();
			growAnim.clip = wordmodebox.GetComponent<Animation> ().GetClip ("Popup");
			growAnim.enabled = true;
			growAnim.Play ();
			wordmodebox.SetActive (true);
		}
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE101) {
			Animation growAnim = wordmodebox.GetComponent<Animation> ();
			growAnim.clip = wordmodebox.GetComponent<Animation> ().GetClip ("Popup");
			growAnim.enabled = true;
			growAnim.Play ();
			wordmodebox.SetActive (true);
		}
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			Animation growAnim = sentencemodebox.GetComponent<Animation> ();
			growAnim.clip = sentencemodebox.GetComponent<Animation> ().GetClip ("Popup");
			growAnim.enabled = true;
			growAnim.Play ();
			sentencemodebox.SetActive (true);
		}
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			Animation growAnim = alphabetmodebox.GetComponent<Animation> ();
			growAnim.clip = alphabetmodebox.GetComponent<Animation> ().GetClip ("Popup");
			growAnim.enabled = true;
			growAnim.Play ();
			alphabetmodebox.SetActive (true);
		}
	}
	/// <summary>
	/// Sets the mode icons: children named "selectmode_N" use the unselected image when mode base+N
	/// is owned, and the current mode's child gets the selected image. The name must have a number
	/// after the first '_'.
	/// </summary>
	public void resetModePop()
	{
		GameObject con1 = wordmodebox;
		string str = PlayerPrefs.GetString ("buymodel");
        str += "," + PlayerPrefs.GetString("buymodel2");
        string modeStr = "gamewordmodel";
		string modeString = PlayerPrefs.GetString (modeStr);
		int initCount = 100;
		int modeIndex = int.Parse (modeString) - initCount;
		string seledhuizhi = "selectmode/model_word_unselect_";
		string seledzulu = "selectmode/model_word_select_";
		if (EkPrefix.currentMenuPage == EkPrefix.PAGE201) {
			initCount=200;
			modeStr="gamesentencemodel";
			con1 = sentencemodebox;
			modeString=PlayerPrefs.GetString(modeStr);
			modeIndex = int.Parse (modeString) - initCount;
			seledhuizhi = "selectmode/model_sentence_unselect_";
			seledzulu = "selectmode/model_sentence_select_";
		}
		if(EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
		{
			initCount=300;
			modeStr = "gamealphabetmodel";
			con1 = alphabetmodebox;
			modeString = PlayerPrefs.GetString (modeStr);
			modeIndex = int.Parse (modeString) - initCount;
			seledhuizhi = "selectmode/model_alphabet_unselect_";
			seledzulu = "selectmode/model_alphabet_select_";
		}
		string uu = "selectmode_" + modeIndex;
		foreach (Transform child in con1.transform) {
			GameObject imageObject = child.gameObject;
			if (imageObject.name.Contains ("selectmode")) {
				string[] bbb = imageObject.name.Split (new char[]{ '_' });
				int aaa = int.Parse (bbb [1]);

				string currentMode = (initCount + aaa).ToString ();
				if (str.Contains (currentMode)) {
					string img = seledhuizhi + (aaa - 1) + "@2x";
					Image ff = imageObject.GetComponent<Image> ();
					Sprite sprite = Resources.Load (img, typeof(Sprite)) as Sprite;
					ff.sprite = sprite;
				}
			}
			if (imageObject.name.CompareTo (uu) == 0) {
				string img = seledzulu + (modeIndex - 1) + "@2x";
				Image ff = imageObject.GetComponent<Image> ();
				Sprite sprite = Resources.Load (img, typeof(Sprite)) as Sprite;
				ff.sprite = sprite;
			}
		}
	}
	/// <summary>
	/// Shows the store with its "Poptop" animation over a fade that blocks clicks behind it.
	/// </summary>
	public void showStore()
	{
		fade.SetActive (true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts=true;
		Animation growAnim = Store.GetComponent<Animation> ();
		growAnim.clip = Store.GetComponent<Animation> ().GetClip ("Poptop");
		growAnim.enabled = true;
		growAnim.Play ();
		Store.SetActive (true);
	}
	/// <summary>
	/// Saves the player record and opens the browser scene, setting browserBackIndex to 1 so it can
	/// return.
	/// </summary>
	public void browserButton()
	{
		EkSoundController.Sound.mainClick();
		savePlayerData ();
		EkPrefix.browserBackIndex = 1;
		SceneManager.LoadScene ("BrowserScene");
	}

	/// <summary>
	/// Rich-text line with the number of words left to learn out of the lesson, and the current
	/// word's wrong and right counts.
	/// </summary>
	public void refreshTitle2()
	{
		Text zcTitle = title2.GetComponent<Text> ();
		zcTitle.text = "（单词数：<color='#ff0000'>"+browserList.Count+"</color> / "+EkPrefix.currentLessonOrLevelArray.Count+"     当前单词准确率：<color='#ff0000'>" + wrongAnswer + "</color> / <color='#00ff00'>" + rightAnswer + "</color>）";
	}
	/// <summary>
	/// Builds panels for browserList positions 0 and 1; they are not parented until showPanel.
	/// Either can be null when the list is short.
	/// </summary>
	public void spawnPanel()
	{
		firstObject = initWordPanel (panelIndex, false);
		panelIndex++;
		secondObject = initWordPanel (panelIndex, false);
	}
	/// <summary>
	/// Puts firstObject under the panel box, plays its audio and loads its right and wrong counts.
	/// With no panel left, it shows the finished message instead.
	/// </summary>
	public void showPanel()
	{
		if (firstObject == null) {
			refreshTitle2 ();
			GameObject child = Instantiate (paneltext);	
			child.transform.SetParent(panelBox.transform, false);
			return;
		}
		firstObject.transform.SetParent (panelBox.transform, false);
		GameObject imageObject = firstObject.transform.GetChild (0).gameObject;
		// Child 0 was renamed to the audio file name in initWordPanel and child 1 to
		// "word|meaning|audio", so the data is read back from the names.
		string aurl = imageObject.name;
		processMP3 (aurl, imageObject, true);
		GameObject meanObject = firstObject.transform.GetChild (1).gameObject;
		string[] nameStr = meanObject.name.Split (new char[]{ '|' });
		string wordStr = nameStr [0];
		string entryStr = string.Empty;
		bool hasEntry = false;
		if (playerWordDic != null && playerWordDic.Count > 0 && playerWordDic.ContainsKey (wordStr)) {
			hasEntry = true;
			object entry;
			playerWordDic.TryGetValue (wordStr, out entry);
			entryStr = entry.ToString ();
		}
		rightAnswer = "0";
		wrongAnswer = "0";
		if (hasEntry) {
			string[] strArray = entryStr.Split (new char[]{ '|' });
			rightAnswer = strArray [0];
			wrongAnswer = strArray [1];
		}
		refreshTitle2 ();
	}

	/// <summary>
	/// "Known" moves to the next panel and builds the one after it while the list lasts. On the
	/// last panel it shows the sender's first child and sets EkPrefix.isStartPop.
	/// </summary>
	public void knowButton(GameObject sender)
	{
		if (firstObject == null) {
			return;
		}
		if (secondObject != null) {
			Destroy (firstObject);
			firstObject = null;
			firstObject = secondObject;
			showPanel ();
			secondObject = null;
			panelIndex++;
			if (panelIndex <= browserList.Count-1) {
				secondObject = initWordPanel (panelIndex, false);
			} else {
				panelIndex = browserList.Count-1;
			}
		} else {
			GameObject imageObject = sender.transform.GetChild (0).gameObject;
			imageObject.SetActive (true);
			EkPrefix.isStartPop = true;
		}
	}
	/// <summary>
	/// Marks the current word as hidden by saving "right|wrong|1", so setBrowserList leaves it out
	/// next time. It is removed from browserList and the view moves on. When there is no pre-built
	/// next panel, the panel at the same position, now holding the following word, is built and
	/// shown.
	/// </summary>
	public void yincangButton(GameObject sender)
	{
		if (firstObject == null) {
			return;
		}
		GameObject imageObject = firstObject.transform.GetChild (1).gameObject;
		string[] nameStr = imageObject.name.Split (new char[]{ '|' });
		string wordStr = nameStr [0];
		if (playerWordDic == null) {
			playerWordDic = new Dictionary<string, object> ();
		}
		string entry = rightAnswer + "|" + wrongAnswer + "|1";
		if (!playerWordDic.ContainsKey (wordStr)) {
			playerWordDic.Add (wordStr, entry);
		} else {
			playerWordDic [wordStr] = entry;
		}

		int theIndex = -1;
		if (browserList.Count >= 1) {
			for(int i=0;i<browserList.Count;i++)
			{
				WordData.ZTOEFWORD it = browserList[i];
				string aword=EkWordManager.getWord(it);
				if (wordStr.CompareTo (aword) == 0) {
					theIndex = i;
                    break;
				}
			}
			if (theIndex != -1) {
				browserList.RemoveAt (theIndex);
				// Removing the word moves later words back one place, so the index of the
				// pre-built panel goes down by one.
				panelIndex--;
				refreshTitle2 ();
				Destroy (firstObject);
				firstObject = null;
				if (secondObject != null) {
					firstObject = secondObject;
					showPanel ();
					secondObject = null;
					panelIndex++;
					if (panelIndex <= browserList.Count-1) {
						secondObject = initWordPanel (panelIndex, false);
					} else {
						panelIndex = browserList.Count-1;
					}
				} else {
					secondObject = initWordPanel (panelIndex, false);
					firstObject = secondObject;
					showPanel ();
					secondObject = null;
				}
			}
		}
		GameObject imageObject0 = sender.transform.GetChild(0).gameObject;
		imageObject0.SetActive (true);
		EkPrefix.isStartPop = true;
	}
	/// <summary>
	/// Hides the restart button and starts the browser again from the first remaining word.
	/// </summary>
	public void learnAgainButton(GameObject sender)
	{
		sender.SetActive (false);
		if (browserList.Count >= 1) {
			Destroy (firstObject);
			firstObject = null;
			panelIndex = 0;
			showIndex = 0;
			spawnPanel ();
			showPanel ();
		}
	}

	//panel
	public GameObject initWordPanel(int index,bool isplay)
	{
		if (browserList == null) {
			return null;
		}
		if (browserList.Count == 0) {
			return null;
		}
		if (index >= browserList.Count||index<=-1) {
			return null;
		}
		WordData.ZTOEFWORD t=browserList[index];
		string word=EkWordManager.getWord(t);
		string mean = EkWordManager.getMeaning (t);
		string mp3 = EkWordManager.getMP3 (t);
		string image = EkWordManager.getImage (t);
		GameObject panel = Instantiate (wordPanel);
		if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE) {
			string snd = SqliteInit.descrypt (t.ZSOUND);
			if (snd.Length > 0) {
				string[] sndArray = snd.Split (new char[]{ '|' });
				image = sndArray [0];
			}
			mean = SqliteInit.descrypt (t.ZWORDSSAMPLEEN);
			mean=processFilterMean(mean);
			word=processFilterMean(word);
			if(mean.Length<=0)
			{
				mean=word;
			}
		}
		// The child is found by name before the button renames it, so the lookup must stay above
		// the renaming lines.
		GameObject imageObject = panel.transform.FindChild("wordimage").gameObject;
		imageObject.tag="wordimage";
		GameObject imageMean = panel.transform.FindChild ("wordmean").gameObject;
		GameObject imageLabel = imageObject.transform.GetChild (0).gameObject;
		Text imageText = imageLabel.GetComponent<Text>();
		imageText.text = mean;
		GameObject meanLabel = imageMean.transform.GetChild (0).gameObject;
		Text meanText = meanLabel.GetComponent<Text>();
		meanText.text = word;
		Button button = imageObject.GetComponent<Button> ();
		// Setting a component's name renames its GameObject, so the image child now carries the
		// audio file name that showPanel and imageButtonClick read.
		button.name = mp3;
		button.onClick.AddListener(()=>
			{
				imageButtonClick(imageObject);
			});
		Button button1 = imageMean.GetComponent<Button> ();
		button1.name =  word+"|"+mean+"|"+mp3;
		button1.onClick.AddListener(()=>
			{
				wordmeanButtonClick(imageMean);
			});
		// Starts loading the picture and, when isplay is set, plays the audio while the panel is
		// built.
		processPicture (image, imageObject);
		processMP3 (mp3,imageObject,isplay);
		return panel;
	}
	//MP3Object
	public void imageButtonClick(GameObject sender)
	{
		string mp3=sender.name;
		processMP3 (mp3,sender,true);
	}
	//MeanObject
	public void wordmeanButtonClick(GameObject sender)
	{
		string[] fields = sender.name.Split (new char[]{ '|' });
		GameObject labelObject = sender.transform.GetChild(0).gameObject;
		Text label=labelObject.GetComponent<Text>();
		if(label.text.CompareTo(fields[0])==0)
		{
			label.text=fields[1];
		}else{
			label.text=fields[0];
		}
		string mp3=fields[2];
		processMP3 (mp3,sender,true);
	}

	//google
	public void adShowBanner()
	{
		EkGoogleAD.googleAD.showBanner ();
	}
	/// <summary>
	/// Removes the banner through the ad helper.
	/// </summary>
	public void adDestroyBanner()
	{
		EkGoogleAD.googleAD.destroyBanner ();
	}
	/// <summary>
	/// Loads an interstitial ad through the ad helper.
	/// </summary>
	public void adLoadInterstitial()
	{
		EkGoogleAD.googleAD.LoadInterstitial ();
	}
	/// <summary>
	/// Shows the loaded interstitial through the ad helper.
	/// </summary>
	public void adShowInterstitial()
	{
		EkGoogleAD.googleAD.ShowInterstitial ();
	}
	/// <summary>
	/// Removes the interstitial through the ad helper.
	/// </summary>
	public void adDestroyInterstitial()
	{
		EkGoogleAD.googleAD.destroyInterstitial ();
	}
}
