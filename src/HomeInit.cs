/*
 * Runs the home screen. Awake loads EkPrefix data and localization, seeds the lesson prefs once
 * per settings version, and stores each scroll container's size in its name for later layout.
 * Button handlers open a box by playing a named clip on its Animation while the fade overlay
 * blocks raycasts. Coroutines wait for a clip to stop before hiding or reopening a box, which is
 * how tapping a row closes its list and then opens the word detail. Gold, favourites, share,
 * reminder and music state live in PlayerPrefs strings, and word audio and pictures are cached
 * under persistentDataPath by URL hash.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine.Events;

/// <summary>
/// Holds the Inspector references of the home scene and the state shared by the search list, the
/// favourites list and the word detail box. Most public methods are button handlers, and several
/// flows end in coroutines started on this component.
/// </summary>
public class HomeInit : MonoBehaviour
{
	/// <summary>
	/// Passed to WELREVIO.Panel.createPanel when the word-part and sentence-part panels are built.
	/// </summary>
	public AnimationClip popupClip;

	/// <summary>
	/// Prefab instantiated by popDiamondAnimation for every reward or cost pop. Each copy is
	/// destroyed 2.5 seconds later.
	/// </summary>
	public GameObject popDiamond;
	/// <summary>
	/// Parent for runtime-spawned overlays: diamond pops, balloons and fruit.
	/// </summary>
	public GameObject parentCanvas;
	/// <summary>
	/// Image whose sprite shows the sound-on or sound-off icon; resetMusic and musicButton swap it.
	/// </summary>
	public GameObject bgmusic;

	/// <summary>
	/// Shared overlay behind every popup box. Openers set its CanvasGroup.blocksRaycasts to true so
	/// taps cannot reach the home buttons behind a box, and closers set it back to false.
	/// </summary>
	public GameObject fade;

	public GameObject menubox;

    public GameObject learnMenu;

	public GameObject sharebox;

	public GameObject searchbox;

	public GameObject newwordbox;

	public GameObject timemodebox;

	/// <summary>
	/// Holds the InputField whose text textValueChange reads on each edit.
	/// </summary>
	public GameObject searchText;

    public GameObject placeholder;

	public GameObject goldText;

    public GameObject learncategory;

    public GameObject learnbook;

	/// <summary>
	/// Content object of the search scroll view. Awake renames it to "width_height" so searchWord
	/// can later parse the minimum height back out of its name.
	/// </summary>
	public GameObject container;

	public GameObject searchtitle;

	public GameObject searchcontent;

	public GameObject allfavorite;

	public GameObject playnewword;

	/// <summary>
	/// Content object of the favourites scroll view. Like container, its name carries
	/// "width_height" for createNewWordScroll.
	/// </summary>
	public GameObject newwordcontainer;

	public static HomeInit Click;

	/// <summary>
	/// Favourite-toggle objects of the currently built favourites list, in row order.
	/// waitForCloseFinish sets it to null when a box closes without opening a detail, and
	/// processFavorite treats non-null as "favourites list is showing".
	/// </summary>
	private List<GameObject> newwordList;
	/// <summary>
	/// Words behind the favourites rows, indexed by row number; popwordDetailBox reads it when
	/// detailType is DETAIL_TYPE_NEWWORD.
	/// </summary>
	private List<WordData.ZTOEFWORD> newwordArray;
	/// <summary>
	/// Stored favourite keys that resolved to at least one word, in the order they were found. Row
	/// i of the favourites list takes favoriteOKList[i] as its key.
	/// </summary>
	private List<string> favoriteOKList;

	/// <summary>
	/// State of the "select all favourites" toggle. Awake starts it as true, and
	/// resetAllFavoriteButton flips it.
	/// </summary>
	private bool isFavorite;

	/// <summary>
	/// Built on the first createWordPop call and kept, so later calls only replay its popup clip.
	/// </summary>
	private WELREVIO.Panel wordPanel;

    private WELREVIO.Panel sentencePanel;

	public GameObject detailbox;

	public GameObject detailaudio;

	public GameObject detailfavorite;

	public GameObject detailcontainer;

	public GameObject detailimageItem;

	public GameObject detailtext;

	/// <summary>
	/// Favourite button of the row that opened the detail box. detailFavoriteButton refreshes its
	/// icon so the list row matches the detail toggle.
	/// </summary>
	private GameObject currentFavorite;

	private GameObject currentDetailWord;

	/// <summary>
	/// Words shown by the last search, in display order; a row's index into it is stored in the
	/// row's content Text name.
	/// </summary>
	private List<WordData.ZTOEFWORD> searchResultArray;

	private int titleLength = 25;
	private int contentLength = 32;

	/// <summary>
	/// DETAIL_TYPE_SEARCH and DETAIL_TYPE_NEWWORD choose which list a detail index refers to and
	/// which box waitForDetailFinish reopens afterwards.
	/// </summary>
	private int DETAIL_TYPE_SEARCH = 1;
	private int DETAIL_TYPE_NEWWORD = 2;

	private int detailType;

	/// <summary>
	/// Row index, as a string, of the word whose detail is pending. contentButtonClick sets it and
	/// waitForCloseFinish passes it to popwordDetailBox.
	/// </summary>
	private string detailIndexStr;

	/// <summary>
	/// Set by contentButtonClick so that the next finished close opens the detail box instead of
	/// clearing newwordList.
	/// </summary>
	private bool isPopDetail;

	/// <summary>
	/// Last share button pressed. Its "share_N" name gives processShareStatus the channel number.
	/// </summary>
	private GameObject currentShareObject;

	/// <summary>
	/// File name passed to Application.CaptureScreenshot; the share code looks for the file under
	/// persistentDataPath.
	/// </summary>
	private string ScreenshotName = "screenshot.png";

    /// <summary>
    /// appName and resultCode are filled by receiverShare or receiverShareIOS and cleared after
    /// every share result.
    /// </summary>
    private string appName = string.Empty;

    private string resultCode = string.Empty;

    public GameObject facebookadpanel;

    public GameObject fruit;

    public GameObject icecrash;

    /// <summary>
    /// Countdown decremented in Update and reset to 3 seconds whenever it drops below one frame's
    /// time.
    /// </summary>
    private float lastMissileFruit;

	// Show the help box
	public GameObject helpbox;

	// Show the rate box
	public GameObject ratebox;

	public GameObject gifratebox;

	public GameObject rateContent;

	public GameObject lawBox;
	public GameObject lawacceptButton;
	public GameObject vidoeBox;
	public GameObject advidoeText;


	public GameObject restoreBtn;

	public GameObject restoreBox;

	public GameObject restoreText;

	/// <summary>
	/// Media names collected while a list is built; searchWord and createNewWordScroll replace both
	/// lists on every build.
	/// </summary>
	private List<string> mp3List;
	private List<string> imageList;

	//test
	public GameObject logtext;

	/// <summary>
	/// logindex2 selects which data set testData1 loads next, cycling 1 to 4.
	/// </summary>
	int logindex = 1;
    int logindex2 = 1;
    int logindex3 = 1;

	/// <summary>
	/// Set to true when the store page is opened from the rate box or the channel-8 share button.
	/// </summary>
	private bool isRate;

	public GameObject balloon;


	/// <summary>
	/// Order matters here. EkPrefix data and localization must load before resetLanguage reads
	/// currentLanguageValues, and initNewVersion must run before initLearnBook because it may
	/// rewrite the lesson prefs that initLearnBook reads.
	/// </summary>
	void Awake ()
	{
		Debug.Log("HomeInit awake");
		EkPrefix.initAllGameData();

		EkPrefix.initLocalization();
			
		this.isPopDetail = false;
		this.detailType = DETAIL_TYPE_SEARCH;

		initNewVersion();

		refreshGold();

		resetMusic();

        resetRestore();

        resetPad();

		resetLanguage();

		initLearnBook();

		this.isFavorite = true;

		this.lastMissileFruit = 0;
		this.isRate = false;

		//search box find the best name, so process the rect.
		RectTransform searchRectTransform = container.GetComponent<RectTransform>();
		// The rect size is encoded into the name, for example a 640 by 900 rect becomes "640_900".
		// searchWord, createNewWordScroll and popwordDetailBox split this at '_' and parse index 1
		// as the minimum content height.
		container.name = searchRectTransform.rect.width+"_"+searchRectTransform.rect.height;

		RectTransform newwordRectTransform = newwordcontainer.GetComponent<RectTransform>();
		newwordcontainer.name = newwordRectTransform.rect.width+"_"+newwordRectTransform.rect.height;

		RectTransform detailRectTransform = detailcontainer.GetComponent<RectTransform>();
		detailcontainer.name = detailRectTransform.rect.width+"_"+detailRectTransform.rect.height;
        
        // The connectivity probe is only started when a network is reachable. Otherwise
        // EkPrefix.openGoogle keeps its current value and no ad row is added to lists.
        if (Application.internetReachability == NetworkReachability.NotReachable) {

        } else {
            StartCoroutine(isConnected()); 
        }

		showLog();
			
	}

	//test
	public void showLog(){
		// Writes a fixed prefix plus the screen height into the log text.
		Text logText = logtext.GetComponent<Text>();
		logText.text = "aaa" + Screen.height ;
	}

	/// <summary>
	/// EkPrefix.isBalloon is set before the balloon prefab is instantiated. SetParent with false
	/// keeps the prefab's local layout inside parentCanvas.
	/// </summary>
	public void showBalloon(bool isOK = false){
		EkPrefix.isBalloon = isOK;
		GameObject tmp = Instantiate(balloon);
		tmp.transform.SetParent(parentCanvas.transform, false);
	}


	/// <summary>
	/// Appends the incoming result string to the log text.
	/// </summary>
	public void receiverInterstitial(string theresultStr){
		Text logText = logtext.GetComponent<Text>();
		logText.text += theresultStr;
	}

	/// <summary>
	/// Hides the restore button; Awake calls this once.
	/// </summary>
	public void resetRestore(){
		restoreBtn.SetActive(false);
	}

    /// <summary>
    /// Rebuilds the learn-book labels from the lesson prefs. For example, the category label is
    /// EkPrefix.getBookCategory of "lessoncategory", plus " - " and the subcategory when
    /// "lessonsubcategory" is non-empty. That label is also stored in
    /// EkPrefix.currentLearnCategory.
    /// </summary>
    public void initLearnBook(){

        EkPrefix.currentSqliteName = PlayerPrefs.GetString("lessonbooksqlite");
        string currentCategory = PlayerPrefs.GetString("lessoncategory");
        string currentSubCategory = PlayerPrefs.GetString("lessonsubcategory");
        string showbookcate = EkPrefix.getBookCategory(currentCategory);
        if(currentSubCategory.Length > 0){
            showbookcate = showbookcate + " - " + currentSubCategory;
        }
        string currentBookName = PlayerPrefs.GetString("lessonbookname");

        Text categoryText = learncategory.GetComponent<Text>();
        categoryText.text = showbookcate;
        EkPrefix.currentLearnCategory = showbookcate;
        Text bookText = learnbook.GetComponent<Text>();
        bookText.text = currentBookName;

        string lessonwordsentence = PlayerPrefs.GetString("lessonwordsentence");
        // "lessonwordsentence" holds three '_'-separated fields. For example, "57_6_0" gives
        // currentBook "57", and waitForLearnFinish reads 6 as the word count and 0 as the sentence
        // count.
        string[] tempArr = lessonwordsentence.Split(new char[] {'_'});
        EkPrefix.currentBook = tempArr[0];

    }

	public void resetPad(){
		Debug.Log("=======resetPad"+Screen.width);
	}

	/// <summary>
	/// Runs its body whenever "newversion" is not "3", including on a first install where it is
	/// empty. It overwrites the lesson prefs with a default book, clears all favourites and opens
	/// lawBox.
	/// </summary>
	public void initNewVersion(){

			string initStr = PlayerPrefs.GetString("newversion");
			if(initStr.CompareTo("3") != 0){
				string sqliteName = "rjpepthree";
				PlayerPrefs.SetString("lessoncategory", sqliteName);

				string wordsentence = "57_6_0";
				PlayerPrefs.SetString("lessonwordsentence", wordsentence);

				string finaldata = "\u4e09\u5e74\u7ea7";
				PlayerPrefs.SetString("lessonsubcategory", finaldata);

				string bsqlite = "elementaryrjpepthreeek31.sqlite";
				PlayerPrefs.SetString("lessonbooksqlite", bsqlite);

				string bname = "\u4e09\u5e74\u7ea7\u4e0a\u518c (\u4e09\u5e74\u7ea7\u8d77\u70b9)";

				PlayerPrefs.SetString("lessonbookname", bname);

				string tempwords = string.Empty;
				PlayerPrefs.SetString("favoritewords", tempwords);

                //tip
                fade.SetActive(true);
                fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

                Animation anim = lawBox.GetComponent<Animation>();
                anim.clip = lawBox.GetComponent<Animation>().GetClip("Poptop");
                anim.enabled = true;
                anim.Play();
                lawBox.SetActive(true);


				// Marking the version as "3" makes later launches skip the reset, so favourites
				// survive from then on.
				PlayerPrefs.SetString("newversion", "3");

			}
			
	}

	/// <summary>
	/// Reopens lawBox on demand. The accept button is hidden once "newversion2" is "1", meaning the
	/// one-time bonus has been taken.
	/// </summary>
	public void showNewVersion(){
        //sound
        EkSoundController.Sound.Click();

        string youhui2 = PlayerPrefs.GetString("newversion2");
        if (youhui2.CompareTo ("1") == 0) {

            lawacceptButton.SetActive(false);
        }

        fade.SetActive(true);
        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation anim = lawBox.GetComponent<Animation>();
        anim.clip = lawBox.GetComponent<Animation>().GetClip("Poptop");
        anim.enabled = true;
        anim.Play();
        lawBox.SetActive(true);
                   

	}

	/// <summary>
	/// Shows lawBox only when "lawnotification" is exactly "0"; any other value, including empty,
	/// keeps it hidden.
	/// </summary>
	public void initLaw(){

        string lawNoti = PlayerPrefs.GetString("lawnotification");
		if(lawNoti.CompareTo ("0") == 0) {

            fade.SetActive(true);
            fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

            Animation anim = lawBox.GetComponent<Animation>();
            anim.clip = lawBox.GetComponent<Animation>().GetClip("Poptop");
            anim.enabled = true;
            anim.Play();
            lawBox.SetActive(true);

        } else {
            lawBox.SetActive(false);
        }
	}

	/// <summary>
	/// Grants the one-time 50 gold only when "newversion2" is "0", then stores "1" and hides the
	/// button. An empty pref does not match "0", so no bonus is given in that case.
	/// </summary>
	public void lawButtonClick(){
		//sound
		EkSoundController.Sound.Click();

		string youhui2 = PlayerPrefs.GetString("newversion2");
		if (youhui2.CompareTo ("0") == 0) {
			saveGold (true, 50);
			PlayerPrefs.SetString ("newversion2", "1");

			lawacceptButton.SetActive(false);
		}

	}

	/// <summary>
	/// Opens the video box with the same fade and "Poptop" pattern as the other boxes.
	/// </summary>
	public void showVideoBox(){
		//sound
		EkSoundController.Sound.Click();

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = vidoeBox.GetComponent<Animation>();
		anim.clip = vidoeBox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		vidoeBox.SetActive(true);
	}

	/// <summary>
	/// Sets openGoogle to false first, so the flag is true only after a full successful fetch of
	/// the probe image.
	/// </summary>
	IEnumerator isConnected(){

		EkPrefix.openGoogle = false;
		WWW www = new WWW("https://www.facebook.com/rsrc.php/v3/yb/r/1yW3P0Jzi86.png");



		float timer = 0;
		bool failed = false;

		// Polls the request once per frame and adds deltaTime each time. After more than 10
		// seconds the request is disposed and openGoogle stays false.
		while (!www.isDone)
		{
			if (timer > 10) {
				failed = true;
				break;
			}

			timer += Time.deltaTime;
			yield return null;
		}

		if (failed) {
			www.Dispose();
			yield break;
		}

		// A completed request that still carries an error also leaves openGoogle false.
		if(!string.IsNullOrEmpty(www.error))
		{
			yield break;
		}

		EkPrefix.openGoogle = true;

	}

	/// <summary>
	/// Each key used here must exist in EkPrefix.currentLanguageValues, or the dictionary lookup
	/// throws.
	/// </summary>
	public void resetLanguage(){
		Text placeholderText = placeholder.GetComponent<Text>();
		placeholderText.text = EkPrefix.currentLanguageValues["Search_0"];

		Text rateContentText = rateContent.GetComponent<Text>();
		rateContentText.text = EkPrefix.currentLanguageValues["Rate_0"];

		Text advideotext = advidoeText.GetComponent<Text>();
		advideotext.text = EkPrefix.currentLanguageValues ["Removead_1"];

	}

	/// <summary>
	/// Shows the raw "purchasegold" string without formatting, and does nothing if goldText is not
	/// assigned.
	/// </summary>
	public void refreshGold(){
		if(goldText != null) {
			string sum = PlayerPrefs.GetString("purchasegold");
			Text goldStr = goldText.GetComponent<Text> ();
			goldStr.text = sum;
		}
	}

	/// <summary>
	/// The pop animation starts before the balance changes. The stored string must parse as an
	/// integer, because int.Parse throws on empty or non-numeric text. For example, 40 stored plus
	/// 9 saves "49" and refreshes the label.
	/// </summary>
	public void saveGold(bool isPlus, int gold){

		popDiamondAnimation(isPlus, gold);

		string goldcount = PlayerPrefs.GetString("purchasegold");

		int goldtemp = int.Parse(goldcount);
		if(isPlus){
			goldtemp += gold;
		} else {
			goldtemp -= gold;
		}

		PlayerPrefs.SetString("purchasegold", goldtemp.ToString());

		refreshGold();

	}

    /// <summary>
    /// Saves the balance at once and then spreads the animation out. When gold is 99 or more it
    /// shows three +33 pops 0.2 seconds apart instead of one pop; otherwise it shows a single pop
    /// of the given amount.
    /// </summary>
    IEnumerator saveGold2(bool isPlus, int gold){

        string goldcount = PlayerPrefs.GetString("purchasegold");

        int goldtemp = int.Parse(goldcount);
        if(isPlus){
            goldtemp += gold;
        } else {
            goldtemp -= gold;
        }

        PlayerPrefs.SetString("purchasegold", goldtemp.ToString());

        refreshGold();

        if (gold >= 99) {
            popDiamondAnimation(isPlus, 33);
            yield return  new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
            yield return  new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
        } else {
            popDiamondAnimation(isPlus, gold);
        }  

    }

	/// <summary>
	/// Maps an amount to a pop sprite. Only 3, 6, 33 and 50 have separate minus sprites; 10, 20, 35
	/// and 300 use minus sprites whatever plus is. Amounts not listed, such as 7, keep the default
	/// p1 sprite.
	/// </summary>
	public void popDiamondAnimation(bool plus, int coin){
		GameObject diamond = Instantiate (popDiamond);

		Image iconimage = diamond.GetComponent<Image>();
		string iconfile = "diamonds/pop_p1@2x";
		switch (coin) {
		case 1:
			iconfile = "diamonds/pop_p1@2x";
			break;
		case 2:
			iconfile = "diamonds/pop_p2@2x";
			break;
		case 3:
			if (plus) {
				iconfile = "diamonds/pop_p3@2x";
			} else {
				iconfile = "diamonds/pop_m3@2x";
			}

			break;
		case 4:
			iconfile = "diamonds/pop_p4@2x";
			break;
		case 5:
			iconfile = "diamonds/pop_p5@2x";
			break;
		case 6:
			if (plus) {
				iconfile = "diamonds/pop_p6@2x";
			} else {
				iconfile = "diamonds/pop_m6@2x";
			}
			break;
		case 9:
			iconfile = "diamonds/pop_p9@2x";
			break;
		case 30:
			iconfile = "diamonds/pop_p30@2x";
			break;
		case 10:
			iconfile = "diamonds/pop_m10@2x";
			break;
		case 20:
			iconfile = "diamonds/pop_m20@2x";
			break;
		case 33:
			if (plus) {
				iconfile = "diamonds/pop_p33@2x";
			} else {
				iconfile = "diamonds/pop_m33@2x";
			}

			break;
		case 35:
			iconfile = "diamonds/pop_m35@2x";
			break;
		case 50:
				if (plus) {
					iconfile = "diamonds/pop_p50@2x";
				} else {
					iconfile = "diamonds/pop_m50@2x";
				}

			break;
		case 300:
			iconfile = "diamonds/pop_m300@2x";
			break;

		default:
			break;
		}
		// Resources.Load returns null if the path has no sprite, which leaves the Image with no
		// sprite.
		Sprite iconsprite = Resources.Load(iconfile, typeof(Sprite)) as Sprite;
		iconimage.sprite = iconsprite;

		diamond.transform.SetParent (parentCanvas.transform, false);

		Animation iconanim = diamond.GetComponent<Animation>();
		iconanim.enabled = true;
		iconanim.Play();

		//icondestroy
		Destroy(diamond, 2.5f);

	}

	public void MenuLessonScene(){
		//sound
		EkSoundController.Sound.mainClick();
        // The menu page is stored in EkPrefix before the scene loads.
        EkPrefix.currentMenuPage = EkPrefix.WORD_PAGE;

		SceneManager.LoadScene("MenuLessonScene");
	}

    public void MenuLevelScene(){
        EkSoundController.Sound.mainClick();

        SceneManager.LoadScene("MenuLevelScene");
    }

	public void AlphabetScene(){
		//sound
		EkSoundController.Sound.mainClick();
        EkPrefix.currentMenuPage = EkPrefix.ALPHABET_PAGE;

		SceneManager.LoadScene("AlphabetScene");
	}
    public void BookScene(){
        EkSoundController.Sound.mainClick();

        SceneManager.LoadScene("BookScene");
    }

    public void DakaScene(){
        EkSoundController.Sound.mainClick();

        SceneManager.LoadScene("DakaScene");
    }

	public void HowtoplayScene(){
		//sound
		EkSoundController.Sound.mainClick();

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = helpbox.GetComponent<Animation>();
		anim.clip = helpbox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		helpbox.SetActive(true);
	}
    
    /// <summary>
    /// When the panel already exists it is only replayed, so a second call with a different
    /// wordcount does not change the buttons.
    /// </summary>
    public void createWordPop(int wordcount){

        if (wordPanel != null) {

            Animation anim = wordPanel.panelObject.GetComponent<Animation>();
            anim.clip = wordPanel.panelObject.GetComponent<Animation>().GetClip("Popup");
            anim.enabled = true;
            anim.Play();
            wordPanel.panelObject.SetActive(true);

            return;
        }

        // One button per started block of 99 words. For example, 250 words gives 250/99 = 2 with a
        // remainder of 52, so 3 buttons.
        int allMenuButton = wordcount / 99;
        int remainder = wordcount - allMenuButton * 99;
        if (remainder > 0) {
            allMenuButton++;
        }

        // Rows hold two buttons each, so this rounds up: 3 buttons make 2 rows, and 5 buttons make
        // 3 rows.
        int rowCount = allMenuButton / 2 + (allMenuButton%2 > 0 ? 1 : 0) ;
       
        // The background grows with the row count: 1 or 2 rows use bg_1, 3 rows bg_2, 4 rows bg_3,
        // and more rows bg_4.
        string box_image_file = "home_image/main_word_or_sentence_bg_4@2x";
        if (rowCount <= 2) {
            box_image_file = "home_image/main_word_or_sentence_bg_1@2x";
        } else if(rowCount == 3){
            box_image_file = "home_image/main_word_or_sentence_bg_2@2x";
        } else if(rowCount == 4){
            box_image_file = "home_image/main_word_or_sentence_bg_3@2x";
        }
        string box_close_file = "generalimage/menuclose@2x";
        string box_title_file = "generalimage/menu_word_title@2x";
            
        wordPanel = new WELREVIO.Panel ();
        wordPanel.createPanel("wordPart", box_image_file, box_close_file, box_title_file, popupClip, "UI");

        Button closebt = wordPanel.closeButton.GetComponent<Button>();
        closebt.onClick.AddListener(delegate{  
            panelClick(wordPanel.panelObject);  
        });  

        float xPos = 0f;
        float yPos = 0f;
        RectTransform titRectTransform = wordPanel.titleObject.GetComponent<RectTransform>();
        // Start point: one button is centred at (0,0). Two buttons stack down from 20 below the
        // title. Three or more form a left-anchored two-column grid starting at x = 55.
        if (allMenuButton <= 1) {
        }else if (allMenuButton == 2) {
            yPos = titRectTransform.anchoredPosition.y - 20f;
        } else {//rowCount >= 2
            xPos = 55f;
            yPos = titRectTransform.anchoredPosition.y - 20f;
        }

        for (int i = 0; i < allMenuButton; i++) {

            string buttonName = "menu_word_part_"+(i+1);

            string imageFile = "menuwordpart/menu_word_part_"+(i+1)+"@2x";
            GameObject contentObject = WELREVIO.UI.createButton (buttonName, imageFile);
            WELREVIO.UI.Parent(wordPanel.panelObject,contentObject);
            contentObject.transform.localScale = wordPanel.panelObject.transform.localScale;

            RectTransform contentRectTransform = contentObject.GetComponent<RectTransform>();
            // Every even index after the first starts a new row. x goes back to 55 and y drops by
            // one button height plus 20.
            if ((i%2) == 0) { 
                if (i != 0) { //0 2 4 ..
                    xPos = 55f;
                    yPos = yPos - contentRectTransform.rect.height - 20f;
                }
            }

            if (allMenuButton <= 1) {
                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0.5f,0.5f);
                contentRectTransform.anchorMax = new Vector2(0.5f,0.5f);
            }else if (allMenuButton == 2) {
                Debug.Log(wordPanel.titleObject.transform.localPosition);
                yPos = yPos - contentRectTransform.rect.height;

                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0.5f,1f);
                contentRectTransform.anchorMax = new Vector2(0.5f,1f);

                yPos = yPos - 20f; 
            } else {//rowCount >= 2
                // For the grid, x moves to the button's centre before placing it, then past the
                // other half plus a 25-unit gap. The second column therefore starts 25 right of
                // the first button's edge.
                xPos += contentRectTransform.rect.width / 2f;
                if (i == 0) {
                    yPos = yPos - contentRectTransform.rect.height;
                }
                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0f,1f);
                contentRectTransform.anchorMax = new Vector2(0f,1f);

                xPos += contentRectTransform.rect.width/2f + 25f;
            }

            // The "wordPart_N" name is what wordPartClick parses, so both must keep the same
            // format.
            contentObject.name = "wordPart_"+(i+1);
            Button btn = contentObject.GetComponent<Button>();
            btn.onClick.AddListener(delegate{  
                wordPartClick(contentObject);  
            });  
        }
    }

    /// <summary>
    /// Turns "wordPart_N" into level N-1 relative to PAGE101. For example, "wordPart_3" sets
    /// parentLevel to PAGE101 + 2 before loading the level menu.
    /// </summary>
    public void wordPartClick(GameObject sender){
        Debug.Log("wordPartClick "+sender.name);
        string[] tmpArr = sender.name.Split (new char[] { '_' });
        string tmpStr = tmpArr [1];
        Debug.Log("wordPartClick tmpStr"+tmpStr);
        int level = int.Parse(tmpStr) - 1;

        EkPrefix.parentLevel = EkPrefix.PAGE101 + level;
        EkPrefix.currentMenuPage = EkPrefix.PAGE101;
        MenuLevelScene();
    }


    /// <summary>
    /// Same layout and caching as createWordPop, but with the sentence title, "menusentencepart"
    /// images and "sentencePart_N" names.
    /// </summary>
    public void createSentencePop(int sentencecount){

        if (sentencePanel != null) {

            Animation anim = sentencePanel.panelObject.GetComponent<Animation>();
            anim.clip = sentencePanel.panelObject.GetComponent<Animation>().GetClip("Popup");
            anim.enabled = true;
            anim.Play();
            sentencePanel.panelObject.SetActive(true);

            return;
        }

        int allMenuButton = sentencecount / 99;
        int remainder = sentencecount - allMenuButton * 99;
        if (remainder > 0) {
            allMenuButton++;
        }

        int rowCount = allMenuButton / 2 + (allMenuButton%2 > 0 ? 1 : 0) ;

        string box_image_file = "home_image/main_word_or_sentence_bg_4@2x";
        if (rowCount <= 2) {
            box_image_file = "home_image/main_word_or_sentence_bg_1@2x";
        } else if(rowCount == 3){
            box_image_file = "home_image/main_word_or_sentence_bg_2@2x";
        } else if(rowCount == 4){
            box_image_file = "home_image/main_word_or_sentence_bg_3@2x";
        }
        string box_close_file = "generalimage/menuclose@2x";
        string box_title_file = "generalimage/menu_sentence_title@2x";

        sentencePanel = new WELREVIO.Panel ();
        sentencePanel.createPanel("sentencePart", box_image_file, box_close_file, box_title_file, popupClip, "UI");

        Button closebt = sentencePanel.closeButton.GetComponent<Button>();
        closebt.onClick.AddListener(delegate{  
            panelClick(sentencePanel.panelObject);  
        });  

        float xPos = 0f;
        float yPos = 0f;
        RectTransform titRectTransform = sentencePanel.titleObject.GetComponent<RectTransform>();
        if (allMenuButton <= 1) {
        }else if (allMenuButton == 2) {
            yPos = titRectTransform.anchoredPosition.y - 20f;
        } else {//rowCount >= 2
            xPos = 55f;
            yPos = titRectTransform.anchoredPosition.y - 20f;
        }

        for (int i = 0; i < allMenuButton; i++) {

            string buttonName = "menu_sentence_part_"+(i+1);

            string imageFile = "menusentencepart/menu_sentence_part_"+(i+1)+"@2x";
            GameObject contentObject = WELREVIO.UI.createButton (buttonName, imageFile);
            WELREVIO.UI.Parent(sentencePanel.panelObject,contentObject);
            contentObject.transform.localScale = sentencePanel.panelObject.transform.localScale;

            RectTransform contentRectTransform = contentObject.GetComponent<RectTransform>();
            if ((i%2) == 0) { 
                if (i != 0) { //0 2 4 ..
                    xPos = 55f;
                    yPos = yPos - contentRectTransform.rect.height - 20f;
                }
            }

            if (allMenuButton <= 1) {
                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0.5f,0.5f);
                contentRectTransform.anchorMax = new Vector2(0.5f,0.5f);
            }else if (allMenuButton == 2) {
                Debug.Log(sentencePanel.titleObject.transform.localPosition);
                yPos = yPos - contentRectTransform.rect.height;

                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0.5f,1f);
                contentRectTransform.anchorMax = new Vector2(0.5f,1f);

                yPos = yPos - 20f; 
            } else {//rowCount >= 2
                xPos += contentRectTransform.rect.width / 2f;
                if (i == 0) {
                    yPos = yPos - contentRectTransform.rect.height;
                }
                contentObject.transform.localPosition = new Vector3 (xPos, yPos, 0f);
                contentRectTransform.anchorMin = new Vector2(0f,1f);
                contentRectTransform.anchorMax = new Vector2(0f,1f);

                xPos += contentRectTransform.rect.width/2f + 25f;
            }

            contentObject.name = "sentencePart_"+(i+1);
            Button btn = contentObject.GetComponent<Button>();
            btn.onClick.AddListener(delegate{  
                sentencePartClick(contentObject);  
            });  
        }

    }

    /// <summary>
    /// Turns "sentencePart_N" into parentLevel PAGE201 + N - 1, then loads the level menu.
    /// </summary>
    public void sentencePartClick(GameObject sender){
        Debug.Log("sentencePartClick "+sender.name);
        string[] tmpArr = sender.name.Split (new char[] { '_' });
        string tmpStr = tmpArr [1];
        Debug.Log("sentencePartClick tmpStr"+tmpStr);
        int level = int.Parse(tmpStr) - 1;

        EkPrefix.parentLevel = EkPrefix.PAGE201 + level;
        EkPrefix.currentMenuPage = EkPrefix.PAGE201;
        MenuLevelScene();
    }

	/// <summary>
	/// Hides the panel and stops the fade from blocking taps. The fade object itself is left
	/// active.
	/// </summary>
	public void panelClick(GameObject sender){
		EkSoundController.Sound.Click();

		fade.GetComponent<CanvasGroup>().blocksRaycasts = false;
		sender.SetActive(false);

		Debug.Log(sender.name);
	}

    /// <summary>
    /// Closes the learn menu and then, through waitForLearnFinish index 1, either opens the
    /// word-part panel or goes straight to the level menu. Because the index is not 0, the fade
    /// keeps blocking until a panel or scene takes over.
    /// </summary>
    public void popWordPart(){
        //sound
        EkSoundController.Sound.mainClick();

        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation anim = learnMenu.GetComponent<Animation>();
        anim.clip = learnMenu.GetComponent<Animation>().GetClip("Popout");
        anim.enabled = true;
        anim.Play();

        StartCoroutine(waitForLearnFinish(anim, 1));
    }

    /// <summary>
    /// Same as popWordPart but for sentences, index 2.
    /// </summary>
    public void popSentencesPart(){
        //sound
        EkSoundController.Sound.mainClick();

        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation anim = learnMenu.GetComponent<Animation>();
        anim.clip = learnMenu.GetComponent<Animation>().GetClip("Popout");
        anim.enabled = true;
        anim.Play();

        StartCoroutine(waitForLearnFinish(anim, 2));
    }

    /// <summary>
    /// Opens the learn menu with the "Popup" clip and blocks taps behind it.
    /// </summary>
    public void learnPopUp(){
        //sound
        EkSoundController.Sound.mainClick();

        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation anim = learnMenu.GetComponent<Animation>();
        anim.clip = learnMenu.GetComponent<Animation>().GetClip("Popup");
        anim.enabled = true;
        anim.Play();
        learnMenu.SetActive (true);
    }

    /// <summary>
    /// Index 0 tells waitForLearnFinish to release the fade's raycast block after the clip ends.
    /// </summary>
    public void learnPopOut(){
        //sound
        EkSoundController.Sound.Click();

        Animation anim = learnMenu.GetComponent<Animation>();
        anim.clip = learnMenu.GetComponent<Animation>().GetClip("Popout");
        anim.enabled = true;
        anim.Play();

        StartCoroutine(waitForLearnFinish(anim, 0));
    }

    /// <summary>
    /// Polls isPlaying each frame, so anything placed after the loop runs only once the clip has
    /// stopped.
    /// </summary>
    IEnumerator waitForLearnFinish(Animation anim, int index){
        while(anim.isPlaying){
            yield return null;
        }

        if (index == 0) {
            fade.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }    

        learnMenu.SetActive (false);

        string lessonwordsentence = PlayerPrefs.GetString("lessonwordsentence");
        string[] tempArr = lessonwordsentence.Split(new char[] { '_' });
        // A count of 100 or more opens the part chooser. A smaller count goes directly to the
        // first level. For example, "57_6_0" has 6 words, so MenuLevelScene opens at PAGE101.
        if (index == 1) {

            int count = int.Parse(tempArr[1]);
            if(count >= 100){
                createWordPop(count);
            } else {
                EkPrefix.parentLevel = EkPrefix.PAGE101;
                EkPrefix.currentMenuPage = EkPrefix.PAGE101;
                MenuLevelScene();
            }
        } else if (index == 2) {

            int count = int.Parse(tempArr[2]);
            if(count >= 100){
                createSentencePop(count);
            } else {
                EkPrefix.parentLevel = EkPrefix.PAGE201;
                EkPrefix.currentMenuPage = EkPrefix.PAGE201;
                MenuLevelScene();
            }        

        }
    }

	/// <summary>
	/// Share buttons are children named "share_N", and "sharemode" holds the channel digits already
	/// rewarded. A rewarded channel shows its unselect sprite and has its Button disabled. Channel
	/// 8 is the exception: it stays clickable.
	/// </summary>
	public void resetShare(){
		string sharemode = PlayerPrefs.GetString ("sharemode");
		List<GameObject> objList = new List<GameObject>();
		foreach(Transform child in sharebox.transform){  
			GameObject objChild =  child.gameObject;  
			if (objChild.name.Contains("share_")) {
				objList.Add (objChild);
			}
		}
		for (int i = 0; i < objList.Count; i++) {
			GameObject currentObject = objList[i];

			string[] tmpArr = currentObject.name.Split (new char[] { '_' });
			string tmpStr = tmpArr [1];
			int channel = int.Parse(tmpStr);

			string iconSuffix = string.Empty;
			// Channel 8 uses sprites with the "_ios" suffix at index 7 in both states.
			if (channel == 8) {
				iconSuffix = "_ios";
				string iconFileStr = "homeshare/home_share_select_"+(channel-1)+iconSuffix+"@2x";
				Image iconImage = currentObject.GetComponent<Image>();
				Sprite iconSprite = Resources.Load(iconFileStr, typeof(Sprite)) as Sprite;
				iconImage.sprite = iconSprite;
			}

			Button objButton = currentObject.GetComponent<Button>();
			// The test is a substring test on the digit, so a reset value of "=" matches no
			// channel and makes every button active again.
			if (sharemode.Contains(tmpStr)) {
				string iconFileStr = "homeshare/home_share_unselect_"+(channel-1)+iconSuffix+"@2x";
				Image iconImage = currentObject.GetComponent<Image>();
				Sprite iconSprite = Resources.Load(iconFileStr, typeof(Sprite)) as Sprite;
				iconImage.sprite = iconSprite;

				if (channel == 8) {
					objButton.onClick.AddListener(delegate {
						shareButtonClick(currentObject);
					});
				} else {
					objButton.enabled = false;
				}
			} else {
				objButton.onClick.AddListener(delegate {
					shareButtonClick(currentObject);
				});
			}

		}
	}

	/// <summary>
	/// Time buttons are children named "time_N", and "timemode" is the concatenation of selected
	/// slot digits. For example, "27" marks slots 2 and 7 with the select sprite. Unselected
	/// buttons keep the prefab's sprite.
	/// </summary>
	public void resetTimeMode(){
		string timemodevalue = PlayerPrefs.GetString ("timemode");
		List<GameObject> objList = new List<GameObject>();
		foreach(Transform child in timemodebox.transform){  
			GameObject objChild =  child.gameObject;  
			if (objChild.name.Contains("time_")) {
				Button btn = objChild.GetComponent<Button>();
				btn.onClick.AddListener(delegate {
					timeButtonClick(objChild);
				});
				objList.Add (objChild);
			}
		}
		for (int i = 0; i < objList.Count; i++) {
			GameObject currentObject = objList[i];
			string[] tmpArr = currentObject.name.Split (new char[] { '_' });
			string tmpStr = tmpArr [1];
			int slot = int.Parse(tmpStr);

			if (timemodevalue.Contains(tmpStr)) {
				string iconFileStr = "timemode/time_select_"+slot+"@2x";
				Image iconImage = currentObject.GetComponent<Image>();
				Sprite iconSprite = Resources.Load(iconFileStr, typeof(Sprite)) as Sprite;
				iconImage.sprite = iconSprite;
			}
		}
	}

	/// <summary>
	/// Deleting the old screenshot forces ShareScreenshot to capture the current screen instead of
	/// reusing a stale file.
	/// </summary>
	public void shareButton(){
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName; 
        if(File.Exists(screenShotPath)) {
            File.Delete(screenShotPath);
        }

        //sound
        EkSoundController.Sound.Click();

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = sharebox.GetComponent<Animation>();
		anim.clip = sharebox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		sharebox.SetActive(true);
	}

	/// <summary>
	/// Before reopening the search box, the favourite icons of the existing results are refreshed.
	/// Child 1 of each "newwordtitle" row is its favourite button, and favourites may have changed
	/// in the favourites box since the search ran.
	/// </summary>
	public void searchButton(){
		//sound
		EkSoundController.Sound.Click();

		foreach(Transform child in container.transform){  
			GameObject obj =  child.gameObject;  
			if (obj.CompareTag ("newwordtitle")) {
				GameObject favoriteObject = obj.transform.GetChild(1).transform.gameObject;
				checkFavorite(favoriteObject);
			}
		}
		detailType = DETAIL_TYPE_SEARCH;

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = searchbox.GetComponent<Animation>();
		anim.clip = searchbox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		searchbox.SetActive(true);
	}

	/// <summary>
	/// The favourites list is rebuilt every time it opens, so it always reflects the current
	/// "favoritewords" pref.
	/// </summary>
	public void newwordButton(){
		//sound
		EkSoundController.Sound.Click();

		detailType = DETAIL_TYPE_NEWWORD;
		createNewWordScroll ();

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = newwordbox.GetComponent<Animation>();
		anim.clip = newwordbox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		newwordbox.SetActive(true);


		if (Application.internetReachability == NetworkReachability.NotReachable) {

		} else {
			//load facebook ad
			StartCoroutine (loadFacebookAd());
		}

	}

	public void timeButton(){
		//sound
		EkSoundController.Sound.Click();

		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = timemodebox.GetComponent<Animation>();
		anim.clip = timemodebox.GetComponent<Animation>().GetClip("Poptop");
		anim.enabled = true;
		anim.Play();
		timemodebox.SetActive(true);
	}

	/// <summary>
	/// "appmusic" holds "1" for on and "2" for off; each tap flips it, swaps the icon and switches
	/// the music. The pref must parse as an integer.
	/// </summary>
	public void musicButton(){
		//sound
		EkSoundController.Sound.Click();

		string appmusic = PlayerPrefs.GetString ("appmusic");
		int appmusic_ka = int.Parse (appmusic);

		string iconFile = "generalimage/soundon@2x";
		if (appmusic_ka == 1) {
			iconFile = "generalimage/soundoff@2x";
			//music
			EkMusicController.Music.MusicOFF();
			appmusic_ka = 2;
		} else {
			//music
			EkMusicController.Music.MusicON();
			appmusic_ka = 1;
		}

		Image iconImage = bgmusic.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;

		PlayerPrefs.SetString ("appmusic", appmusic_ka.ToString());
	}

	/// <summary>
	/// Any stored value other than 2 shows the sound-on icon.
	/// </summary>
	public void resetMusic(){

		string appmusic = PlayerPrefs.GetString ("appmusic");

		int appmusic_ka = int.Parse (appmusic);

		string iconFile = "generalimage/soundon@2x";
		if (appmusic_ka == 2) {
			iconFile = "generalimage/soundoff@2x";
		}

		Image iconImage = bgmusic.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;
	}

	/// <summary>
	/// Toggles every favourites row at once. Turning off writes an empty favourites string. Turning
	/// on rebuilds it as "|key1|key2…" from the row names. Relies on newwordList from
	/// createNewWordScroll; the allfavorite button is activated only when that list was built.
	/// </summary>
	public void resetAllFavoriteButton(){
		//sound
		EkSoundController.Sound.Click();

		string iconFile = "browser/favorite_select@2x";
		string goodWords = string.Empty;
		if (isFavorite) {
			iconFile = "browser/favorite_unselect@2x";
			isFavorite = false;
			playnewword.SetActive(false);
		} else {
			iconFile = "browser/favorite_select@2x";
			isFavorite = true;
		}

		Image iconImage = allfavorite.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;


		if (newwordList.Count > 0) {
			for(int i=0;i<newwordList.Count;i++){
				GameObject fObject = newwordList[i];
				string favoriteStr = fObject.name;
				Image iconImage1 = fObject.GetComponent<Image>();
				Sprite iconSprite1 = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
				iconImage1.sprite = iconSprite1;

				if (isFavorite) {
					goodWords = goodWords + "|" + favoriteStr;
				}
			}
		}
		// The play button needs the toggle on and at least 5 rows.
		if (isFavorite && newwordList.Count >= 5 ) {
			playnewword.SetActive(true);
		}

		PlayerPrefs.SetString ("favoritewords", goodWords);
	}

	/// <summary>
	/// Each favourites entry has the form "sqlite=$=id=$=word"; index 0 names the database and
	/// index 1 the word id. Entries without "=$=" are skipped. Nothing happens when the favourites
	/// string is empty.
	/// </summary>
	public void playNewWordButton(){
		//sound
		EkSoundController.Sound.mainClick();

		string favoriteStr = PlayerPrefs.GetString("favoritewords");

		List<WordData.ZTOEFWORD> lessonOrLevelArray = new List<WordData.ZTOEFWORD>();
		if (favoriteStr.Length > 0) {
			string[] faArr = favoriteStr.Split(new char[] {'|'});
			foreach(string itemStr in faArr){
				if(itemStr.Contains("=$=")){
					string[] arrTmp = itemStr.Split(new string[] { "=$=" }, System.StringSplitOptions.None);
					string sqliteName = arrTmp[0];
					string wordid = arrTmp[1];

					List<WordData.ZTOEFWORD> tmpArray = EkSqliteController.sqliteController.InitSqliteNewWord(sqliteName, wordid);
					if(tmpArray.Count > 0){
						lessonOrLevelArray.AddRange(tmpArray);
					}
				}
			}


            //start play.
            EkPrefix.currentLessonOrLevelArray = lessonOrLevelArray;
            EkPrefix.currentMenuPage = EkPrefix.BROWSER_PAGE;
            EkPrefix.parentLevel = EkPrefix.BROWSER_PAGE;
            // The level code is "E", then the browser page, then "01". startBackIndex of -1 is set
            // before StartScene loads.
            EkPrefix.currentLevel = "E" + EkPrefix.BROWSER_PAGE + "01";

            EkPrefix.startBackIndex = -1;
            SceneManager.LoadScene("StartScene");

		}
	}

	/// <summary>
	/// Clears the previous rows and shows the container's own Image as the empty-state background
	/// until at least one favourite resolves to a word.
	/// </summary>
	public void createNewWordScroll(){

		if(mp3List != null) {
			mp3List = null;		
		}
		mp3List = new List<string> ();

		if(imageList != null) {
			imageList = null;		
		}
		imageList = new List<string> ();

		if (favoriteOKList != null) {
			favoriteOKList = null;
		}

		if (newwordList != null) {
			newwordList = null;
		}

		if (newwordArray != null) {
			newwordArray = null;
		}

		foreach(Transform child in newwordcontainer.transform){  
			Destroy(child.gameObject);  
		}

		Image iconImage = newwordcontainer.GetComponent<Image>();
		iconImage.enabled = true;

		allfavorite.SetActive(false);
		playnewword.SetActive(false);

		string favoriteStr = PlayerPrefs.GetString("favoritewords");

		List<WordData.ZTOEFWORD> lessonOrLevelArray = null;
		List<WordData.ZTOEFWORD> newwordarray = new List<WordData.ZTOEFWORD> ();
		favoriteOKList = new List<string> ();

		// Only entries whose database lookup returns words are kept. Their keys go to
		// favoriteOKList in the same order the words are appended.
		if (favoriteStr.Length > 0) {
			string[] faArr = favoriteStr.Split(new char[] {'|'});
			foreach(string itemStr in faArr){
				if(itemStr.Contains("=$=")){
					string[] arrTmp = itemStr.Split(new string[] { "=$=" }, System.StringSplitOptions.None);
					string sqliteName = arrTmp[0];
					string wordid = arrTmp[1];

					List<WordData.ZTOEFWORD> tmpArray = EkSqliteController.sqliteController.InitSqliteNewWord(sqliteName, wordid);
					if(tmpArray.Count > 0){
						newwordarray.AddRange(tmpArray);
						favoriteOKList.Add(itemStr);
					}
				}
			}
			lessonOrLevelArray = newwordarray;
		}

		RectTransform conRectTransform = newwordcontainer.GetComponent<RectTransform>();
		if (lessonOrLevelArray != null && lessonOrLevelArray.Count > 0) {

			newwordArray = new List<WordData.ZTOEFWORD> ();

			newwordList = new List<GameObject> ();

			iconImage.enabled = false;
			allfavorite.SetActive(true);
			if (lessonOrLevelArray.Count >= 5 ) {
				playnewword.SetActive(true);
			}

			float offset = 0;

			// Picks one random row after which the ad panel is inserted, if EkPrefix.openGoogle is
			// true and the device is online.
			int adRowIndex = UnityEngine.Random.Range (0, lessonOrLevelArray.Count);


			for (int i = 0; i < lessonOrLevelArray.Count; i++) {
				WordData.ZTOEFWORD eWord = lessonOrLevelArray [i];

				string word = EkWordManager.getWord(eWord);
				string meaning = EkWordManager.getMeaning(eWord);
				string image = EkWordManager.getImage(eWord);
				string meaningSeperate = EkWordManager.getMeaningSeperate(eWord);
				string mp3 = EkWordManager.getMP3 (eWord);

				//prompt
				string prompt = EkWordManager.getPrompt(eWord);
				string compact = EkWordManager.getCompact(eWord);
				// A word containing "|" has its compact form replaced by the prompt form for
				// display.
				bool hasV = word.Contains("|");
				if(hasV){
					word = word.Replace (compact, prompt);
				}

				// Meaning cleanup: "|" becomes a space, "++" separates senses onto their own
				// lines, and "=#=" cuts off the rest of a sense. For example, "a=#=x++b" becomes
				// "a\nb\n" before the final "\n" is added.
				if(meaning.Contains("|")){
					meaning = meaning.Replace("|", " ");
				}

				if(meaning.Contains("++")){
					string[] meaningArray = meaning.Split(new string[] {"++"}, System.StringSplitOptions.None);
					string meaningNew = string.Empty;
					if(meaningArray.Length > 0){
						for(int s=0;s<meaningArray.Length;s++){
							string meaningItem = meaningArray[s];
							if(meaningItem.Contains("=#=")){
								string[] meaningItemArray = meaningItem.Split(new string[] {"=#="}, System.StringSplitOptions.None);
								meaningItem = meaningItemArray[0];
							}

							meaningNew = meaningNew + meaningItem + "\n";
						}
					}
					meaning = meaningNew;
				} else {
					if(meaning.Contains("=#=")){
						string[] meaningArray = meaning.Split(new string[] {"=#="}, System.StringSplitOptions.None);
						meaning = meaningArray[0];
					}
				}
				meaning = meaning + "\n";

				string phonetic = EkWordManager.getSound(eWord);

				if(phonetic.Length > 0){
					word = word + " [" + phonetic + "]";
				}

				// Appends a fixed label containing the word's ZUNIT after the phonetic text.
				word = word + "   第"+eWord.ZUNIT+"关";

				newwordArray.Add (eWord);

				GameObject tmpTitle = Instantiate (searchtitle);
				RectTransform titleRectTransform = tmpTitle.GetComponent<RectTransform> ();
				tmpTitle.transform.SetParent (newwordcontainer.transform, false);
				Text tmpTitleText = tmpTitle.GetComponentInChildren<Text> ();
				tmpTitleText.text = word;

				// Layout runs top-down from offset 0. Each element's centre sits half its height
				// below the offset, and the offset then moves the other half. For example, an
				// 80-unit title centres at -40 and leaves offset at -80.
				float titleHeight = titleRectTransform.rect.height;
				// Naming the title after the mp3 file lets playAudio find the sound from the
				// button's name.
				tmpTitle.name = mp3;
				offset -= titleHeight / 2f;
				Vector3 titlePosition = new Vector3 (0f, offset, 0f);
				tmpTitle.transform.localPosition = titlePosition;
				titleRectTransform.anchorMin = new Vector2 (0.5f, 1f);
				titleRectTransform.anchorMax = new Vector2 (0.5f, 1f);

				offset -= titleHeight / 2f;



				GameObject tmpContent = Instantiate (searchcontent);
				RectTransform contentRectTransform = tmpContent.GetComponent<RectTransform> ();
				tmpContent.transform.SetParent (newwordcontainer.transform, false);
				Text tmpContentText = tmpContent.GetComponentInChildren<Text> ();


				tmpContentText.text = meaning;

				// The row index is kept in the Text's name, which contentButtonClick later reads
				// as detailIndexStr.
				tmpContentText.name = i.ToString ();

				// Content height is the text's preferred height plus 60. For example, 100 gives
				// 160, centred at -160 after an 80-unit title, leaving offset at -240 and then
				// -250 after the 10-unit gap.
				float contentHeight = tmpContentText.preferredHeight + 60f;

				offset -= contentHeight / 2f;
				Vector3 contentPosition = new Vector3 (0f, offset, 0f);
				contentRectTransform.sizeDelta = new Vector2 (conRectTransform.rect.width, contentHeight);
				tmpContent.transform.localPosition = contentPosition;
				contentRectTransform.anchorMin = new Vector2 (0.5f, 1f);
				contentRectTransform.anchorMax = new Vector2 (0.5f, 1f);

				offset -= contentHeight / 2f;
				offset -= 10;

				// The network check runs for every row, so the warning popup is requested once per
				// row while offline.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					//pop network error dialog
					EkStoreController.storeController.popNetworkAnimation();
				} else if (EkPrefix.openGoogle && adRowIndex == i) {
					GameObject tmpContent1 = Instantiate (facebookadpanel);
					RectTransform content1RectTransform = tmpContent1.GetComponent<RectTransform> ();
					tmpContent1.transform.SetParent (newwordcontainer.transform, false);

					// The ad row takes 0.615 of the prefab's rect height as its spacing, plus a
					// 10-unit gap.
					float adheight = content1RectTransform.rect.height * 0.615f;
					offset -= adheight / 2f;
					Vector3 contentPosition2 = new Vector3 (0f, offset, 0f);
					tmpContent1.transform.localPosition = contentPosition2;
					content1RectTransform.anchorMin = new Vector2 (0.5f, 1f);
					content1RectTransform.anchorMax = new Vector2 (0.5f, 1f);

					offset -= adheight / 2f;
					offset -= 10;
				}

				string fastr = favoriteOKList[i];
				// Child 1 of the title prefab is its favourite button. Naming it with the stored
				// key lets processFavorite and checkFavorite match it against "favoritewords".
				GameObject favoriteObject = tmpTitle.transform.GetChild(1).transform.gameObject;
				favoriteObject.name = fastr;
				Button favoritebt = favoriteObject.GetComponent<Button>();
				favoritebt.onClick.AddListener(delegate {
					favoriteButtonClick(favoriteObject);
				});

				// Every row here is a favourite, so the selected sprite is set directly instead of
				// calling checkFavorite.
				string imageFile = "browser/favorite_select@2x";
				Image iconImage1 = favoriteObject.GetComponent<Image>();
				Sprite iconSprite1 = Resources.Load(imageFile, typeof(Sprite)) as Sprite;
				iconImage1.sprite = iconSprite1;

				newwordList.Add(favoriteObject);

				//capture
				if (mp3.Length > 0) {
					mp3List.Add(mp3);
				}

				if (image.Length > 0) {
					imageList.Add(image);
				}

				Button titBtn = tmpTitle.GetComponent<Button>();
				titBtn.name = mp3;
				titBtn.onClick.AddListener(delegate {
					titleButtonClick(tmpTitle);
				});

				tmpContent.name = fastr;
				Button btn = tmpContent.GetComponent<Button>();
				btn.name = mp3;
				btn.onClick.AddListener(delegate {
					contentButtonClick(favoriteObject, tmpContent);
				});

			}
			// Final sizing: if the rows are taller than the minimum height from the container's
			// name, the height becomes their extent plus 20. Otherwise it becomes the minimum. For
			// example, with a minimum of 900 and an offset of -1200, the height is 1220 and y is
			// -610.
			string[] tmpArr1 = newwordcontainer.name.Split (new char[] { '_' });
			float minHeight = float.Parse(tmpArr1 [1]);
			if (Mathf.Abs(offset) > minHeight) {
				offset -= 20f;
				conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
				conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
			} else {
				offset = -minHeight;
				conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
				conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
			}
		} else {
			// With no resolved favourites, the content is sized to the minimum height so the empty
			// background fills the view.
			string[] tmpArr1 = newwordcontainer.name.Split (new char[] { '_' });
			float minHeight = float.Parse(tmpArr1 [1]);
			conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(minHeight));
			conRectTransform.localPosition = new Vector3 (0f, -minHeight / 2f, 0f);
		}
	}

	/// <summary>
	/// Plays the click sound, then toggles the tapped row's favourite.
	/// </summary>
	public void favoriteButtonClick(GameObject sender){
		//sound
		EkSoundController.Sound.Click();
		processFavorite (sender);
	}

	/// <summary>
	/// Plays the word audio named by the tapped title.
	/// </summary>
	public void titleButtonClick(GameObject sender){
		//sound
		playAudio(sender);
	}

	/// <summary>
	/// Opening a detail first closes the list; waitForCloseFinish then shows the detail once the
	/// close animation ends, using detailIndexStr.
	/// </summary>
	public void contentButtonClick(GameObject aFavoriteObject, GameObject sender){
		// The Text child's name was set to the row index when the list was built.
		Debug.Log(sender.name);
		Text indexText = sender.GetComponentInChildren<Text>();
		detailIndexStr = indexText.name;

		currentFavorite = aFavoriteObject;

		isPopDetail = true;
		if(detailType == DETAIL_TYPE_SEARCH){
			closeClick(searchbox);
		} else if(detailType == DETAIL_TYPE_NEWWORD){
			closeClick(newwordbox);
		}
	}

	/// <summary>
	/// Clears the previous detail and picks the word list by detailType. A null list or an
	/// out-of-range index skips the word content, but the box still opens with the container at
	/// minimum height.
	/// </summary>
	public void popwordDetailBox(string aindexStr){
		foreach(Transform child in detailcontainer.transform){  
			Destroy(child.gameObject);  
		}

		int index = int.Parse(aindexStr);

		float offset = 0;

		RectTransform conRectTransform = detailcontainer.GetComponent<RectTransform>();

		List<WordData.ZTOEFWORD> wordArray = null;
		if(detailType == DETAIL_TYPE_SEARCH){
			wordArray = searchResultArray;
		} else {
			wordArray = newwordArray;
		}

		if (wordArray != null && index < wordArray.Count) {
			WordData.ZTOEFWORD eWord = wordArray [index];

			string word = EkWordManager.getWord(eWord);
			string meaning = EkWordManager.getMeaning(eWord);
			string mp3 = EkWordManager.getMP3 (eWord);
			string image = EkWordManager.getImage(eWord);
			string meaningSeperate = EkWordManager.getMeaningSeperate(eWord);

			int dpWord = eWord.ZWORDID;
			// The favourite key "sqlite=$=id=$=word" must match the format stored in
			// "favoritewords" for checkFavorite to find it; a favourites row keeps its stored key,
			// whose book may not be the current one.
			string faStr = detailType == DETAIL_TYPE_SEARCH ? EkPrefix.currentSqliteName +"=$="+dpWord+"=$="+word : favoriteOKList[index];

			if(meaning.Contains("|")){
				meaning = meaning.Replace("|", " ");
			}

			if(meaning.Contains("++")){
				string[] meaningArray = meaning.Split(new string[] {"++"}, System.StringSplitOptions.None);
				string meaningNew = string.Empty;
				if(meaningArray.Length > 0){
					for(int s=0;s<meaningArray.Length;s++){
						string meaningItem = meaningArray[s];
						if(meaningItem.Contains("=#=")){
							string[] meaningItemArray = meaningItem.Split(new string[] {"=#="}, System.StringSplitOptions.None);
							meaningItem = meaningItemArray[0];
						}

						meaningNew = meaningNew + meaningItem + "\n";
					}
				}
				meaning = meaningNew;
			} else {
				if(meaning.Contains("=#=")){
					string[] meaningArray = meaning.Split(new string[] {"=#="}, System.StringSplitOptions.None);
					meaning = meaningArray[0];
				}
			}


			// Each optional field that is non-empty adds a coloured rich-text heading and its
			// text. supportRichText is turned on below so these tags render instead of showing as
			// text.
			string syllable = EkWordManager.getSyllable(eWord);
			if(syllable.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[音节划分]</color>\n" + syllable;
			}

			string wordvariant = EkWordManager.getWordVariant(eWord);
			if(wordvariant.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[单词变形]</color>\n" + wordvariant;
			}

			string cigen = EkWordManager.getCigen(eWord);
			if(cigen.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[单词记忆]</color>\n" + cigen;
			}

			string meanEn = EkWordManager.getMeanEn(eWord);
			if(meanEn.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[英文解释]</color>\n" + meanEn;
			}

			string tonggen = EkWordManager.getTonggen(eWord);
			if(tonggen.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[同根词]</color>\n" + tonggen;
			}

			string wordbranch = EkWordManager.getBranch(eWord);
			if(wordbranch.Length > 0){
				meaning = meaning + "\n\n<color=#e63e31>[单词派生]</color>\n" + wordbranch;
			}


			string sampleEn = EkWordManager.getSampleEn(eWord);
			if(sampleEn.Length > 0){
				string sampleCn = EkWordManager.getSampleCn(eWord);
				meaning = meaning + "\n\n<color=#e63e31>[单词例句]</color>\n" + sampleEn + "\n" + sampleCn;
			}

			//prompt
			string prompt = EkWordManager.getPrompt(eWord);
			string compact = EkWordManager.getCompact(eWord);
			bool hasV = word.Contains("|");
			if(hasV){
				word = word.Replace (compact, prompt);
			}

			meaning += "\n";

			string phonetic = EkWordManager.getSound(eWord);
			if(phonetic.Length > 0){
				word = word + " [" + phonetic + "]";
			}


			// The detail toggle takes the row's key as its name so checkFavorite and
			// processFavorite work on it the same way as on list rows.
			detailfavorite.name = faStr;
			checkFavorite(detailfavorite);

			//capture
			processMP3(mp3, null);
			detailaudio.name = mp3;

			int correctNumber = eWord.ZCORRECTNUMBER;
			bool isShowPicture = true;
			// A ZCORRECTNUMBER of 11 suppresses the picture even when an image name exists.
			if (correctNumber == 11) {
				isShowPicture = false;
			}

			if (image.Length > 0 && isShowPicture) {
				GameObject imageI = Instantiate (detailimageItem);
				RectTransform imageRectTransform = imageI.GetComponent<RectTransform> ();
				imageI.transform.SetParent (detailcontainer.transform, false);

				float imageheight = imageRectTransform.rect.height;
				// The picture gets 20 units of spacing above and below. Without a picture, the
				// title starts 100 units down.
				offset -= imageheight / 2f + 20f;
				Vector3 imagePosition = new Vector3 (0f, offset, 0f);
				imageI.transform.localPosition = imagePosition;
				imageRectTransform.anchorMin = new Vector2 (0.5f, 1f);
				imageRectTransform.anchorMax = new Vector2 (0.5f, 1f);

				offset -= imageheight / 2f + 20f;


				processPicture(image, imageI);
			} else {
				offset -= 100;
			}


			//title
			GameObject titleI = Instantiate (detailtext);
			RectTransform titleRectTransform = titleI.GetComponent<RectTransform> ();
			titleI.transform.SetParent (detailcontainer.transform, false);
			Text tText = titleI.GetComponent<Text> ();
			tText.text = word;
			tText.color = new Color(56f/255f,184f/255f,50f/255f);
			// Title and content are sized by their Text.preferredHeight, which sets each block's
			// height and the next block's start.
			float titleheight = tText.preferredHeight;

			offset -= titleheight / 2f;
			Vector3 titlePosition = new Vector3 (0f, offset, 0f);
			titleRectTransform.sizeDelta = new Vector2 (conRectTransform.rect.width, titleheight);
			titleI.transform.localPosition = titlePosition;
			titleRectTransform.anchorMin = new Vector2 (0.5f, 1f);
			titleRectTransform.anchorMax = new Vector2 (0.5f, 1f);

			offset -= titleheight / 2f;



			GameObject contentI = Instantiate (detailtext);
			RectTransform contentRectTransform = contentI.GetComponent<RectTransform> ();
			contentI.transform.SetParent (detailcontainer.transform, false);
			Text cText = contentI.GetComponent<Text> ();

			cText.supportRichText = true;
			cText.lineSpacing = 1.1f;

			if (meaning.Length > 0) {
				cText.text = meaning;
			} else {
				cText.text = "  ";
			}

			float contentheight = cText.preferredHeight;

			offset -= contentheight / 2f + 20f;
			Vector3 contentPosition = new Vector3 (0f, offset, 0f);
			contentRectTransform.sizeDelta = new Vector2 (conRectTransform.rect.width, contentheight);
			contentI.transform.localPosition = contentPosition;
			contentRectTransform.anchorMin = new Vector2 (0.5f, 1f);
			contentRectTransform.anchorMax = new Vector2 (0.5f, 1f);

			offset -= contentheight / 2f;
		}

		string[] tmpArr1 = detailcontainer.name.Split (new char[] { '_' });
		float minHeight = float.Parse(tmpArr1 [1]);
		if (Mathf.Abs(offset) > minHeight) {
			offset -= 20f;
			conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
			conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
		} else {
			offset = -minHeight;
			conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
			conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
		}

		//sound
		playAudio(detailaudio);


		fade.SetActive(true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

		Animation anim = detailbox.GetComponent<Animation>();
		anim.clip = detailbox.GetComponent<Animation>().GetClip("Popupdetail");
		anim.enabled = true;
		anim.Play();
		detailbox.SetActive(true);
		// Passing null makes waitForDetailFinish stop after the opening clip without hiding
		// anything.
		StartCoroutine(waitForDetailFinish(anim, null));
	}

	/// <summary>
	/// Replays the detail word's audio from detailaudio's name.
	/// </summary>
	public void detailAudioButton(){
		playAudio(detailaudio);
	}

	/// <summary>
	/// Toggles the detail's favourite, then refreshes the originating row's icon so it matches.
	/// </summary>
	public void detailFavoriteButton(){
		//sound
		EkSoundController.Sound.Click();
		processFavorite(detailfavorite);

		checkFavorite(currentFavorite);
	}

	/// <summary>
	/// Plays "Popout" on the detail box; waitForDetailFinish hides it and then reopens the list it
	/// came from.
	/// </summary>
	public void detailCloseButtonClick(){
		//sound
		EkSoundController.Sound.Click();

		Animation anim = detailbox.GetComponent<Animation>();
		anim.clip = detailbox.GetComponent<Animation>().GetClip("Popout");
		anim.enabled = true;
		anim.Play();

		StartCoroutine(waitForDetailFinish(anim, detailbox));
	}

	/// <summary>
	/// Waits for the clip to stop. With a close target it hides that box, then reopens the search
	/// box or the favourites box according to detailType. The reopened list is not rebuilt.
	/// </summary>
	IEnumerator waitForDetailFinish(Animation anim, GameObject closeObject){
		while(anim.isPlaying){
			yield return null;
		}

		if (closeObject == null) {
			yield break;
		}

		fade.SetActive(false);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = false;
		closeObject.SetActive(false);


		if (detailType == DETAIL_TYPE_SEARCH) {
			detailType = DETAIL_TYPE_SEARCH;

			fade.SetActive(true);
			fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

			Animation anim1 = searchbox.GetComponent<Animation>();
			AnimationClip param1 = searchbox.GetComponent<Animation>().GetClip("Poptop");
			anim1.clip = param1;
			anim1.enabled = true;
			anim1.Play();

			searchbox.SetActive(true);

		} else if(detailType == DETAIL_TYPE_NEWWORD){
			detailType = DETAIL_TYPE_NEWWORD;

			fade.SetActive(true);
			fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

			Animation anim1 = newwordbox.GetComponent<Animation>();
			AnimationClip param1 = newwordbox.GetComponent<Animation>().GetClip("Poptop");
			anim1.clip = param1;
			anim1.enabled = true;
			anim1.Play();
			newwordbox.SetActive(true);
		}
	}

	/// <summary>
	/// Linear, case-insensitive substring search over EkPrefix.allCurrentData, matching the word or
	/// the raw meaning. processExtra loads that data if it is null about one second after Start.
	/// </summary>
	public void searchWord(string thesearchword){

		if(mp3List != null) {
			mp3List = null;		
		}
		mp3List = new List<string> ();
		if(imageList != null) {
			imageList = null;		
		}
		imageList = new List<string> ();
		if (searchResultArray != null) {
			searchResultArray = null;
		}

		if (EkPrefix.allCurrentData.Count > 0) {
			searchResultArray = new List<WordData.ZTOEFWORD> ();
			int index = 0;
			float offset = 0;

			RectTransform conRectTransform = container.GetComponent<RectTransform> ();
			int missCount = 0;
			for (int i = 0; i < EkPrefix.allCurrentData.Count; i++) {
				WordData.ZTOEFWORD eWord = EkPrefix.allCurrentData [i];

				string word = EkWordManager.getWord(eWord);
				string meaning = EkWordManager.getMeaning(eWord);

                // Both limits are checked before matching. At most 30 results are shown, and the
                // scan stops after 1000 non-matching words. For example, a query matching 40 words
                // shows the first 30 in data order.
                if (index >= 30) {
                    break;
                }

                if (missCount >= 1000) {
                    break;
                }

				bool wordMatches = true;
				bool meaningMatches = true;

				if (!word.ToLower().Contains (thesearchword.ToLower())) {
					wordMatches = false;
				}
				if (!meaning.ToLower().Contains (thesearchword.ToLower())) {
					meaningMatches = false;
				}

				if (!wordMatches && !meaningMatches) {
					missCount++;
					continue;
				}

				string mp3 = EkWordManager.getMP3 (eWord);
				string image = EkWordManager.getImage(eWord);
				string meaningSeperate = EkWordManager.getMeaningSeperate(eWord);
				int dpWord = eWord.ZWORDID;
				// The key uses the current book's database name, in the same "sqlite=$=id=$=word"
				// format that favourites store.
				string faStr = EkPrefix.currentSqliteName +"=$="+dpWord+"=$="+word;

				if(meaning.Contains("|")){
					meaning = meaning.Replace("|", " ");
				}

				if(meaning.Contains("++")){
					string[] meaningArray = meaning.Split(new string[] {"++"}, System.StringSplitOptions.None);
					string meaningNew = string.Empty;
					if(meaningArray.Length > 0){
						for(int s=0;s<meaningArray.Length;s++){
							string meaningItem = meaningArray[s];
							if(meaningItem.Contains("=#=")){
								string[] meaningItemArray = meaningItem.Split(new string[] {"=#="}, System.StringSplitOptions.None);
								meaningItem = meaningItemArray[0];
							}

							meaningNew = meaningNew + meaningItem + "\n";
						}
					}
					meaning = meaningNew;
				} else {
					if(meaning.Contains("=#=")){
						string[] meaningArray = meaning.Split(new string[] {"=#="}, System.StringSplitOptions.None);
						meaning = meaningArray[0];
					}
				}


					searchResultArray.Add (eWord);


					//prompt
					string prompt = EkWordManager.getPrompt(eWord);
					string compact = EkWordManager.getCompact(eWord);
					bool hasV = word.Contains("|");
					if(hasV){
						word = word.Replace (compact, prompt);
					}

					meaning += "\n";

					string phonetic = EkWordManager.getSound(eWord);

					if(phonetic.Length > 0){
						word = word + " [" + phonetic + "]";
					}

					word = word + "   第"+eWord.ZUNIT+"关";

					GameObject tmpTitle = Instantiate (searchtitle);
					RectTransform titleRectTransform = tmpTitle.GetComponent<RectTransform> ();
					tmpTitle.transform.SetParent (container.transform, false);
					Text tmpTitleText = tmpTitle.GetComponentInChildren<Text> ();
					tmpTitleText.text = word;

					float titleHeight = titleRectTransform.rect.height;
					tmpTitle.name = mp3;
					offset -= titleHeight / 2f;
					Vector3 titlePosition = new Vector3 (0f, offset, 0f);
					tmpTitle.transform.localPosition = titlePosition;
					titleRectTransform.anchorMin = new Vector2 (0.5f, 1f);
					titleRectTransform.anchorMax = new Vector2 (0.5f, 1f);

					offset -= titleHeight / 2f;



					GameObject tmpContent = Instantiate (searchcontent);
					RectTransform contentRectTransform = tmpContent.GetComponent<RectTransform> ();
					tmpContent.transform.SetParent (container.transform, false);
					Text tmpContentText = tmpContent.GetComponentInChildren<Text> ();


					tmpContentText.text = meaning;

					// The row counter, not the data index i, is stored, because it is the position
					// of this word in searchResultArray.
					tmpContentText.name = index.ToString();

					float contentHeight = tmpContentText.preferredHeight + 60f;

					offset -= contentHeight / 2f;
					Vector3 contentPosition = new Vector3 (0f, offset, 0f);
					contentRectTransform.sizeDelta = new Vector2 (conRectTransform.rect.width, contentHeight);
					tmpContent.transform.localPosition = contentPosition;
					contentRectTransform.anchorMin = new Vector2 (0.5f, 1f);
					contentRectTransform.anchorMax = new Vector2 (0.5f, 1f);

					offset -= contentHeight / 2f;

					GameObject favoriteObject = tmpTitle.transform.GetChild(1).transform.gameObject;
					favoriteObject.name = faStr;
					Button favoritebt = favoriteObject.GetComponent<Button>();
					favoritebt.onClick.AddListener(delegate {
						favoriteButtonClick(favoriteObject);
					});


					// Search rows may or may not be favourites, so each icon is set from the
					// stored favourites string.
					checkFavorite(favoriteObject);
					//capture
					if (mp3.Length > 0) {
						mp3List.Add(mp3);
					}

					if (image.Length > 0) {
						imageList.Add(image);
					}

					Button titBtn = tmpTitle.GetComponent<Button>();
					titBtn.name = mp3;
					titBtn.onClick.AddListener(delegate {
						titleButtonClick(tmpTitle);
					});

					tmpContent.name = faStr;
					Button btn = tmpContent.GetComponent<Button>();
					btn.name = mp3;
					btn.onClick.AddListener(delegate {
						contentButtonClick(favoriteObject, tmpContent);
					});

					index++;
				

			}

			// Search results get a single ad panel after the last row when online and
			// EkPrefix.openGoogle is true.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				//pop network error dialog
				EkStoreController.storeController.popNetworkAnimation();
			} else if (EkPrefix.openGoogle) {
				GameObject tmpContent1 = Instantiate (facebookadpanel);
				RectTransform content1RectTransform = tmpContent1.GetComponent<RectTransform> ();
				tmpContent1.transform.SetParent (container.transform, false);

				float adheight = content1RectTransform.rect.height * 0.615f;
				offset -= adheight / 2f;
				Vector3 contentPosition2 = new Vector3 (0f, offset, 0f);
				tmpContent1.transform.localPosition = contentPosition2;
				content1RectTransform.anchorMin = new Vector2 (0.5f, 1f);
				content1RectTransform.anchorMax = new Vector2 (0.5f, 1f);

				offset -= adheight / 2f;
			}

			// Same container sizing rule as the favourites list, using the minimum height stored
			// in container's name.
			string[] tmpArr1 = container.name.Split (new char[] { '_' });
			float minHeight = float.Parse(tmpArr1 [1]);
			if (Mathf.Abs(offset) > minHeight) {
				offset -= 20f;
				conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
				conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
			} else {
				offset = -minHeight;
				conRectTransform.sizeDelta = new Vector2 (0, Mathf.Abs(offset));
				conRectTransform.localPosition = new Vector3 (0f, offset / 2f, 0f);
			}

			//load facebook ad
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				return;
			} else {
				StartCoroutine (loadFacebookAd());
			}
		}
	}

	/// <summary>
	/// Waits one second, then fetches every collected mp3 and image with no UI target, which only
	/// fills the local cache.
	/// </summary>
	IEnumerator processAllMP3AndImage(){
		yield return new WaitForSeconds(1f);

		if (mp3List != null && mp3List.Count > 0) {
			for (int i = 0; i < mp3List.Count; i++) {
				string mp3String = mp3List [i];
				processMP3 (mp3String, null);
			}
		}

		if (imageList != null && imageList.Count > 0) {
			for (int i = 0; i < imageList.Count; i++) {
				string imageString = imageList [i];
				processPicture(imageString, null);
			}
		}
	}

	/// <summary>
	/// Only waits 0.1 seconds and returns.
	/// </summary>
	IEnumerator loadFacebookAd(){
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Removes all old results on every edit. Whitespace-only input leaves the list empty, while
	/// non-blank input is searched untrimmed.
	/// </summary>
	public void textValueChange(){
		foreach(Transform child in container.transform){  
			Destroy(child.gameObject);  
		}
		InputField searchInput = searchText.GetComponent<InputField>();
		string searchStr = searchInput.text;
		Debug.Log("search:"+searchStr);
		if (searchStr.Trim ().Length > 0) {
			searchWord (searchStr);
		}
	}

	/// <summary>
	/// Channel 8 opens the store page chosen by the "qudaoban" pref. The first time, it also adds
	/// "8" to "sharemode", swaps the icon and sets isRate, with no gold. Other channels share a
	/// screenshot.
	/// </summary>
	public void shareButtonClick(GameObject sender){
		//sound
		EkSoundController.Sound.Click();

		currentShareObject = sender;

		string[] tmpArr = currentShareObject.name.Split (new char[] { '_' });
		string tmpStr = tmpArr [1];
		int tmpCode = int.Parse(tmpStr);
		if (tmpCode == 8) {

			string channelStr = PlayerPrefs.GetString ("qudaoban");
			if (channelStr.CompareTo ("guo_nei_ban") == 0) {
				Application.OpenURL ("");
			} else {
				Application.OpenURL ("market://details?id=com.belnonor.yueci.english.xiaoxue");
			}

			string sharemode = PlayerPrefs.GetString ("sharemode");
			if (sharemode.Contains (tmpStr)) {
				return;
			}

			string iconSuffix = "_ios";
			string uniFileStr = "homeshare/home_share_unselect_"+(tmpCode-1)+iconSuffix+"@2x";
			sharemode += tmpStr;


			Image iconImage = currentShareObject.GetComponent<Image>();
			Sprite iconSprite = Resources.Load(uniFileStr, typeof(Sprite)) as Sprite;
			iconImage.sprite = iconSprite;

			PlayerPrefs.SetString ("sharemode", sharemode);

			isRate = true;

		} else {
			ShareScreenshot();
		}

	}

	/// <summary>
	/// Toggles the slot digit in "timemode". For example, with "27", tapping time_2 leaves "7", and
	/// tapping time_5 then gives "75". Digit order does not matter because buildNotification only
	/// tests Contains.
	/// </summary>
	public void timeButtonClick(GameObject sender){
		//sound
		EkSoundController.Sound.Click();

		string[] tmpArr = sender.name.Split (new char[] { '_' });
		string tmpStr = tmpArr [1];
		int tmpCode = int.Parse(tmpStr);

		string timesmode = PlayerPrefs.GetString ("timemode");

		string iconFile = "timemode/time_select_"+tmpCode+"@2x";
		if (timesmode.Contains (tmpStr)) {
			iconFile = "timemode/time_unselect_"+tmpCode+"@2x";

			timesmode = timesmode.Replace (tmpStr, string.Empty);
		} else {
			timesmode += tmpStr;
		}

		Image iconImage = sender.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;

		PlayerPrefs.SetString ("timemode", timesmode);
	}

	/// <summary>
	/// Closing any box plays "Poptopout" and waits. A box whose name contains "timemode" also
	/// reschedules the reminders at once, without waiting for the clip.
	/// </summary>
	public void closeClick(GameObject sender){
		//sound
		EkSoundController.Sound.Click();

		Animation anim = sender.GetComponent<Animation>();
		anim.clip = sender.GetComponent<Animation>().GetClip("Poptopout");
		anim.enabled = true;
		anim.Play();

		StartCoroutine(waitForCloseFinish(anim, sender));

		if(sender.name.Contains("timemode")){
			buildNotification();
		}
	}

	/// <summary>
	/// Hides the box and the fade when the clip ends. A pending detail is opened next, and it turns
	/// the fade back on. Otherwise newwordList is cleared so processFavorite stops updating the
	/// play button.
	/// </summary>
	IEnumerator waitForCloseFinish(Animation anim, GameObject closeObject){
		while(anim.isPlaying){
			yield return null;
		}

		fade.SetActive(false);
		fade.GetComponent<CanvasGroup>().blocksRaycasts = false;
		closeObject.SetActive(false);

		if (isPopDetail) {
			popwordDetailBox (detailIndexStr);
			isPopDetail = false;
		} else {
            newwordList = null;
		}
	}

	/// <summary>
	/// Substring test of the object's name against the "|"-joined favourites string; the result
	/// picks the select or unselect icon.
	/// </summary>
	public void checkFavorite(GameObject sender){
		string favoritename = sender.name;

		string favoriteOK = PlayerPrefs.GetString ("favoritewords");

		string iconFile = "browser/favorite_unselect@2x";
		if (favoriteOK.Contains (favoritename)) {
			iconFile = "browser/favorite_select@2x";
		}
		Image iconImage = sender.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;
	}

	/// <summary>
	/// Toggles one favourite by appending or removing "|key". For example, "" becomes
	/// "|b=$=7=$=cat" and back to "". The play button is updated only while newwordList is set, and
	/// it needs at least 5 favourites.
	/// </summary>
	public void processFavorite(GameObject favoriteObject){

		string favoritename = favoriteObject.name;

		string favoriteOK = PlayerPrefs.GetString ("favoritewords");

		string iconFile = "browser/favorite_unselect@2x";
		if (!favoriteOK.Contains (favoritename)) {
			favoriteOK = favoriteOK + "|" + favoritename;
			iconFile = "browser/favorite_select@2x";
		} else {
			string fav = "|" + favoritename;
			favoriteOK = favoriteOK.Replace (fav, string.Empty);
		}



		Image iconImage = favoriteObject.GetComponent<Image>();
		Sprite iconSprite = Resources.Load(iconFile, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;

		PlayerPrefs.SetString ("favoritewords", favoriteOK);

		if (newwordList != null) {
			int sumOfFavorite = getFavoriteSum ();
			if (sumOfFavorite >= 5) {
				playnewword.SetActive (true);
			} else {
				playnewword.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Counts '|'-separated segments that contain "=$=". The leading empty segment from the "|"
	/// prefix is ignored, so "|a=$=1=$=x|b=$=2=$=y" counts 2.
	/// </summary>
	public int getFavoriteSum(){
		int favoriteSUM = 0;

		string favoriteOK = PlayerPrefs.GetString ("favoritewords");
		if (favoriteOK.Length > 0) {
			string[] faArr = favoriteOK.Split(new char[] {'|'});
			foreach(string itemStr in faArr){
				if(itemStr.Contains("=$=")){
					favoriteSUM++;
				}
			}

		}

		return favoriteSUM;
	}

	/// <summary>
	/// The mp3 name is the Button's name, which is the GameObject's name. An empty name plays
	/// nothing.
	/// </summary>
	public void playAudio(GameObject audioObject){
		Button btn = audioObject.GetComponent<Button> ();
		if (btn.name.Length <= 0) {
			return;
		}

		string mp3Str = btn.name;

		processMP3 (mp3Str, audioObject);
	}

	/// <summary>
	/// Needs a '.' in the name. The extension is taken from the part after the first '.', so
	/// "w/cat.mp3" gives ".mp3". The cached file is persistentDataPath plus the URL hash plus that
	/// extension. A missing file is downloaded; an existing one is loaded locally.
	/// </summary>
	private void processMP3(string mp3Str, GameObject audioObject){
		if (mp3Str.Length <= 0) {
			return;
		}

		if (!mp3Str.Contains (".")) {
			return;
		}

		//process mp3 type
		string[] mp3Arr = mp3Str.Split (new char[] {'.'});
		string mp3Type = "."+mp3Arr [1];

		//process downloaded file path
		string fileUrl = "http://media.example/" + mp3Str;

		string localFilePath = Application.persistentDataPath + "/" + EkPrefix.getUrlHash(fileUrl) + mp3Type;

		//has download file.play
		if (!File.Exists (localFilePath)) {
			StartCoroutine (LoadWebMP3File (mp3Str, audioObject));
		} else {
			StartCoroutine (LoadLocalMP3 (mp3Str, audioObject));
		}
	}


	/// <summary>
	/// Returns at once when offline. Otherwise it polls the download up to 20 seconds, writes the
	/// bytes to the same cache path processMP3 checks, and plays the clip only when a target object
	/// was given.
	/// </summary>
	private IEnumerator LoadWebMP3File(string mp3Str, GameObject audioObject)
	{
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            yield break;
        }

		//process mp3 type
		string[] mp3Arr = mp3Str.Split (new char[] {'.'});
		string mp3Type = "."+mp3Arr [1];

		//process downloaded file path
		string fileUrl = "http://media.example/" + mp3Str;

		WWW www = new WWW(fileUrl);



		float timer = 0;
		bool failed = false;

		while (!www.isDone)
		{
			if (timer > 20) {
				failed = true;
				break;
			}

		timer += Time.deltaTime;
		yield return null;
		}

		if (failed) {
			www.Dispose();
			yield break;
		}

		if(!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(string.Format("Failed to load mp3:{0}, {1}", fileUrl, www.error));
			yield break;
		}

		byte[] audioData = www.bytes;
		File.WriteAllBytes(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(fileUrl) + mp3Type, audioData);

		if (audioObject != null) {
			AudioClip audioClip = www.GetAudioClip();
			AudioSource audioSource = audioObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioClip);
		}


	}

	private IEnumerator LoadLocalMP3(string mp3Str, GameObject audioObject)
	{
		//process mp3 type
		string[] mp3Arr = mp3Str.Split (new char[] {'.'});
		string mp3Type = "."+mp3Arr [1];

		//process downloaded file path
		string fileUrl = "http://media.example/" + mp3Str;

		string filePath = "file:///"+Application.persistentDataPath+"/"+EkPrefix.getUrlHash(fileUrl) + mp3Type;
		WWW www = new WWW(filePath);
		yield return www;

		if (audioObject != null) {
			AudioClip audioClip = www.GetAudioClip();
			AudioSource audioSource = audioObject.GetComponent<AudioSource>();
			audioSource.PlayOneShot(audioClip);
		}


	}

	/// <summary>
	/// Images are cached under the URL hash with no extension. A missing file is downloaded; an
	/// existing one is loaded locally.
	/// </summary>
	private void processPicture(string imageStr, GameObject picObject){
		if (imageStr.Length <= 0) {
			return;
		}

		//process downloaded file path
		string fileUrl = "http://media.example/" + imageStr;

		string localFilePath = Application.persistentDataPath + "/" + EkPrefix.getUrlHash(fileUrl);

		//has download file.play
		if (!File.Exists (localFilePath)) {
			StartCoroutine (LoadWebImageFile (fileUrl, picObject));
		} else {
			StartCoroutine (LoadLocalImage (fileUrl, picObject));
		}
	}

	/// <summary>
	/// Downloads with a 20-second limit, re-encodes the texture to PNG for the cache, and sets a
	/// sprite only when a target object was given.
	/// </summary>
	private IEnumerator LoadWebImageFile(string url, GameObject picObject)
	{
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            yield break;
        }

		WWW www = new WWW(url);

		float timer = 0;
		bool failed = false;

		while (!www.isDone)
		{
			if (timer > 20) {
				failed = true;
				break;
			}

			timer += Time.deltaTime;
			yield return null;
		}

		if (failed) {
			www.Dispose();
			yield break;
		}

		if(!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
			yield break;
		}

		Texture2D image = www.texture;
		byte [] pngData = image.EncodeToPNG();
		File.WriteAllBytes(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url), pngData);

		if (picObject != null) {
			Sprite imageSprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
			Image iconImage = picObject.GetComponent<Image>();
			iconImage.sprite = imageSprite;
		}


	}

	/// <summary>
	/// Builds the sprite from the cached file's texture, pivoted at its centre.
	/// </summary>
	private IEnumerator LoadLocalImage(string url, GameObject picObject)
	{
		string filePath = "file:///"+Application.persistentDataPath+"/"+EkPrefix.getUrlHash(url);
		WWW www = new WWW(filePath);

		yield return www;

		if (picObject != null) {
			Sprite imageSprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0.5f, 0.5f));
			Image iconImage = picObject.GetComponent<Image>();
			iconImage.sprite = imageSprite;
		}

	}

	/// <summary>
	/// Applies the stored on/off state ("1" is on) before starting the menu background track.
	/// </summary>
	public void playMusic(){
		string appmusic = PlayerPrefs.GetString ("appmusic");
		int appmusic_ka = int.Parse (appmusic);
		if (appmusic_ka == 1) {
			//music
			EkMusicController.Music.MusicON();
		} else {
			//music
			EkMusicController.Music.MusicOFF();
		}
		//music
		EkMusicController.Music.BG_menu();
	}

	// Use this for initialization
	void Start ()
	{
		// EkPrefix.isLaunch is cleared after the first pass, so returning to the home scene does
		// not restart the music or the ad check.
		Debug.Log("Start");

		if (EkPrefix.isLaunch) {
			playMusic();

			StartCoroutine(hasAd());
			EkPrefix.isLaunch = false;

		}

        processFirstLaunch();

        StartCoroutine(processExtra());

		showBalloon(false);

	}

    //test
    void OnApplicationPause(bool pauseStatus)
    {  
        // Appends a marker to "backgroundadsuccess" on every pause and every resume.
        Debug.Log("home init OnApplicationPause");

		string backgroundadsuccess = PlayerPrefs.GetString("backgroundadsuccess");
		if (pauseStatus) {
			backgroundadsuccess += "HOME ok=";
		} else {
			backgroundadsuccess += "HOME no=";
		}

		PlayerPrefs.SetString("backgroundadsuccess", backgroundadsuccess);
	}

	void OnDisable(){
		Debug.Log("OnDisable");
	}


    void OnEnable(){
        Debug.Log("OnEnable");
	}

	// rate
	public void processRate(){

		//first install for rate.
		string firstInstall = PlayerPrefs.GetString ("firstinstall");
		// Rate prompt timing: 3 days on a first install, 15 days once "firstinstall" has been set.
		// "nextrate" holds "yyyy_MM_dd" and must parse as three integers.
		int rateDay = 3;
		if(firstInstall.Length > 0){
			rateDay = 15;
		}

		string nextRate = PlayerPrefs.GetString ("nextrate");
		string[] arrTmp = nextRate.Split (new char[] { '_' });

		int rateYear = int.Parse(arrTmp[0]);
		int rateMonth = int.Parse(arrTmp[1]);
		int rateDate = int.Parse(arrTmp[2]);

		System.DateTime time1 = new System.DateTime(rateYear, rateMonth, rateDate,0,0,0);

		System.DateTime now = System.DateTime.Now;

		System.TimeSpan elapsed = now.Subtract (time1);

		// The day difference is taken as an absolute value, so a stored date far in the future
		// also triggers the box. For example, 16 days with the 15-day rule gives 16 > 15, so the
		// box shows.
		int diffDate = Mathf.Abs(elapsed.Days);
		if (diffDate > rateDay) {

			fade.SetActive(true);
			fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

			Animation anim1 = ratebox.GetComponent<Animation>();
			AnimationClip param1 = ratebox.GetComponent<Animation>().GetClip("Poptop");
			anim1.clip = param1;
			anim1.enabled = true;
			anim1.Play();

			ratebox.SetActive(true);

			// After showing, the box records today as the new base date and marks the install, so
			// the 15-day rule applies from then on.
			string finaldate = now.Year+"_"+string.Format("{0:00}", now.Month)+"_"+string.Format("{0:00}", now.Day);
			PlayerPrefs.SetString("nextrate", finaldate);
			PlayerPrefs.SetString("firstinstall", "OK");

			if (rateDay == 15) {
				// On the 15-day path, the share records are reset, so every share channel can earn
				// its reward again.
				PlayerPrefs.SetString ("sharemode", "=");//clear the package name
				PlayerPrefs.SetString ("sharepackagename", string.Empty);
			}

		}

	}

	/// <summary>
	/// Opens the store page chosen by the "qudaoban" pref and sets isRate.
	/// </summary>
	public void rateButton(){
		isRate = true;

		string channelStr = PlayerPrefs.GetString ("qudaoban");
		if (channelStr.CompareTo ("guo_nei_ban") == 0) {
			Application.OpenURL ("");
		} else {
			Application.OpenURL ("market://details?id=com.belnonor.yueci.english.xiaoxue");
		}


	}

	// first launch. A day

    public void processFirstLaunch(){
        // The date key is yyyyMMdd. The first open on each calendar day grants 9 gold, starts both
        // remote checks and stores the key.
        string firstlaunch = PlayerPrefs.GetString("firstlaunch");
        System.DateTime month1 = System.DateTime.Now;
        string mstr1 = month1.Year+""+string.Format("{0:00}", month1.Month) + "" + string.Format("{0:00}", month1.Day);

		if(mstr1.CompareTo(firstlaunch) != 0){
			saveGold(true, 9);

			StartCoroutine(hasgifrate());
			StartCoroutine(hasGif());

			PlayerPrefs.SetString("firstlaunch", mstr1);
		}

		// "anotherreview" holds "yyyy_MM" and must split into two integers. A later year, or a
		// later month in the same year, stores the new month and resets "sharemode" to "=".
		string anotherreview = PlayerPrefs.GetString("anotherreview");
		string[] reviewArr = anotherreview.Split(new char[] {'_'});
		int reviewYear = int.Parse(reviewArr[0]);
		int reviewMonth = int.Parse(reviewArr[1]);
		int nowYear = month1.Year;
		int nowMonth = month1.Month;
		if (nowYear > reviewYear) {
			string reviewStr = month1.Year + "_" + string.Format("{0:00}", month1.Month);
			PlayerPrefs.SetString("anotherreview", reviewStr);
			PlayerPrefs.SetString("sharemode", "=");
		} else if (nowYear == reviewYear && nowMonth > reviewMonth) {
			string reviewStr = month1.Year + "_" + string.Format("{0:00}", month1.Month);
			PlayerPrefs.SetString("anotherreview", reviewStr);
			PlayerPrefs.SetString("sharemode", "=");
		}
    }

	/// <summary>
	/// Only a successful fetch of the remote image adds 2 to "appgif", capped at 9. For example, 8
	/// becomes 9. Offline or failed requests leave it unchanged.
	/// </summary>
	IEnumerator hasGif(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			yield break;
		}

		string url = "http://media.example/ek_gif_11120170523.png";

		WWW www = new WWW(url);
		yield return www;

		if(!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
			yield break;
		}

		string initStr = PlayerPrefs.GetString("appgif");
		int allgift = int.Parse(initStr) + 2;
		if (allgift > 9) {
			allgift = 9;
		}
		PlayerPrefs.SetString("appgif", allgift.ToString());

	}

	/// <summary>
	/// Sets "admanager" to "okad" when the remote image loads and "noad" when it fails. Offline
	/// leaves the pref untouched.
	/// </summary>
	IEnumerator hasAd(){
		string initStr = "noad";
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			yield break;
		}

		string url = "http://media.example/ek_ad_09120170911.png";

		WWW www = new WWW(url);
		yield return www;

		if(!string.IsNullOrEmpty(www.error))
		{
			PlayerPrefs.SetString("admanager", initStr);
			Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
			yield break;
		}

		initStr = "okad";
		PlayerPrefs.SetString("admanager", initStr);

	}

	/// <summary>
	/// Same pattern as hasAd, writing "okshow" or "noshow" to "adshowmanager".
	/// </summary>
	IEnumerator hasgifrate(){
		string initStr = "noshow";
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			yield break;
		}

		string url = "http://media.example/ek_ad_09120180718.png";

		WWW www = new WWW(url);
		yield return www;

		if(!string.IsNullOrEmpty(www.error))
		{
			PlayerPrefs.SetString("adshowmanager", initStr);
			Debug.Log(string.Format("Failed to load image:{0}, {1}", url, www.error));
			yield break;
		}

		initStr = "okshow";
		PlayerPrefs.SetString("adshowmanager", initStr);

	}

	// Update is called once per frame
	void Update ()
	{

		// Update polls static EkPrefix flags and clears each after handling it. The restore flag
		// fills restoreText with a fixed message plus restoreAllBook, or a fixed placeholder when
		// that is empty, then opens the restore box.
		if (EkPrefix.isRestoreBtn) {

            string allbook = "无。";
            if(EkPrefix.restoreAllBook.Length > 0){
                allbook = EkPrefix.restoreAllBook;
            }
			Text textb = restoreText.GetComponent<Text>();
			textb.text = "已经恢复购买了，恢复如下:\n"+allbook;

			fade.SetActive(true);
			fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

			Animation anim1 = restoreBox.GetComponent<Animation>();
			AnimationClip param1 = restoreBox.GetComponent<Animation>().GetClip("Poptop");
			anim1.clip = param1;
			anim1.enabled = true;
			anim1.Play();
			restoreBox.SetActive(true);

			EkPrefix.isRestoreBtn = false;
		}

		lastMissileFruit -= Time.deltaTime;
		if (lastMissileFruit < Time.deltaTime) {
			lastMissileFruit = 3f;
		}

		// After an ad, any pending reward is popped and the label refreshed. The gold itself is
		// not saved here, and rewardSum is reset to 0.
		if (EkPrefix.adover) {
			EkPrefix.adover = false;

			if (EkPrefix.rewardSum > 0) {
				popDiamondAnimation(true, EkPrefix.rewardSum);
			}

			refreshGold ();

			EkPrefix.rewardSum = 0;
		}


		// A non-empty unzipFile shows the localized "Zip_1" warning once, then the field is
		// cleared.
		if (EkPrefix.unzipFile.Length > 0) {
			string zipStr = EkPrefix.currentLanguageValues ["Zip_1"];

			EkStoreController.storeController.popWarningAnimation(zipStr);

			EkPrefix.unzipFile = string.Empty;
		}
	}

	/// <summary>
	/// The fruit takes the fade's sibling index, which pushes the fade up one place, so the fruit
	/// draws beneath the overlay and any open box.
	/// </summary>
	public void popFruit(){
		GameObject fruit1 = Instantiate (fruit);


		int posi = fade.transform.GetSiblingIndex ();

		fruit1.transform.SetParent (parentCanvas.transform, false);
		fruit1.transform.SetSiblingIndex (posi);

		GameObject iconObject = fruit1.transform.GetChild (0).transform.gameObject;

		Image iconImage = iconObject.GetComponent<Image>();
		Button fruitbt = iconObject.GetComponent<Button>();
		fruitbt.onClick.AddListener(delegate {
			fruitButtonClick(fruit1);
		});

		// Random.Range with int bounds excludes the maximum, so the sprite is one of "fruit/00" to
		// "fruit/29".
		int iconIndex = UnityEngine.Random.Range (0, 30);

		string iconStr = "fruit/"+string.Format("{0:00}",iconIndex);

		Sprite iconSprite = Resources.Load(iconStr, typeof(Sprite)) as Sprite;
		iconImage.sprite = iconSprite;

		RectTransform iconRectTransform = iconObject.GetComponent<RectTransform> ();
		iconObject.transform.localPosition = new Vector2 (0, 705);
		iconRectTransform.anchorMin = new Vector2 (0.5f, 0f);
		iconRectTransform.anchorMax = new Vector2 (0.5f, 0f);

		Destroy (fruit1, 28f);//wait for (13+15f)
	}

	/// <summary>
	/// Plays the crash effect at the icon's anchored position and hides the icon. IceCrash destroys
	/// the whole fruit one second later.
	/// </summary>
	public void fruitButtonClick(GameObject sender){
		//sound

		EkSoundController.Sound.Unlock();

		GameObject iconObject = sender.transform.GetChild (0).transform.gameObject;
		RectTransform iconRectTransform = iconObject.GetComponent<RectTransform> ();
		IceCrash (sender, iconRectTransform.anchoredPosition);

		iconObject.SetActive (false);

		bool isNetwork = false;
		string channelStr = PlayerPrefs.GetString ("qudaoban");
		if (channelStr.CompareTo ("guo_nei_ban") != 0) {
			isNetwork = false;
		}

		int tempIndex = UnityEngine.Random.Range (0, 28);
	}

	public void receiverVideo(string astr){
		Debug.Log("video:"+astr);
	}

	/// <summary>
	/// Online, the full sum is credited. Offline, only 1 gold is credited and the network warning
	/// is shown.
	/// </summary>
	public void processGold(int sum){

		bool isNetwork = false;

		if (Application.internetReachability == NetworkReachability.NotReachable) {
		} else {
			isNetwork = true;
		}

		if (isNetwork) {
			saveGold(true, sum);
		} else {
			saveGold(true, 1);

			EkStoreController.storeController.popNetworkAnimation();
		}

	}

	/// <summary>
	/// The effect is anchored bottom-centre like the fruit icon, so the same anchored position
	/// lines it up. Both the effect and its parent are destroyed after one second.
	/// </summary>
	public void IceCrash(GameObject parentobject, Vector2 pos){
		GameObject icecrash1 = Instantiate (icecrash);
		RectTransform icecrash1RectTransform = icecrash1.GetComponent<RectTransform> ();
		icecrash1RectTransform.localScale = new Vector3(1.5f, 1.5f, 0f);
		icecrash1RectTransform.anchorMin = new Vector2 (0.5f, 0f);
		icecrash1RectTransform.anchorMax = new Vector2 (0.5f, 0f);
		icecrash1.transform.SetParent (parentobject.transform, false);
		icecrash1RectTransform.anchoredPosition = pos;

		Destroy (icecrash1, 1f);
		Destroy (parentobject, 1f);
	}

	/// <summary>
	/// Startup work spread over frames. It restores the share and time buttons, then after one
	/// second loads the current book if needed. After two more seconds it captures the share image,
	/// loads the remaining data and checks the rate prompt.
	/// </summary>
	IEnumerator processExtra(){
		yield return null;

		resetShare();
		resetTimeMode();

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			EkStoreController.storeController.popNetworkAnimation();
		} else {
			activateLeaderBoard ();
		}

		yield return new WaitForSeconds(1f);

        if (EkPrefix.allCurrentData == null) {
		EkPrefix.allCurrentData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
        }

		yield return new WaitForSeconds(2f);
		//capture
		captureShareImage ();

		processData ();

		//rate
		processRate();

	}

    /// <summary>
    /// Each data set is loaded only if it is still null.
    /// </summary>
    public void processData(){
        if (EkPrefix.allAlphabetData == null) {
			EkPrefix.allAlphabetData = EkSqliteController.sqliteController.InitSqliteAlphabet("toefwords2.sqlite");
        }
        if (EkPrefix.allWordsData == null) {
			EkPrefix.allWordsData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
        }
    }

	/// <summary>
	/// Captures the home screen only once; shareButton deletes the file to force a fresh capture.
	/// </summary>
	public void captureShareImage(){
		string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName; 

		if(!File.Exists(screenShotPath)) {
			Application.CaptureScreenshot(ScreenshotName);
		}
	}

	/// <summary>
	/// Requests a capture if none exists, then waits for the file before sharing.
	/// </summary>
	public void ShareScreenshot(){

		Debug.Log("odddd");

		string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName; 

		if(!File.Exists(screenShotPath)) {
			Application.CaptureScreenshot(ScreenshotName);
		}

		StartCoroutine (delayedShare(screenShotPath));

	}

	IEnumerator delayedShare(string screenShotPath){

		Debug.Log ("HERE");

		// The capture is written after the call returns, so this polls every 0.05 seconds until
		// the file exists.
		while (!File.Exists(screenShotPath)) {
			yield return new WaitForSeconds(0.05f);
		}



		//share network
		string title = "Share";
		// Builds the share text from fixed content and a store link chosen by "qudaoban", then
		// hands it with the screenshot to EkShareController.processShare.
		string content = "小学英语消消乐 学英语 教材配套游戏 \n\n 小学英语消消乐APP,包含小学人教版、北师大版、上海版、外研版、广州版、译林版等30多种版本，近400本的英语教材，同步教材单词列表。\n";
		string urlStr = "https://play.google.com/store/apps/details?id=com.belnonor.yueci.english.xiaoxue";
		string guoneiStr = PlayerPrefs.GetString ("qudaoban");
		if (guoneiStr.CompareTo ("guo_nei_ban") == 0) {
			urlStr = "百度手机助手: http://shouji.baidu.com/software/22001583.html \n 应用宝: http://sj.qq.com/myapp/detail.htm?apkName=com.belnonor.yueci.english.xiaoxue\n 苹果版下载:https://itunes.apple.com/us/app/id1070814062\n ";
		}
		content = content + "\n" + urlStr;
		EkShareController.processShare(title, screenShotPath, urlStr, content, 300);

	}

	/// <summary>
	/// Channels 1 to 7 count as shared when appName contains that channel's app name. A match adds
	/// the digit to "sharemode", disables the button and pays 99 through saveGold2. Any other
	/// result pays 30 for a new appName and 9 for a repeat.
	/// </summary>
	public void processShareStatus(){
		//process share status
		string[] tmpArr = currentShareObject.name.Split (new char[] { '_' });
		string tmpStr = tmpArr [1];
		int tmpCode = int.Parse(tmpStr);
		bool isShareSuccess = false;
		switch(tmpCode){
		case 1:
			if (appName.ToLower().Contains ("facebook")) {
				isShareSuccess = true;
			}
			break;
		case 2:
			if (appName.ToLower().Contains ("twitter")) {
				isShareSuccess = true;
			}
			break;
		case 3:
			if (appName.ToLower().Contains ("google")) {
				isShareSuccess = true;
			}
			break;
		case 4:
			if (appName.ToLower().Contains ("pinterest")) {
				isShareSuccess = true;
			}
			break;
		case 5:
			if (appName.ToLower().Contains ("weixin") || appName.ToLower().Contains ("tencent")) {
				isShareSuccess = true;
			}
			break;
		case 6:
			if (appName.ToLower().Contains ("weibo")) {
				isShareSuccess = true;
			}
			break;
		case 7:
			if (appName.ToLower().Contains ("linkedin")) {
				isShareSuccess = true;
			}
			break;
		}

		if (isShareSuccess) {
			string sharemode = PlayerPrefs.GetString ("sharemode");
			string pathStr = string.Empty;
			if (tmpCode == 8) {
				pathStr = "_ios";
			}
			string uniFileStr = "homeshare/home_share_unselect_"+(tmpCode-1)+pathStr+"@2x";
			sharemode += tmpStr;

			Button objButton = currentShareObject.GetComponent<Button>();
			objButton.enabled = false;

			Image iconImage = currentShareObject.GetComponent<Image>();
			Sprite iconSprite = Resources.Load(uniFileStr, typeof(Sprite)) as Sprite;
			iconImage.sprite = iconSprite;

			PlayerPrefs.SetString ("sharemode", sharemode);
			StartCoroutine(saveGold2(true, 99));
		} else {
			string sharepackagename = PlayerPrefs.GetString ("sharepackagename");
			// When appName is empty, Contains("") is true, so the 9-gold branch is taken.
			if (sharepackagename.Contains(appName)) {
				saveGold(true, 9);
			} else {
				sharepackagename += appName;
				PlayerPrefs.SetString ("sharepackagename", sharepackagename);
				saveGold (true, 30);
			}

		}

		appName = string.Empty;
		resultCode = string.Empty;

	}

	/// <summary>
	/// Messages arrive one at a time, such as "appName_X" and then "500_-1". Splitting at '_' takes
	/// index 1, and a result code of "-1" triggers processShareStatus. Any other "500_" code clears
	/// both fields.
	/// </summary>
	public void receiverShare(string theresultStr){
		//test
		Text logText = logtext.GetComponent<Text>();
		logText.text += theresultStr;

		if(theresultStr.Contains("appName_")){
			appName = theresultStr.Split (new char[] {'_'})[1];
		}
		if(theresultStr.Contains("500_")){
			resultCode = theresultStr.Split (new char[] {'_'})[1];
		}

		if (resultCode.CompareTo ("-1") == 0) {
			processShareStatus();
		} else if (theresultStr.Contains("500_")) {
			appName = string.Empty;
			resultCode = string.Empty;
		}
	}

	/// <summary>
	/// Expects "appName=code". A code of "1" runs processShareStatus; anything else clears both
	/// fields. An empty string keeps the previous values.
	/// </summary>
	public void receiverShareIOS(string theresultStr){
		if (theresultStr.Length > 0) {
			appName = theresultStr.Split (new char[] {'='})[0];
			resultCode = theresultStr.Split (new char[] {'='})[1];
		}

		if (resultCode.CompareTo ("1") == 0) {
			processShareStatus();
		} else {
			appName = string.Empty;
			resultCode = string.Empty;
		}

	}

	public void activateLeaderBoard() {
	}

	/// <summary>
	/// Cancels every scheduled local notification before the reminders are rebuilt.
	/// </summary>
	public void clearAllLocalNotification(){
		AndroidLocalNotification.CancelAllNotifications ();
	}

	/// <summary>
	/// Cancels everything, then schedules one reminder for each digit 0 to 9 found in "timemode".
	/// </summary>
	public void buildNotification() {
		clearAllLocalNotification();
		string timesmode = PlayerPrefs.GetString ("timemode");
		string[] indexArray = new string[]{"0","1","2","3","4","5","6","7","8","9"};
		for (int i = 0; i < indexArray.Length; i++) {
			string str = indexArray [i];
			if (timesmode.Contains (str)) {
				buildNoteOfLetter (i);
			}

		}
	}

	/// <summary>
	/// Builds a reminder from a random word of the current book for the time slot
	/// EkPrefix.REMINDER_TIMES[index], given as "HH:mm".
	/// </summary>
	public void buildNoteOfLetter(int index){

		// Loads the current book if it is not loaded yet, then picks a random word.
		if (EkPrefix.allCurrentData == null) {
			EkPrefix.allCurrentData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
		}
		int wordIndex = UnityEngine.Random.Range (0, EkPrefix.allCurrentData.Count);
		WordData.ZTOEFWORD eWord = EkPrefix.allCurrentData [wordIndex];

		string word = EkWordManager.getWord(eWord);
		string meaning = EkWordManager.getMeaning(eWord);
		string mp3 = EkWordManager.getMP3 (eWord);
		string image = EkWordManager.getImage(eWord);
		string meaningSeperate = EkWordManager.getMeaningSeperate(eWord);

		//meaning

		if(meaning.Contains("|")){
			meaning = meaning.Replace("|", " ");
		}

		// When the meaning lists several senses, one is picked at random, then trimmed at "=#=".
		if(meaning.Contains("++")){
			string[] meaningArray = meaning.Split(new string[] {"++"}, System.StringSplitOptions.None);
			int wmIndex = UnityEngine.Random.Range (0, meaningArray.Length);
			meaning = meaningArray[wmIndex];
		}

		if(meaning.Contains("=#=")){
			string[] meaningArray = meaning.Split(new string[] {"=#="}, System.StringSplitOptions.None);
			meaning = meaningArray[0];
		}

		//word memory cigen
		string cigen = EkWordManager.getCigen(eWord);
		if(cigen.Length > 0){
			meaning = meaning + "[词根记忆:" + cigen + "]";
		}

		string messagetail = meaning;

		//title
		//prompt
		string messagehead = word;
		string prompt = EkWordManager.getPrompt(eWord);
		string compact = EkWordManager.getCompact(eWord);
		bool hasV = messagehead.Contains("|");
		if(hasV){
			messagehead = messagehead.Replace (compact, prompt);
		}

		string messageStr = messagehead + " \n-> " + messagetail;

		// REMINDER_TIMES[index] is parsed as "HH:mm" and combined with today's date.
		string slotTime = EkPrefix.REMINDER_TIMES[index];

		string[] timeStr1 = slotTime.Split (new char[] {':'});

		string hStr = timeStr1[0];
		string mStr = timeStr1[1];


		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int day = DateTime.Now.Day;

		int hour = int.Parse(hStr); int minute = int.Parse(mStr);

		System.DateTime newDate = new System.DateTime(year, month, day, hour, minute, 0);


		processAndroidNotification(messageStr, newDate, index);
	}

	/// <summary>
	/// Each call loads one data set, timing it with realtimeSinceStartup, and shows the elapsed
	/// time and count. logindex2 then moves 1 → 2 → 3 → 4 → 1.
	/// </summary>
	public void testData1(){
		Debug.Log("testData1" + logindex);
		string sqliteName = PlayerPrefs.GetString("lessonbooksqlite");
		EkPrefix.currentSqliteName = sqliteName;
		Text textb = logtext.GetComponent<Text>();

		if (logindex2 == 1) {
			float now = Time.realtimeSinceStartup;
			EkPrefix.allCurrentData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
			float elapsed = Time.realtimeSinceStartup - now;
			textb.text = "  allCurrentData:"+elapsed + "count:"+EkPrefix.allCurrentData.Count;
			logindex2 = 2;
		} else if (logindex2 == 2) {
			float now = Time.realtimeSinceStartup;
			EkPrefix.allAlphabetData = EkSqliteController.sqliteController.InitSqliteAlphabet("toefwords2.sqlite");
			float elapsed = Time.realtimeSinceStartup - now;
            textb.text = "  allAlphabetData:"+elapsed + "count:"+EkPrefix.allAlphabetData.Count;
			logindex2 = 3;
		} else if (logindex2 == 3) {
			float now = Time.realtimeSinceStartup;
			EkPrefix.allWordsData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
			float elapsed = Time.realtimeSinceStartup - now;
            textb.text = "  allWordsData:"+elapsed + "count:"+EkPrefix.allWordsData.Count;
			logindex2 = 4;
		} else if (logindex2 == 4) {
			float now = Time.realtimeSinceStartup;
			EkPrefix.allSentencesData = EkSqliteController.sqliteController.InitSqliteAllData(EkPrefix.currentSqliteName);
			float elapsed = Time.realtimeSinceStartup - now;
            textb.text = "  allSentencesData:"+elapsed + "count:"+EkPrefix.allSentencesData.Count;
			logindex2 = 1;
		}

	}

	/// <summary>
	/// The first delay comes from the clock fields only, so seconds are ignored. For example, with
	/// the clock at 21:30 and an 08:00 slot, the slot has passed, so (8 − 21 + 24) × 3600 + (0 −
	/// 30) × 60 = 37800 seconds.
	/// </summary>
	public void processAndroidNotification(string messageStr, System.DateTime newDate, int aid){
		int ptime = 0;

		int diffH = 0;
		int diffM = 0;
		
		if (newDate > System.DateTime.Now) {
			diffH = newDate.Hour - System.DateTime.Now.Hour;
			diffM = newDate.Minute - System.DateTime.Now.Minute;
		} else {
			diffH = newDate.Hour - System.DateTime.Now.Hour + 24;
			diffM = newDate.Minute - System.DateTime.Now.Minute;
		}

		ptime = diffH * 3600 + diffM * 60;

		int stime = 24 * 3600;
		// Repeats every 86400 seconds. The slot index is the notification id, so each slot has its
		// own reminder.
		AndroidLocalNotification.SendRepeatingNotification(aid,
			ptime, stime, Application.productName, 
			messageStr, new Color32(0xff, 0x44, 0x44, 255), true, true, true, "app_icon");

		System.DateTime now = System.DateTime.Now;
		// Records today's date as yyyyMMdd in "todayNotification".
		string today = now.Year+""+string.Format("{0:00}", now.Month) + "" + string.Format("{0:00}", now.Day);
		PlayerPrefs.SetString("todayNotification", today);
	}

    /// <summary>
    /// These methods forward ad calls to the static EkGoogleAD helpers or to its googleAD instance.
    /// </summary>
    public void adShowBaiduBanner(){
        EkGoogleAD.showBaiduBanner();
    }
    public void adHiddenBaiduBanner(){
        EkGoogleAD.hiddenBaiduBanner();
    }
    public void adLoadBaiduInterstitial(){
        EkGoogleAD.initBaiduInterstitial();
    }
    public void adShowBaiduInterstitial(){
        EkGoogleAD.showBaiduInterstitial();
    }

    public void adShowBanner(){
        EkGoogleAD.googleAD.showBanner();
    }

    public void adDestroyBanner(){
        EkGoogleAD.googleAD.destroyBanner();
    }

    public void adLoadInterstitial(){
        EkGoogleAD.googleAD.LoadInterstitial();
    }

    public void adShowInterstitial(){
        EkGoogleAD.googleAD.ShowInterstitial();
    }

    public void adDestroyInterstitial(){
        EkGoogleAD.googleAD.destroyInterstitial();
    }

}
