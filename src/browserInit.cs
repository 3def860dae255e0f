/*
 * Builds a scrolling word browser from EkPrefix.currentLessonOrLevelArray. Awake restores the
 * music icon and the level title, records each container's starting size in its name, loads
 * favourites and per-word player data from PlayerPrefs, and lays out one title row and one content
 * row per word. Tapping a title plays its audio. Tapping content rebuilds the same word in a
 * detail pop-up. The favourite and hide buttons toggle entries in a '|'-joined PlayerPrefs string
 * and in playerWordDic. Audio and images are cached in persistentDataPath under the name
 * getUrlHash gives their URL, and coroutines download them the first time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MiniJSON;

/// <summary>
/// Awake dereferences bgmusic, levelbox, startlevelItem, container and detailcontainer, so these
/// must be set before the scene starts.
/// </summary>
public class browserInit : MonoBehaviour
{
	public GameObject fade;
	public GameObject back;
	public GameObject bgmusic;
	public GameObject container;
	public GameObject browsertitle;
	public GameObject browsercontent;
	public GameObject levelbox;
	public GameObject startlevelItem;
	
	public GameObject detailbox;
    public GameObject detailaudio;
    public GameObject detailfavorite;
    public GameObject detailcontainer;
    public GameObject detailimageItem;
    public GameObject detailtext;
    /// <summary>
    /// The favourite button of the list row whose content was tapped last. detailFavoriteButton
    /// refreshes its icon so the row and the pop-up show the same state.
    /// </summary>
    private GameObject currentFavorite;

    public GameObject facebookadpanel;
	/// <summary>
	/// Filled by createBrowserScroll with each word's first audio path and first image path. Empty
	/// paths are skipped, and processAllMP3AndImage reads both lists.
	/// </summary>
	private List<string> mp3List;
	private List<string> imageList;
	private List<string> favoriteOKList;
    /// <summary>
    /// A copy of "favoritewords" taken once in Awake and searched by getWordFavorite. checkFavorite
    /// and processFavorite read PlayerPrefs again, so toggles made after Awake do not reach this
    /// copy.
    /// </summary>
    private string favoriteString;
    private bool isStart;
	/// <summary>
	/// Keyed by the raw word text. Each value is a '|'-separated string whose third field is parsed
	/// as the hide flag (0 or 1), so every value needs at least three fields.
	/// </summary>
	private Dictionary<string,object> playerWordDic;
	
	private int titleLength = 25;
	private int contentLength = 32;

    // Use this for initialization
    private void Awake()
    {
		isStart = true;	
		// resetMusic parses "appmusic" with int.Parse, so that key must already hold an integer
		// string when the scene opens.
		resetMusic();
        getLevel();

        RectTransform rt = container.GetComponent<RectTransform>();
        // Stores the starting rect as "width_height", for example 640x900 becomes "640_900".
        // createBrowserScroll splits this on '_' to get the viewport height, so it must be
        // recorded before the first layout changes sizeDelta.
        container.name = rt.rect.width + "_" + rt.rect.height;

        RectTransform rt2 = detailcontainer.GetComponent<RectTransform>();
        // Same encoding for the detail pop-up's container, which popwordDetailBox reads when it
        // sizes its content.
        detailcontainer.name = rt2.rect.width + "_" + rt2.rect.height;

        Debug.Log("browserInit:" + SceneManager.sceneCount);
        
        favoriteString = PlayerPrefs.GetString("favoritewords");
		
		string tmpPlayerStr = PlayerPrefs.GetString("playerwordinfo");
		// The as cast leaves playerWordDic null when the stored JSON is not an object. The row
		// builder checks for null, and processYincang creates the dictionary when it is missing.
		playerWordDic = Json.Deserialize(tmpPlayerStr) as Dictionary<string,object>;

        // Runs last because each row reads the favourites and player data loaded just above.
        this.createBrowserScroll();
    }

	private void OnApplicationPause(bool pauseStatus){
		
	}
	
	/// <summary>
	/// Overwrites the whole stored JSON with the in-memory dictionary. Hide toggles live only in
	/// memory until this runs.
	/// </summary>
	public void savePlayerData(){
		string playerDataString = Json.Serialize(playerWordDic);
		PlayerPrefs.SetString("playerwordinfo",playerDataString);
	}
	
	// Use this for initialization
	void Start ()
	{
        // Starting the coroutine from Start lets the scene render before the ad request.
        StartCoroutine(processAD());		
	}


    private IEnumerator processAD() {
        // Waits 0.3 seconds of scaled time, then asks the ad helper to show one interstitial.
        yield return new WaitForSeconds(0.3f);
        EkGoogleAD.googleAD.showOneInterstitial();
    }
	
	/// <summary>
	/// Each call appends "_" plus the result, so the stored string keeps growing. For example, ""
	/// followed by results A and B becomes "_A" and then "_A_B".
	/// </summary>
	public void receiverInterstitial(string theresultStr){			

		string adResults = PlayerPrefs.GetString("interstitialadsuccess");

		adResults = adResults + "_" + theresultStr;

		PlayerPrefs.SetString("interstitialadsuccess",adResults);		
				
		return;
	}

    /// <summary>
    /// Waits one second, then passes every collected path with a null target. Uncached files are
    /// only downloaded into the cache, and cached files are loaded but not shown or played.
    /// </summary>
    private IEnumerator processAllMP3AndImage() {
		yield return new WaitForSeconds(1);
		
		
		if(mp3List != null && mp3List.Count > 0){
			for(int loop = 0; loop < mp3List.Count;loop++){
				string tmpMP3 = this.mp3List[loop];
				this.processMP3(tmpMP3,null);		
			}
		}
		
		if(imageList != null && imageList.Count > 0){
			for(int loop = 0; loop < imageList.Count;loop++){
				string tmpPicture = this.imageList[loop];
				this.processPicture(tmpPicture,null);		
			}
		}
	}

    public void backButton(){

        EkSoundController.Sound.Click();
		

		// Saves before the scene change, because hide toggles are not persisted anywhere else.
		this.savePlayerData();
		
		// A browserBackIndex of 2 returns to the game-over scene. Any other value returns to the
		// start scene.
		if(EkPrefix.browserBackIndex == 2){
			SceneManager.LoadScene("GameOverScene");		
		}else{
			SceneManager.LoadScene("StartScene");		
		}
		
		// Still runs, because LoadScene finishes its switch only after the current frame.
		EkGoogleAD.googleAD.loadAllInterstitial();
	}
	
	/// <summary>
	/// The stored music state is 1 for on and 2 for off. State 1 turns music off and stores 2. Any
	/// other number turns music on and stores 1.
	/// </summary>
	public void musicButton(){
		EkSoundController.Sound.Click();
		string tmpMusicNumberStr = PlayerPrefs.GetString("appmusic");
		int tmpMusicNumber = int.Parse(tmpMusicNumberStr);
		string tmpSpriteName = "generalimage/menusoundon@2x";
		if(tmpMusicNumber == 1){		
			tmpSpriteName = "generalimage/menusoundoff@2x";
			EkMusicController.Music.MusicOFF();
			tmpMusicNumber = 2;
		}else{
			EkMusicController.Music.MusicON();
			tmpMusicNumber = 1;
		}
		
		Image musicImage = bgmusic.GetComponent<Image>();
    	Sprite newSprite = Resources.Load(tmpSpriteName, typeof(Sprite)) as Sprite;
        musicImage.sprite = newSprite;
		
		PlayerPrefs.SetString("appmusic",tmpMusicNumber.ToString());
		
		EkGoogleAD.googleAD.loadAllInterstitial();
	}
	
	/// <summary>
	/// Only a stored 2 shows the off icon, and every other number shows the on icon. The music
	/// player itself is not touched here.
	/// </summary>
	public void resetMusic(){
		string tmpMusicNumberStr = PlayerPrefs.GetString("appmusic");
		int tmpMusicNumber = int.Parse(tmpMusicNumberStr);
		
		string tmpSpriteName = "generalimage/menusoundon@2x";
		if(tmpMusicNumber == 2){
			tmpSpriteName = "generalimage/menusoundoff@2x";
		}
		Image musicImage = bgmusic.GetComponent<Image>();
        Sprite newSprite = Resources.Load(tmpSpriteName, typeof(Sprite)) as Sprite;
        musicImage.sprite = newSprite;
	}
	
	/// <summary>
	/// Draws the heading in levelbox. There is always one title sprite. For a non-zero sub-level
	/// there is also one sprite per decimal digit and a closing title sprite, laid out as one row
	/// centred on x 0.
	/// </summary>
	public void getLevel(){		
		int tmpSubLevel = EkPrefix.subLevel;		
		string tmpTitleSpriteName = "generalimage/start_titlelevel_first@2x";		
		float tmpScale = 0.9f;
		
		// A local constant that is true, so the raised heights below always apply and the digits
		// are never rotated.
		bool tmpIsSpeBool = true;		
		float tmpHeight = 10;
		if(tmpIsSpeBool){
			tmpHeight = 5;
		}
        // The alphabet page forces sub-level 0, so only the first title is drawn, at height 20.
        if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
        {
            tmpTitleSpriteName = "generalimage/start_titlelevel_alphabet@2x";
			tmpScale = 1.0f;	
			tmpHeight = 3;
			if(tmpIsSpeBool){
				tmpHeight = 20;
			}
            tmpSubLevel = 0;
        }

		// The browser page also forces sub-level 0 and height 20, with scale 0.95.
		if(EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE){
			tmpTitleSpriteName = "generalimage/start_titlelevel_newwords@2x";
			tmpScale = 0.95f;	
			tmpHeight = 5;
			if(tmpIsSpeBool){
				tmpHeight = 20;
			}			
			tmpSubLevel = 0;
		}

		GameObject itemTitle = GameObject.Instantiate(startlevelItem);
		RectTransform itemTitleRT = itemTitle.GetComponent<RectTransform>();
		itemTitle.transform.SetParent(levelbox.transform, false);		
		itemTitleRT.localScale = new Vector3(tmpScale,tmpScale,1);		
		Vector3 itemTitlePos = new Vector3(0,tmpHeight,0);
		itemTitleRT.localPosition = itemTitlePos;
		
		Image titleImage = itemTitle.GetComponent<Image>();
        Sprite titleSprite = Resources.Load(tmpTitleSpriteName, typeof(Sprite)) as Sprite;
        titleImage.sprite = titleSprite;
        titleImage.SetNativeSize();
		
		// With sub-level 0 the single title stays centred at x 0, as placed above.
		if(tmpSubLevel == 0){			
			return;
		}
		
		
		GameObject itemTitle_2 = null;
		RectTransform itemTitleRT_2 = null;
		// The closing title is created now at x 0 and moved after the last digit is placed.
		if(tmpIsSpeBool){
			string tmpTitle2SpriteName = "start_titlelevel2/start_titlelevel_last@2x";
			
			itemTitle_2 = GameObject.Instantiate(startlevelItem);
			itemTitleRT_2 = itemTitle_2.GetComponent<RectTransform>();
			itemTitle_2.transform.SetParent(levelbox.transform, false);		
			itemTitleRT_2.localScale = new Vector3(tmpScale,tmpScale,1);
			Vector3 itemTitle2Pos = new Vector3(0,tmpHeight,0);
			itemTitleRT_2.localPosition = itemTitle2Pos;
			
			Image title2Image = itemTitle_2.GetComponent<Image>();
			Sprite title2Sprite = Resources.Load(tmpTitle2SpriteName, typeof(Sprite)) as Sprite;
			title2Image.sprite = title2Sprite;
			title2Image.SetNativeSize();
		}
		
		string tmpSubLevelStr = tmpSubLevel.ToString();
		
        // Expects a non-negative sub-level. A '-' character would not parse as a digit.
        char[] arr = tmpSubLevelStr.ToCharArray();
		
        if (arr.Length > 0)
        {
            int tmpLength = arr.Length;
			
			float tmpX = 0;
			
			float tmpPOSY = -5;
            for (int loop = 0; loop < tmpLength; loop++)
            {
                string item = arr[loop].ToString();

                int digit = int.Parse(item);

                string tmpImage = getStartTitleLevelImage(digit);

                GameObject itemObj = GameObject.Instantiate(startlevelItem);

				RectTransform itemRT = itemObj.GetComponent<RectTransform>();

                itemObj.transform.SetParent(levelbox.transform, false);
				
                Image itemImage = itemObj.GetComponent<Image>();
                Sprite newSprite = Resources.Load(tmpImage, typeof(Sprite)) as Sprite;
                itemImage.sprite = newSprite;
			
				tmpPOSY = -5;
				if(loop == 0){
					
					// Moves left by half the digit run and half the first title. Each digit counts
					// as 0.8 of its width minus 38. Example with 2 digits of width 100, titles of
					// width 200 and 100, and scale 0.9: -(2*42/2 + 90) = -132.
					tmpX = tmpX - ( tmpLength * ((itemRT.rect.width * 0.8f) - 38) / 2 + itemTitleRT.rect.width * tmpScale / 2);
					if(tmpIsSpeBool){
						// Continuing the example: subtract 100*0.9/2 - 15 = 30, giving -162.
						tmpX = tmpX - (itemTitleRT_2.rect.width * tmpScale / 2-15);
					}
					
					// The first title's centre becomes -162 + 90 = -72.
					tmpX = tmpX + itemTitleRT.rect.width * tmpScale / 2;
					Vector3 itemTitleNewPos = new Vector3(tmpX,tmpHeight,0);
					itemTitleRT.localPosition = itemTitleNewPos;
					
					// The cursor moves to the first title's right edge minus 10, so -72 + 90 - 10
					// = 8.
					tmpX = tmpX + itemTitleRT.rect.width * tmpScale / 2-10;
					
					tmpPOSY = 5;

				}
				if(tmpIsSpeBool){
					// With the flag set, every digit sits at y 15, which overrides the 5 and -5
					// set just above.
					tmpPOSY = 15;
				}
                // Each digit advances half its scaled width minus 19, so the digits overlap by 38
                // in total. Example: 8 + 40 - 19 = 29 is the first digit's centre, the cursor then
                // reaches 50, and the second digit is centred at 71.
                tmpX = tmpX + itemRT.rect.width * 0.8f / 2 - 19;
                Vector3 itemPos = new Vector3(tmpX, tmpPOSY, 0);
                // The 0.8 scale matches the 0.8 factor used in the spacing maths.
                itemRT.localScale = new Vector3(0.8f, 0.8f, 1);
                itemRT.localPosition = itemPos;

                tmpX = tmpX + itemRT.rect.width * 0.8f / 2 - 19;
				
				if(tmpIsSpeBool == false){
					itemRT.Rotate(new Vector3(0,0,-10));
				}
				if(tmpIsSpeBool && loop == tmpLength-1){					
					// After the last digit the cursor is at 92 in the example, so the closing
					// title is centred at 92 + 45 = 137.
					tmpX = tmpX + itemTitleRT_2.rect.width * tmpScale / 2;
					Vector3 itemTitleNewPos_2 = new Vector3(tmpX,tmpHeight,0);
					itemTitleRT_2.localPosition = itemTitleNewPos_2;
				}
            }
        }
			
	}
	
	/// <summary>
	/// Maps 0 to 9 to the digit sprite path. Any other value keeps the default path for 0.
	/// </summary>
	public string getStartTitleLevelImage(int index)
    {
		string result = "start_titlelevel2/start_titlelevel_0@2x"; 

		switch (index)
		{
			case 0:
				result = "start_titlelevel2/start_titlelevel_0@2x"; 
				break;
			case 1:
				result = "start_titlelevel2/start_titlelevel_1@2x"; 
				break;
			case 2:
				result = "start_titlelevel2/start_titlelevel_2@2x"; 
				break;
			case 3:
				result = "start_titlelevel2/start_titlelevel_3@2x"; 
				break;
			case 4:
				result = "start_titlelevel2/start_titlelevel_4@2x"; 
				break;
			case 5:
				result = "start_titlelevel2/start_titlelevel_5@2x"; 
				break;
			case 6:
				result = "start_titlelevel2/start_titlelevel_6@2x"; 
				break;
			case 7:
				result = "start_titlelevel2/start_titlelevel_7@2x"; 
				break;
			case 8:
				result = "start_titlelevel2/start_titlelevel_8@2x"; 
				break;
			case 9:
				result = "start_titlelevel2/start_titlelevel_9@2x"; 
				break;

		}

		return result;
    }

    public void createBrowserScroll()
    {
		// Replaces both lists on every call, so paths from an earlier layout are dropped.
		if(mp3List != null){
			mp3List = null;
		}
		
		mp3List = new List<string>();
		
		if(imageList != null){
			imageList = null;
		}
		
		imageList = new List<string>();
		

        // With no words, no rows are added and the container keeps its current size.
        if (EkPrefix.currentLessonOrLevelArray.Count <= 0)
        {
            return;
        }
        // The running y cursor, starting at 0 at the top of the container and moving down. Each
        // element is centred half its height below the cursor, and then the cursor moves down the
        // other half.
        float tmpb = 0;
        
        int randomItem = UnityEngine.Random.Range(0, EkPrefix.currentLessonOrLevelArray.Count);

        RectTransform rt = container.GetComponent<RectTransform>();

        for (int loop = 0; loop < EkPrefix.currentLessonOrLevelArray.Count; loop++)
        {
            WordData.ZTOEFWORD item = EkPrefix.currentLessonOrLevelArray[loop];

            string tmpa = EkWordManager.getWord(item);//单词

            string tmpc = EkWordManager.getMeaning(item);

            // Captured before the title gets phonetics or replacements, so the hide-flag key is
            // the plain word.
            string favoriteIndexStr = tmpa;
						
            string mp3Str = string.Empty;
			string imageStr = string.Empty;
			
			int tmpWordID = item.ZWORDID;
			// The favourite key has the form "<database>=$=<id>=$=<word>". checkFavorite and
			// processFavorite match it by substring against the stored list.
			string tmpFavoriteStr = EkPrefix.currentSqliteName + "=$=" + tmpWordID + "=$=" + tmpa;


			// The "<id>=$=<word>" suffix. On the browser page it is used to find a favourite saved
			// under any database name.
			string paixuString = tmpWordID + "=$=" + tmpa;
			
			// The alphabet page reads its fields through SqliteInit.descrypt. Audio is the part
			// before the first "#=#" and the image is the part before the first '|'.
			if(EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE){
				
				string tmpMP3Str = SqliteInit.descrypt(item.ZMP3);
				
				string tmpImageStr = SqliteInit.descrypt(item.ZSOUND);				
				string tmpWordSampleEn = SqliteInit.descrypt(item.ZWORDSSAMPLEEN);				
				string tmpWordSampleCn = SqliteInit.descrypt(item.ZWORDSSAMPLECN);
				
				if(tmpMP3Str.Length > 0){
					string[] tmpMP3Arr = tmpMP3Str.Split(new string[]{"#=#"},StringSplitOptions.None);
					mp3Str = tmpMP3Arr[0];
				}
				if(tmpImageStr.Length > 0){
					string[] tmpImageArr = tmpImageStr.Split(new char[] {'|'});
					imageStr = tmpImageArr[0];
				}
				
				tmpa = this.processFilterMean(tmpa);
				tmpc = this.processFilterMean(tmpc);
				tmpWordSampleEn = this.processFilterMean(tmpWordSampleEn);
				
				string tmpWordSampleCnStr = string.Empty;
				
				if(tmpWordSampleCn.Length > 0){
					string[] tmpWordSampleArr = tmpWordSampleCn.Split(new string[]{"=$="},StringSplitOptions.None);
					// The Chinese sample is used only when it splits into exactly three "=$="
					// parts. Otherwise it stays empty.
					if(tmpWordSampleArr.Length == 3){
						tmpWordSampleCnStr = tmpWordSampleArr[0];
					}					
				}
				tmpWordSampleCnStr = this.processFilterMean(tmpWordSampleCnStr);				
				
				// The content becomes two sections, each with a red colour-tag heading. The Text
				// shows these as rich text.
				tmpc = "\n<color=#e63e31>[字母名称]</color>\n" + tmpWordSampleEn + " "+ tmpWordSampleCnStr  + "\n\n<color=#e63e31>[发音音标]</color>\n" + tmpc;
					
			}else{
				
				mp3Str = EkWordManager.getMP3(item);
				imageStr = EkWordManager.getImage(item);

				// '|' becomes a space before any splitting. A "++" list is then turned into one
				// line per part, with each part cut at its first "=#=". For example, "n.
				// cat=#=x++v. go" becomes "n. cat\nv. go\n". Otherwise only the text before the
				// first "=#=" is kept.
				if(tmpc.Contains("|")){
					tmpc = tmpc.Replace("|"," ");
				}
                if (tmpc.Contains("++"))
                {
                    string[] tmpDu = tmpc.Split(new string[] { "++" }, StringSplitOptions.None);
                    string duString = string.Empty;
                    if (tmpDu.Length > 0)
                    {
                        for (int duLoop = 0; duLoop < tmpDu.Length; duLoop++)
                        {

                            string tmpDuItem = tmpDu[duLoop];

                            if (tmpDuItem.Contains("=#="))
                            {
                                string[] itemArr = tmpDuItem.Split(new string[] { "=#=" }, StringSplitOptions.None);
                                tmpDuItem = itemArr[0];
                            }

                            duString = duString + tmpDuItem + "\n";
                        }
                    }
                    tmpc = duString;
                }
                else if (tmpc.Contains("=#="))
                {
                    string[] itemArr = tmpc.Split(new string[] { "=#=" }, StringSplitOptions.None);
                    tmpc = itemArr[0];
                }
				
				// Each optional section is appended only when its text is non-empty, in a fixed
				// order, each with its own red heading.
				string tmpWordVariant = EkWordManager.getWordVariant(item);
				if(tmpWordVariant.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[单词变形]</color>\n" + tmpWordVariant;
				}
				
				string tmpCigen = EkWordManager.getCigen(item);
				if(tmpCigen.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[单词记忆]</color>\n" + tmpCigen;
				}
				
				string tmpWordSampleEn = EkWordManager.getSampleEn(item);
				if(tmpWordSampleEn.Length > 0){
					string tmpWordSampleCn = EkWordManager.getSampleCn(item);
					
					tmpc = tmpc + "\n\n<color=#e63e31>[单词例句]</color>\n" + tmpWordSampleEn + "\n" + tmpWordSampleCn;
				}
				

				
				string tmpPrompt = EkWordManager.getPrompt(item);
				string tmpCompact = EkWordManager.getCompact(item);						
				
				// When the word contains '|', the compact form is replaced with the prompt form
				// for display.
				if(tmpa.Contains("|")){
					tmpa = tmpa.Replace(tmpCompact,tmpPrompt);
				}
				
				string tmpSound = EkWordManager.getSound(item);		
				if(tmpSound.Length > 0){
					tmpa = tmpa + " [" + tmpSound + "]";
				}
				tmpc += "\n";
			}


			// browser title
			GameObject tmpTitle = GameObject.Instantiate(browsertitle);

            RectTransform tmpRt = tmpTitle.GetComponent<RectTransform>();

            tmpTitle.transform.SetParent(container.transform, false);

            Text tmpDemoText = tmpTitle.GetComponentInChildren<Text>();

            tmpDemoText.text = tmpa;

			float tmpSizeDeltaY = tmpRt.rect.height;

			// playAudio reads the title button's name as the audio path. The Button sits on this
			// same object, so it shares the name.
			tmpTitle.name = mp3Str;

            // Example: a title 80 high is centred at -40 and leaves the cursor at -80.
            tmpb -= tmpSizeDeltaY/2;

            Vector3 tmpPosition = new Vector3(0, tmpb, 0);

            tmpTitle.transform.localPosition = tmpPosition;

            tmpRt.anchorMin = new Vector2(0.5f, 1f);
            tmpRt.anchorMax = new Vector2(0.5f, 1f);
			
			tmpb -= tmpSizeDeltaY/2;
			

			// browser content
			GameObject tmpContent = GameObject.Instantiate(browsercontent);

            RectTransform tmpRtContent = tmpContent.GetComponent<RectTransform>();

            tmpContent.transform.SetParent(container.transform, false);

            Text tmpDemoContentText = tmpContent.GetComponentInChildren<Text>();

            tmpDemoContentText.text = tmpc;
			// The content Text is named with the row's array index. contentButtonClick reads this
			// name back, and popwordDetailBox parses it to find the word.
			tmpDemoContentText.name = loop.ToString();
			
            // Height is the preferred text height plus 60 of padding, and width matches the
            // container. Continuing the example, a preferred height of 140 gives 200, so the row
            // is centred at -180 and the cursor reaches -280, then -290 after the 10 gap.
            float tmpSizeDeltaYContent = tmpDemoContentText.preferredHeight + 60;

            tmpb -= tmpSizeDeltaYContent / 2;

            Vector3 tmpContentPosition = new Vector3(0, tmpb, 0);
            
            tmpRtContent.sizeDelta = new Vector2(rt.rect.width, tmpSizeDeltaYContent);
            tmpContent.transform.localPosition = tmpContentPosition;

            tmpRtContent.anchorMin = new Vector2(0.5f, 1f);
            tmpRtContent.anchorMax = new Vector2(0.5f, 1f);

            tmpb -= tmpSizeDeltaYContent / 2;

            tmpb -= 10;
			
			if(EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE ){
				// Swaps in the stored key when a favourite ending in "=$=<id>=$=<word>" exists, so
				// a favourite saved under another database name still shows as selected.
				tmpFavoriteStr = this.getWordFavorite(paixuString);
			}

            // Depends on the title prefab's child order: child 1 is the favourite button, child 2
            // is the hide button, and that button's child 0 holds its label Text.
            GameObject favoriteObject = tmpTitle.transform.GetChild(1).gameObject;
			GameObject yincangObject = tmpTitle.transform.GetChild(2).gameObject;
			
			GameObject yincangChildObject = yincangObject.transform.GetChild(0).gameObject;
			
			if(EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE){
				yincangObject.SetActive(false);
				favoriteObject.SetActive(false);
			}else{
				
				// When the stored third field is 1, the label gets the text used for the hidden
				// state. Otherwise it keeps the prefab's text.
				if(playerWordDic != null && playerWordDic.ContainsKey(favoriteIndexStr)){
					
					object tmpValue;
					playerWordDic.TryGetValue(favoriteIndexStr,out tmpValue);
					string yincangString = tmpValue.ToString();
					string[] tmpArr = yincangString.Split(new char[]{'|'});
					int tmpYincangNumber = int.Parse(tmpArr[2]);
					if(tmpYincangNumber == 1){
						Text yincangText = yincangChildObject.GetComponent<Text>();
						yincangText.text = "隐藏";
					}
				}				
				
				Button yincangTextBtn = yincangObject.GetComponent<Button>();
				// Names the button after the word, because processYincang uses the sender's name
				// as the dictionary key.
				yincangTextBtn.name = favoriteIndexStr;
				// The lambdas capture locals declared inside the loop, so each row's handlers act
				// on that row's own objects.
				yincangTextBtn.onClick.AddListener(()=> {this.yincangButtonClick(yincangObject);});
				
				favoriteObject.name = tmpFavoriteStr;
	
				Button favoriteButton = favoriteObject.GetComponent<Button>();
				favoriteButton.onClick.AddListener(
					() =>
					{
						this.favoriteButtonClick(favoriteObject);
					});
				
				this.checkFavorite(favoriteObject);
			}			
				
			if(mp3Str.Length > 0){
				mp3List.Add(mp3Str);
			}
			if(imageStr.Length > 0){
				imageList.Add(imageStr);
			}
			
			Button titleButton = tmpTitle.GetComponent<Button>();
			titleButton.name = mp3Str;
            titleButton.onClick.AddListener(
                () =>
                {
                    this.titleButtonClick(tmpTitle);
                });
				
			// The content object also carries the audio path, so tapping content plays the same
			// audio as the title. Its Text child keeps the index name.
			tmpContent.name = mp3Str;
			Button contentButton = tmpContent.GetComponent<Button>();
            contentButton.onClick.AddListener(
                () =>
                {
                    this.contentButtonClick(favoriteObject,tmpContent);
                });


        }
		
		// Reads the viewport height recorded in Awake. Longer content gets a 20 bottom margin;
		// otherwise the container is kept at exactly the viewport height. The container is then
		// shifted down by half its height. Example: cursor -2000 with viewport 900 gives height
		// 2020 and y -1010, while cursor -500 gives height 900 and y -450.
		string[] sizeParts=container.name.Split(new char[] { '_'});
		float containerHeight = float.Parse(sizeParts[1]);
		if(Mathf.Abs(tmpb) > containerHeight){
			tmpb -= 20;
			rt.sizeDelta = new Vector2(0, Mathf.Abs(tmpb));
			container.transform.localPosition = new Vector3(0,tmpb/2,0);
		}else{
			tmpb = -containerHeight;
			rt.sizeDelta = new Vector2(0, Mathf.Abs(tmpb));
			container.transform.localPosition = new Vector3(0,tmpb/2,0);
		}
		

    }
	
	/// <summary>
	/// Given "&lt;id&gt;=$=&lt;word&gt;", returns the full stored key, for example "dbA=$=12=$=cat"
	/// for "12=$=cat". If nothing matches, the input comes back unchanged.
	/// </summary>
	public string getWordFavorite(string oldStr){
		string tmpResultStr = oldStr;
		
		string[] listArr = favoriteString.Split(new char[]{'|'});
		foreach (string item in listArr){
			// The first stored favourite ending in "=$=<id>=$=<word>" wins, and the raw key is
			// returned when none matches.
			if(item.EndsWith("=$=" + oldStr)){
				tmpResultStr = item;
				break;
			}
		}
		
		return tmpResultStr;
	}
	
	/// <summary>
	/// Flips the third field between 0 and 1, keeps the first two fields, and updates the label to
	/// match. A word with no entry gets "0|0|1" and the hidden-state label. The change stays in
	/// memory until savePlayerData.
	/// </summary>
	public void processYincang(GameObject sender){
		string yincangKey = sender.name;
		GameObject childObject = sender.transform.GetChild(0).gameObject;
		
		if(playerWordDic == null){
			playerWordDic = new Dictionary<string,object>();
		}
		
		if(playerWordDic.Count > 0){

		}
		
		Text yincangText = childObject.GetComponent<Text>();
		
		if(playerWordDic.ContainsKey(yincangKey)){
			
			object tmpValue;
			playerWordDic.TryGetValue(yincangKey, out tmpValue);
			string yincangString = tmpValue.ToString();
			
			string[] tmpArr = yincangString.Split(new char[]{'|'});
			
			// The stored value must have at least three '|' fields holding an integer in the
			// third.
			int tmpYincangNumber = int.Parse(tmpArr[2]);
			
			if(tmpYincangNumber == 0){
				tmpYincangNumber = 1;
				yincangText.text = "隐藏";
			}else{
				tmpYincangNumber = 0;
				yincangText.text = "显示";
			}
			
			string tmpNewValue = tmpArr[0] + "|" + tmpArr[1] + "|" + tmpYincangNumber;
			
			playerWordDic[yincangKey] = tmpNewValue;
			
		}else{

			string tmpNewValue = "0|0|1";
			playerWordDic.Add(yincangKey,tmpNewValue);
			
			yincangText.text = "隐藏";
		}
	}

    public void yincangButtonClick(GameObject sender)
	{
		EkSoundController.Sound.Click();
		this.processYincang(sender);
	}

    public void favoriteButtonClick(GameObject sender)
    {
        EkSoundController.Sound.Click();
       
        this.processFavorite(sender);
    }

    public void titleButtonClick(GameObject sender)
    {
        EkSoundController.Sound.Click();

        this.playAudio(sender);
    }

    /// <summary>
    /// Records the row's favourite button before opening the pop-up, so detailFavoriteButton can
    /// refresh that row. The content's audio plays after the pop-up is built.
    /// </summary>
    public void contentButtonClick(GameObject aFavoriteObject, GameObject sender)
    {

        EkSoundController.Sound.Click();

        Debug.Log(sender.name);

        Text tmpContent = sender.GetComponentInChildren<Text>();

        string indexStr = tmpContent.name;
        
        currentFavorite = aFavoriteObject;

        this.popwordDetailBox(indexStr);

         this.playAudio(sender);
    }

    public void popwordDetailBox(string aindexStr)
    {
        foreach (Transform child in detailcontainer.transform)
        {
            // Destroy takes effect at the end of the frame, so the old children are gone before
            // the pop-up draws, even though they still exist during this call.
            GameObject.Destroy(child.gameObject);
        }

        int tmpIndex = int.Parse(aindexStr);

        float tmpsizeDeltaY = 0;
        RectTransform rt = detailcontainer.GetComponent<RectTransform>();

        // An index outside the array skips all content. The container is still resized and the
        // pop-up still opens.
        if (tmpIndex < EkPrefix.currentLessonOrLevelArray.Count)
        {

            WordData.ZTOEFWORD item = EkPrefix.currentLessonOrLevelArray[tmpIndex];

            string tmpa = EkWordManager.getWord(item);//单词
            string tmpc = EkWordManager.getMeaning(item);

            string mp3Str = string.Empty;
			string imageStr = string.Empty;
			
			int tmpWordID = item.ZWORDID;
			string tmpFavoriteStr = EkPrefix.currentSqliteName + "=$=" + tmpWordID + "=$=" + tmpa;


			if(EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE ){
				tmpFavoriteStr = this.getWordFavorite(tmpWordID + "=$=" + tmpa);
			}			
			
            if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
            {
                // The alphabet page hides the pop-up's favourite button instead of assigning it a
                // key.
                detailfavorite.SetActive(false);
            }
            else
            {
                this.detailfavorite.name = tmpFavoriteStr;
                this.checkFavorite(this.detailfavorite);
            }

            string tmpContentStr = tmpc;
            string tmpTitle = tmpa;
            int correctNumber = item.ZCORRECTNUMBER;
            
            bool showImage = true;
            
            if(EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE){
                
                
                string tmpMP3Str = SqliteInit.descrypt(item.ZMP3);
				
                string tmpImageStr = SqliteInit.descrypt(item.ZSOUND);				
                string tmpWordSampleEn = SqliteInit.descrypt(item.ZWORDSSAMPLEEN);				
                string tmpWordSampleCn = SqliteInit.descrypt(item.ZWORDSSAMPLECN);
				
				if(tmpMP3Str.Length > 0){
					string[] tmpMP3Arr = tmpMP3Str.Split(new string[]{"#=#"},StringSplitOptions.None);
					mp3Str = tmpMP3Arr[0];
				}
				if(tmpImageStr.Length > 0){
					string[] tmpImageArr = tmpImageStr.Split(new char[] {'|'});
					imageStr = tmpImageArr[0];
				}
                
                tmpTitle = this.processFilterMean(tmpa); 
                tmpc = this.processFilterMean(tmpc);
                tmpWordSampleEn = this.processFilterMean(tmpWordSampleEn);
				
				string tmpWordSampleCnStr = string.Empty;
				if(tmpWordSampleCn.Length > 0){
					string[] tmpWordSampleArr = tmpWordSampleCn.Split(new string[]{"=$="},StringSplitOptions.None);
					if(tmpWordSampleArr.Length == 3){
						tmpWordSampleCnStr = tmpWordSampleArr[0];
					}					
				}
				tmpWordSampleCnStr = this.processFilterMean(tmpWordSampleCnStr);	

                // If every part is empty, the content stays empty and the two-space placeholder
                // further down is shown instead.
                if(tmpWordSampleEn.Length > 0 || tmpWordSampleCnStr.Length > 0 || tmpc.Length > 0){
                    tmpContentStr = "<color=#e63e31>[字母名称]</color>\n" + tmpWordSampleEn + " " + tmpWordSampleCnStr + "\n\n<color=#e63e31>[发音音标]</color>\n" + tmpc;
                }else{
                    tmpContentStr = string.Empty;
                }
                
            }else{
                
                // A ZCORRECTNUMBER of 11 suppresses the detail image for this word.
                if(correctNumber == 11){
                    showImage = false;
                }
                 mp3Str = EkWordManager.getMP3(item);
				 imageStr = EkWordManager.getImage(item);

				if(tmpc.Contains("|")){
					tmpc = tmpc.Replace("|"," ");
				}
				
                // Uses the same meaning clean-up as the list rows, then appends more optional
                // sections than a row, each only when non-empty.
                if (tmpc.Contains("++"))
                {
                    
                    string[] tmpDu = tmpc.Split(new string[] { "++" }, StringSplitOptions.None);
                    string duString = string.Empty;
                    if (tmpDu.Length > 0)
                    {
                        for (int duLoop = 0; duLoop < tmpDu.Length; duLoop++)
                        {

                            string tmpDuItem = tmpDu[duLoop];
                            
                            if (tmpDuItem.Contains("=#="))
                            {
                                string[] itemArr = tmpDuItem.Split(new string[] { "=#=" }, StringSplitOptions.None);
                                tmpDuItem = itemArr[0];
                            }
                            
                            duString = duString + tmpDuItem + "\n";
                        }
                    }
                    tmpc = duString;
                }
                else if (tmpc.Contains("=#="))
                {
                    string[] itemArr = tmpc.Split(new string[] { "=#=" }, StringSplitOptions.None);
                    tmpc = itemArr[0];
                }
				
                string tmpSyllable = EkWordManager.getSyllable(item);
                if (tmpSyllable.Length > 0)
                {
                    tmpc = tmpc + "\n\n<color=#e63e31>[音节划分]</color>\n" + tmpSyllable;
                }

				string tmpWordVariant = EkWordManager.getWordVariant(item);
				if(tmpWordVariant.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[单词变形]</color>\n" + tmpWordVariant;
				}
				
				string tmpCigen = EkWordManager.getCigen(item);
				if(tmpCigen.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[单词记忆]</color>\n" + tmpCigen;
				}
				
				string tmpMeanEn = EkWordManager.getMeanEn(item);
				if(tmpMeanEn.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[英文解释]</color>\n" + tmpMeanEn;
				}
				
				string tmpTonggen = EkWordManager.getTonggen(item);
				if(tmpTonggen.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[同根词]</color>\n" + tmpTonggen;
				}
				
				string tmpBranch = EkWordManager.getBranch(item);
				if(tmpBranch.Length > 0){
					tmpc = tmpc + "\n\n<color=#e63e31>[单词派生]</color>\n" + tmpBranch;
				}
				
				string tmpWordSampleEn = EkWordManager.getSampleEn(item);
				
				if(tmpWordSampleEn.Length > 0){
					string tmpWordSampleCn = EkWordManager.getSampleCn(item);
					
					tmpc = tmpc + "\n\n<color=#e63e31>[单词例句]</color>\n" + tmpWordSampleEn + "\n" + tmpWordSampleCn;
				}
				string tmpPrompt = EkWordManager.getPrompt(item);
				string tmpCompact = EkWordManager.getCompact(item);						
				
				if(tmpa.Contains("|")){
					tmpTitle = tmpa.Replace(tmpCompact,tmpPrompt);
				}
                
                tmpContentStr = tmpc + "\n";
                
				string tmpSound = EkWordManager.getSound(item);		
				if(tmpSound.Length > 0){
					tmpTitle = tmpTitle + " [" + tmpSound + "]";
				}
                
            }



            // A null target only makes sure the audio is cached. The detailaudio name lets
            // detailAudioButton play it later.
            this.processMP3(mp3Str, null);
            detailaudio.name = mp3Str;


            if (imageStr.Length> 0 && showImage)
            {

                GameObject tmpDetailImageObj = GameObject.Instantiate(detailimageItem);

                RectTransform tmpRt = tmpDetailImageObj.GetComponent<RectTransform>();

                tmpDetailImageObj.transform.SetParent(detailcontainer.transform, false);

                float tmpsizeDeltaYImage = tmpRt.rect.height;

                // The image gets 20 above and below it. Example: a 300-high image is centred at
                // -170 and leaves the cursor at -340. Without an image the cursor moves down 100
                // instead.
                tmpsizeDeltaY -= (tmpsizeDeltaYImage / 2 + 20);

                Vector3 tmpPosition = new Vector3(0, tmpsizeDeltaY, 0);

                tmpDetailImageObj.transform.localPosition = tmpPosition;

                tmpRt.anchorMin = new Vector2(0.5f, 1f);
                tmpRt.anchorMax = new Vector2(0.5f, 1f);

                tmpsizeDeltaY -= (tmpsizeDeltaYImage / 2 + 20);

                // The sprite is filled in later by a coroutine, from the cache or a download.
                processPicture(imageStr, tmpDetailImageObj);
            }
            else
            {
                tmpsizeDeltaY -= 100;
            }


            GameObject tmpDetailText = GameObject.Instantiate(detailtext);

            RectTransform tmpRtText = tmpDetailText.GetComponent<RectTransform>();

            tmpDetailText.transform.SetParent(detailcontainer.transform, false);

            Text tmpDemoText = tmpDetailText.GetComponent<Text>();

            tmpDemoText.text = tmpTitle;//title
            tmpDemoText.color = new Color(0.219607842f, 0.7215686f, 0.1960784f);

            // The title is centred half its preferred height below the cursor, then the cursor
            // moves past its full height.
            float tmpsizeDeltaYText = tmpDemoText.preferredHeight;

            tmpsizeDeltaY -= (tmpsizeDeltaYText / 2);

            Vector3 tmpPosition2 = new Vector3(0, tmpsizeDeltaY, 0);

            tmpRtText.sizeDelta = new Vector2(rt.rect.width, tmpsizeDeltaYText);
            tmpDetailText.transform.localPosition = tmpPosition2;

            tmpRtText.anchorMin = new Vector2(0.5f, 1f);
            tmpRtText.anchorMax = new Vector2(0.5f, 1f);

            tmpsizeDeltaY -= (tmpsizeDeltaYText / 2);

            GameObject tmpDetailText2 = GameObject.Instantiate(detailtext);

            RectTransform tmpRtText2 = tmpDetailText2.GetComponent<RectTransform>();

            tmpDetailText2.transform.SetParent(detailcontainer.transform, false);

            Text tmpDemoText2 = tmpDetailText2.GetComponent<Text>();
            tmpDemoText2.supportRichText = true;
            tmpDemoText2.lineSpacing = 1.1f;
            if (tmpContentStr.Length > 0)
            {
                tmpDemoText2.text = tmpContentStr;
            }
            else
            {
                // Two spaces keep the content Text from being empty when no section applies.
                tmpDemoText2.text = "  ";
            }

            float tmpsizeDeltaYText2 = tmpDemoText2.preferredHeight;

            // The content block adds a 20 gap above itself and no margin below. The final bottom
            // margin comes from the resize step.
            tmpsizeDeltaY -= (tmpsizeDeltaYText2 / 2 + 20);

            Vector3 tmpPosition3 = new Vector3(0, tmpsizeDeltaY, 0);

            tmpRtText2.sizeDelta = new Vector2(rt.rect.width, tmpsizeDeltaYText2);
            tmpDetailText2.transform.localPosition = tmpPosition3;

            tmpRtText2.anchorMin = new Vector2(0.5f, 1f);
            tmpRtText2.anchorMax = new Vector2(0.5f, 1f);

            tmpsizeDeltaY -= (tmpsizeDeltaYText2 / 2);

           

        }

        // Uses the same rule as the list: grow with a 20 margin, or stay at the recorded viewport
        // height, centred by shifting down half the height.
        string[] sizeParts = detailcontainer.name.Split(new char[] { '_' });
        float containerHeight = float.Parse(sizeParts[1]);
        if (Mathf.Abs(tmpsizeDeltaY) > containerHeight)
        {
            tmpsizeDeltaY -= 20;
            rt.sizeDelta = new Vector2(0, Mathf.Abs(tmpsizeDeltaY));
            detailcontainer.transform.localPosition = new Vector3(0, tmpsizeDeltaY / 2, 0);

        }
        else
        {
            tmpsizeDeltaY = -containerHeight;
            rt.sizeDelta = new Vector2(0, Mathf.Abs(tmpsizeDeltaY));
            detailcontainer.transform.localPosition = new Vector3(0, tmpsizeDeltaY / 2, 0);
        }

        // Fade in.
        fade.SetActive(true);
        // Turning on the fade and setting blocksRaycasts makes the fade layer catch pointer input
        // while the pop-up is open.
        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // Pop-up detail box
        Animation anim = detailbox.GetComponent<Animation>();
        // The detailbox Animation must contain a clip named "Popupdetail".
        AnimationClip clip = detailbox.GetComponent<Animation>().GetClip("Popupdetail");
        anim.clip = clip;

        anim.enabled = true;
        anim.Play();
        detailbox.SetActive(true);
        
        // A null close object tells the coroutine this is the opening animation.
        StartCoroutine(this.waitForDetailFinish(anim, null));
    }

    public void detailAudioButton()
    {
        EkSoundController.Sound.Click();

        this.playAudio(detailaudio);
    }

    /// <summary>
    /// Toggles the stored favourite under the pop-up button's key, then reloads the list row's icon
    /// from PlayerPrefs so both icons agree.
    /// </summary>
    public void detailFavoriteButton()
    {

        EkSoundController.Sound.Click();

        this.processFavorite(detailfavorite);

        this.checkFavorite(currentFavorite);
    }

    public void detailCloseButtonClick()
    {
        EkSoundController.Sound.Click();
        Animation anim = detailbox.GetComponent<Animation>();
        // The closing clip must be named "Popout". The fade and the box are hidden only after it
        // finishes.
        AnimationClip clip = detailbox.GetComponent<Animation>().GetClip("Popout");
        anim.clip = clip;

        anim.enabled = true;
        anim.Play();

        StartCoroutine(this.waitForDetailFinish(anim, detailbox));
    }

    /// <summary>
    /// Checks once per frame until the animation stops. With no close object it sets the fade to
    /// full opacity; otherwise it hides the fade, releases input and deactivates the given object.
    /// </summary>
    private IEnumerator waitForDetailFinish(Animation anim, GameObject closeObject)
    {
        while (anim.isPlaying == true)
        {
            yield return null;
        }
        if (closeObject == null)
        {
            fade.GetComponent<CanvasGroup>().alpha = 1;
        }
        else
        {
            // Pop-out finished. Fade out.
            fade.SetActive(false);
            fade.GetComponent<CanvasGroup>().blocksRaycasts = false;

            // Hide pop-up.
            closeObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns "&lt;+" into "[" and "+&gt;" into "]", so "a&lt;+b+&gt;" becomes "a[b]". It also
    /// replaces every ".,|" with ".&amp;".
    /// </summary>
    public string processFilterMean(string oldStr)
    {
        string tmpReturnStr = oldStr;
        tmpReturnStr = tmpReturnStr.Replace("<+", "[");
        tmpReturnStr = tmpReturnStr.Replace("+>", "]");
        
        if (tmpReturnStr.Contains(".,|"))
        {
            tmpReturnStr = tmpReturnStr.Replace(".,|", ".&");
        }
        return tmpReturnStr;
    }

	/// <summary>
	/// The icon shows as selected whenever the stored favourite list contains the button's name as
	/// a substring.
	/// </summary>
	public void checkFavorite(GameObject sender){

		string tmpFavoriteStr = sender.name;

		string favoriteWordListStr = PlayerPrefs.GetString("favoritewords");

		string tmpSpriteName = "browser/favorite_unselect@2x";

		if (favoriteWordListStr.Contains(tmpFavoriteStr))
        {
            tmpSpriteName = "browser/favorite_select@2x";
        }
		
        Image favoriteImage = sender.GetComponent<Image>();
        Sprite newSprite = Resources.Load(tmpSpriteName, typeof(Sprite)) as Sprite;
        favoriteImage.sprite = newSprite;
	}
	
    public void processFavorite(GameObject favoriteObject)
    {
       string tmpFavoriteStr = favoriteObject.name;
       
        string favoriteWordListStr = PlayerPrefs.GetString("favoritewords");
        
        string tmpSpriteName = "browser/favorite_unselect@2x";
        
        // Adding appends "|" plus the key, and removing deletes every "|" plus key. Example: ""
        // becomes "|k1", then "|k1|k2", and removing k1 leaves "|k2". The result is written to
        // PlayerPrefs at once.
        if (!favoriteWordListStr.Contains(tmpFavoriteStr))
        {

            favoriteWordListStr = favoriteWordListStr + "|" + tmpFavoriteStr;
			
            tmpSpriteName = "browser/favorite_select@2x";
        }
        else
        {
            string storedEntry = "|" + tmpFavoriteStr;
            favoriteWordListStr = favoriteWordListStr.Replace(storedEntry, string.Empty);
        }
        
        Image favoriteImage = favoriteObject.GetComponent<Image>();
        Sprite newSprite = Resources.Load(tmpSpriteName, typeof(Sprite)) as Sprite;
        favoriteImage.sprite = newSprite;
        
        PlayerPrefs.SetString("favoritewords", favoriteWordListStr);

    }

    public void playAudio(GameObject audioObject)
    {
        
        Button tmpAudioBtn = audioObject.GetComponent<Button>();

        Debug.Log(tmpAudioBtn.name);

        // An empty name means the word has no audio, so nothing is loaded.
        if (tmpAudioBtn.name.Length <= 0)
        {
            return;
        }

        this.processMP3(tmpAudioBtn.name, audioObject);
    }

    private void processMP3(string mp3Str, GameObject audioObject)
    {
        if (mp3Str.Length > 0)
        { }
        else { return; }

        // The extension is the text between the first and second '.'. For example, "a/b.mp3" gives
        // ".mp3" and "x.y.mp3" gives ".y". A path with no '.' is ignored.
        if (!mp3Str.Contains(".")) { return; }

        string[] tmpUrlArr = mp3Str.Split(new char[] { '.' });

        string tmpMP3Type = "." + tmpUrlArr[1]; //".mp3";

        string url = "http://media.example/" + mp3Str;

        // The cache file is persistentDataPath, the getUrlHash result for the full URL, and the
        // extension. If that file exists, the download is skipped.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url) + tmpMP3Type))
        {

            StartCoroutine(LoadWebMP3File(mp3Str, audioObject));
        }
        else
        {

            StartCoroutine(LoadLocalMP3(mp3Str, audioObject));
        }
    }
    private IEnumerator LoadWebMP3File(string mp3Str, GameObject audioObject)
    {

        // Nothing is attempted while offline. A later tap tries again, because nothing is cached.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            yield break;
        }


        string[] tmpUrlArr = mp3Str.Split(new char[] { '.' });

        string tmpMP3Type = "." + tmpUrlArr[1]; //".mp3";

        string url = "http://media.example/" + mp3Str;

        WWW www = new WWW(url);
        // The loop below polls the request frame by frame and abandons it after 20 seconds.

        float timer = 0;
        bool failed = false;

        while (!www.isDone)
        {
            if (timer > 20)
            {
                failed = true;
                break;
            }
            timer += Time.deltaTime;

            yield return null;
        }

        // On timeout the request is disposed and nothing is cached or played.
        if (failed)
        {
            www.Dispose();
            yield break;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(string.Format("Failed to load mp3:{0}, {1}", url, www.error));
            yield break;
        }


        byte[] audioData = www.bytes;

        // The raw bytes are cached before playback, so later requests take the local path.
        File.WriteAllBytes(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url) + tmpMP3Type, audioData);

        if (audioObject != null)
        {
            AudioClip audio = www.GetAudioClip();

            AudioSource source = audioObject.GetComponent<AudioSource>();
            // Plays only when a target is given, and it needs an AudioSource on that target.
            // Prefetch calls pass null.
            source.PlayOneShot(audio);
        }

    }

    private IEnumerator LoadLocalMP3(string mp3Str, GameObject audioObject)
    {

        string[] tmpUrlArr = mp3Str.Split(new char[] { '.' });

        string tmpMP3Type = "." + tmpUrlArr[1]; //".mp3";

        string url = "http://media.example/" + mp3Str;

        string filePath = "file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url) + tmpMP3Type;

        WWW www = new WWW(filePath);
        yield return www;

        if (audioObject != null)
        {
            AudioClip audio = www.GetAudioClip();

            AudioSource source = audioObject.GetComponent<AudioSource>();
            source.PlayOneShot(audio);

        }

    }

    private void processPicture(string imageStr, GameObject picObject)
    {
        if (imageStr.Length > 0)
        { }
        else { return; }

        string picUrl = "http://media.example/" + imageStr;

        // Image cache files are named by getUrlHash alone, with no extension.
        if (!System.IO.File.Exists(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(picUrl)))
        {

            StartCoroutine(LoadWebImageFile(picUrl, picObject));
        }
        else
        {

            StartCoroutine(LoadLocalImage(picUrl, picObject));
        }

    }

    /// <summary>
    /// Follows the same offline check, 20-second timeout and error handling as the audio download.
    /// </summary>
    private IEnumerator LoadWebImageFile(string url, GameObject picObject)
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            yield break;
        }

        WWW www = new WWW(url);

        float timer = 0;
        bool failed = false;

        while (!www.isDone)
        {
            if (timer > 20)
            {
                failed = true;
                break;
            }
            timer += Time.deltaTime;

            yield return null;
        }

        if (failed)
        {
            www.Dispose();
            yield break;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
            yield break;
        }


        Texture2D image = www.texture;
        // The downloaded texture is re-encoded as PNG before caching, so the cached file is PNG
        // whatever format was served.
        byte[] pngData = image.EncodeToPNG();

        File.WriteAllBytes(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url), pngData);

        if (picObject != null)
        {
            // The sprite covers the whole texture with a centred pivot and replaces the
            // placeholder image's sprite.
            Sprite sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
            Image itemImage = picObject.GetComponent<Image>();
            itemImage.sprite = sprite;
        }
    }

    private IEnumerator LoadLocalImage(string url, GameObject picObject)
    {

        string filePath = "file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url);

        WWW www = new WWW(filePath);
        yield return www;

        // With a null target the cached file is read but not shown.
        if (picObject != null)
        {
            Sprite sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
            Image itemImage = picObject.GetComponent<Image>();
            itemImage.sprite = sprite;
        }
    }

}
