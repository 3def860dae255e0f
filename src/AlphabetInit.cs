/*
 * Builds a scrolling alphabet screen of four stacked background panels, two of which hold grids of
 * sound buttons, and plays each button's audio from a local cache or after downloading it. Awake
 * sets the music icon from the stored setting and builds the panels, recording every button's
 * audio file name in mp3List. Start then waits and passes each name to processMP3 with no target
 * object, so missing files are downloaded and saved without being played. A button click sends its
 * name, which is its file name, through playAudio to processMP3, which chooses between the cached
 * copy and a download. The other handlers toggle music, refresh the gold label and change scenes.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class AlphabetInit : MonoBehaviour
{
	/// <summary>
	/// Image that shows the music on/off state; both resetMusic and musicButton swap its sprite.
	/// </summary>
	public GameObject bgmusic;
	public GameObject fade ;

	public GameObject goldText;
	public GameObject parentCanvas;
	public GameObject item;
	public GameObject container;
	public GameObject buttonItem;
	public static AlphabetInit Click;
	/// <summary>
	/// File names of all 66 sound buttons, filled by createEnAlphabetScroll and prefetched by
	/// processAllMP3.
	/// </summary>
	private List <string> mp3List;

	void Awake ()
	{
		resetMusic();
		createEnAlphabetScroll ();
	}

	void OnApplicationPause (bool pauseStatus )
	{

	}

	// Use this for initialization
	void Start ()
	{
		// Start runs after Awake, so mp3List is already filled when the prefetch begins.
		StartCoroutine(processAllMP3 ());
	}

	/// <summary>
	/// Copies the stored gold string to the label unchanged; it does nothing when goldText is
	/// unassigned.
	/// </summary>
	public void refreshGold()
	{
		UnityEngine.Debug.Log("refreshGold");
		if (goldText !=null){
			string goldString = PlayerPrefs.GetString("purchasegold");
			Text textLabel = goldText.GetComponent<Text>();
			textLabel.text = goldString;
		}

	}

	IEnumerator processAllMP3() {
		// Waits 1.5 seconds, then handles every name; passing null means the file is cached but
		// never played.
		yield return new WaitForSeconds(1.5f);
		if (mp3List != null && mp3List.Count >0) {
			for (int i = 0; i < mp3List.Count; i++) {
				string mp3Str = mp3List [i];
				processMP3 (mp3Str, null);
			}
		}
	}

	public void  backButton(){
		EkSoundController.Sound.Click();
		SceneManager.LoadScene ("HomeScene");
	}
	/// <summary>
	/// Records the alphabet page and a level code, loads the alphabet data from the SQLite file
	/// only the first time and reuses the copy in EkPrefix.allAlphabetData after that, then opens
	/// StartScene.
	/// </summary>
	public void  playButton(){
		EkSoundController.Sound.mainClick();
		
		EkPrefix.currentMenuPage = EkPrefix.ALPHABET_PAGE;
		EkPrefix.startBackIndex = 3;
		// The code is "E", then the page value, then a two-digit 1; a page value of 2 would give
		// "E201".
		string level = "E"+EkPrefix.currentMenuPage + string.Format("{0:00}", 1);
		EkPrefix.currentLevel = level;
		if(EkPrefix.allAlphabetData == null){
			EkPrefix.currentLessonOrLevelArray = EkSqliteController.sqliteController.InitSqliteAlphabet("toefwords2.sqlite");
			EkPrefix.allAlphabetData = EkPrefix.currentLessonOrLevelArray;
		}
		else{
			EkPrefix.currentLessonOrLevelArray = EkPrefix.allAlphabetData;
		}
		SceneManager.LoadScene("StartScene");
	}

	/// <summary>
	/// A stored "appmusic" value of 1 means on: pressing then turns music off and saves 2. Any
	/// other value turns it on and saves 1. The icon is updated to match.
	/// </summary>
	public void musicButton(){
		refreshGold();
		EkSoundController.Sound.Click();
		string musicStatus = PlayerPrefs.GetString("appmusic");
		int musicInt = int.Parse(musicStatus);
		string imagePath ="generalimage/menusoundon@2x";
		if (musicInt == 1) { 
			imagePath ="generalimage/menusoundoff@2x";
			EkMusicController.Music.MusicOFF();
			musicInt = 2;
		}else{
			EkMusicController.Music.MusicON();
			musicInt = 1;
		}
		
		Image m_Image = bgmusic.GetComponent<Image>();
		Sprite bundleImg = Resources.Load(imagePath, typeof(Sprite)) as Sprite;
		m_Image.sprite = bundleImg;
		PlayerPrefs.SetString("appmusic",musicInt.ToString());
	}

	/// <summary>
	/// Only sets the icon and does not start or stop music; any value other than 2 shows the "on"
	/// icon.
	/// </summary>
	public void resetMusic(){
		string musicStatus = PlayerPrefs.GetString("appmusic");
		int musicInt = int.Parse(musicStatus);
		string imagePath ="generalimage/menusoundon@2x";
		if (musicInt == 2) { 
			imagePath ="generalimage/menusoundoff@2x";
		}
		Image m_Image = bgmusic.GetComponent<Image>();
		Sprite bundleImg = Resources.Load(imagePath, typeof(Sprite)) as Sprite;
		m_Image.sprite = bundleImg;
	}

	/// <summary>
	/// Languages 0, 1 and any unlisted value share one path, while 2 and 3 return null.
	/// </summary>
	public string getAlphabetImagePath(){
		string path = null;
		string mainImagePath = "alphabet/";
		switch (EkPrefix.selectLearnLanguage) {
		case 0:
			path = mainImagePath + "alphabet_main_bg@2x";
			break;
		case 1:
			path = mainImagePath + "alphabet_main_bg@2x";
			break;
		case 2:
			break;
		case 3:
			break;
		default:
			path = mainImagePath + "alphabet_main_bg@2x";
			break;
		}
		return path;
	}

	/////////////////////////////////////////////////////////////////////////创建字母///////////////////////////////////////////////////////////
	public void createEnAlphabetScroll(){
		if (mp3List != null) {
			mp3List = null;
		}
		// A new list for each build, so names from an earlier build are not kept.
		mp3List = new List <string>();
		
		string mainImagePath = "alphabet/";

		int count  = 4;
		
		float moveY = 0;

		for (int i = 0; i < count; i++) {
			GameObject bgPanel = Instantiate(item);
			RectTransform bgPanelRect = bgPanel.GetComponent<RectTransform>();
			bgPanel.transform.SetParent(container.transform, false);
			////bg image
			string imagePath =  mainImagePath +"en_alphabet_bg_"+(i+1);
			Sprite bundleImg = Resources.Load(imagePath, typeof(Sprite)) as  Sprite;
			Image m_Image = bgPanel.GetComponent<Image>();
			m_Image.sprite = bundleImg; 
			m_Image.SetNativeSize();

			float width1 = bgPanelRect.rect.width;
			// The panel is scaled to the container width and keeps its aspect ratio: a 720-wide
			// container and a 360x500 sprite give a ratio of 2 and a height of 1000.
			float contratioBili = container.GetComponent<RectTransform>().rect.width / width1 ;
			
			float height1 = bgPanelRect.rect.height * contratioBili;
			
			// Steps down half a height to the panel centre now and the other half after it, so
			// each panel's top meets the previous panel's bottom. A first panel 1000 high is
			// centred at -500 and leaves moveY at -1000.
			moveY -= height1/2;
			float posX = 0;
			Vector3 localPosition = new Vector3(posX, moveY,0);
			bgPanel.transform.localPosition = localPosition;
			bgPanelRect.sizeDelta = new Vector2(container.GetComponent<RectTransform>().rect.width, height1);
			bgPanelRect.anchorMin = new Vector2(0.5f,1); 
			bgPanelRect.anchorMax = new Vector2(0.5f,1); 

			if (i == 0) {
				// The first panel has 26 buttons in rows of six. A 720-wide container gives
				// (720-35)/6 ≈ 114.2 per button, with rows 5 apart and columns 7 apart, making 5
				// rows with 2 buttons in the last.
				float buttonSize = (container.GetComponent<RectTransform>().rect.width - 35)/6;
				float posPlusX = buttonSize/2;
				float posY = 0;
				posY -= buttonSize/2;
				for (int j = 0; j<26; j++) {
					// Starts a new row after every sixth button.
					if (j %6 == 0 && j!=0) {
						posPlusX = buttonSize/2;
						posY -= (buttonSize+5);
					}
					GameObject soundButton = Instantiate(buttonItem);
					RectTransform soundButtonRect = soundButton.GetComponent<RectTransform>();
					soundButton.transform.SetParent(bgPanel.transform, false);
					soundButton.transform.localPosition = new Vector3(posPlusX,posY,0);
	
					soundButtonRect.sizeDelta = new Vector2(buttonSize,buttonSize);
					soundButtonRect.anchorMin = new Vector2(0,1); 
					soundButtonRect.anchorMax = new Vector2(0,1); 
					
					////Add Listener				
					posPlusX+=(buttonSize+7);
				
					// The name gets a two-digit index, from _01.mp3 to _26.mp3. It is stored as
					// the button's name because playAudio reads the file name back from there.
					string mp3Str1 = "ek_alphabet_2017EM_" + string.Format("{0:00}", (j+1)) + ".mp3";
					soundButton.name = mp3Str1;
					if (mp3Str1.Length > 0) {
						mp3List.Add (mp3Str1);
					}
					Button button = soundButton.GetComponent<Button> ();
					// soundButton is declared inside the loop, so each listener captures its own
					// button.
					button.onClick.AddListener(delegate() {
						this.alphabetClick(soundButton);
					});
					
				}
			}

			if (i == 1) {
				// The second panel has 40 buttons in four rows of ten, starting 45 below the top;
				// a 720-wide container gives (720-40)/10 = 68 per button.
				float buttonSize = (container.GetComponent<RectTransform>().rect.width - 40)/10;
				float posPlusX = buttonSize/2 +2;  
				float posY = 0;
				posY -= buttonSize/2+45;
				for (int j = 0; j<40; j++) {
					if (j %10 == 0 && j!=0) {
						posPlusX = buttonSize/2 +2;  
						posY -= (buttonSize +4);
					}
					GameObject soundButton = Instantiate(buttonItem);
					RectTransform soundButtonRect = soundButton.GetComponent<RectTransform>();
					soundButton.transform.SetParent(bgPanel.transform, false);
					soundButton.transform.localPosition = new Vector3(posPlusX,posY,0);
					
					soundButtonRect.sizeDelta = new Vector2(buttonSize,buttonSize);
					soundButtonRect.anchorMin = new Vector2(0,1); 
					soundButtonRect.anchorMax = new Vector2(0,1); 
					
					////Add Listener				
					posPlusX+=(buttonSize+4);
					
					// This index has no zero padding, so names run from ep1.mp3 to ep40.mp3.
					string mp3Str1 = "ek_alphabet_2017EM_ep" + (j+1)+ ".mp3";
					soundButton.name = mp3Str1;
					if (mp3Str1.Length > 0) {
						mp3List.Add (mp3Str1);
					}
					Button button = soundButton.GetComponent<Button> ();
					button.onClick.AddListener(delegate() {
						this.alphabetClick(soundButton);
					});

				}
			}
			
			moveY -= height1/2;
		}
		
		// Adds 20 below the last panel, sizes the container to the total height and moves it down
		// by half that height.
		moveY -= 20;
		RectTransform perRect = container.GetComponent<RectTransform>();
		perRect.sizeDelta = new Vector2(0, Mathf.Abs(moveY));
		perRect.localPosition = new Vector3(0, moveY/2,0);
	}


	////click alphabet
	public void alphabetClick(GameObject sender){
		EkSoundController.Sound.Click();
		playAudio (sender);
	}

	/// <summary>
	/// The button name is the file name given at build time; an empty name is ignored.
	/// </summary>
	public void playAudio(GameObject audioObject) {
		Button button = audioObject.GetComponent<Button>();
		UnityEngine.Debug.Log(button.name);
		if (button.name.Length <= 0) {
			return;
		}
		string mp3Str = button.name;
		processMP3 (mp3Str, audioObject);
	}

	/// <summary>
	/// The name must contain a dot. The cache file lives in persistentDataPath and is named by the
	/// hash of its download URL plus the extension, and both coroutines rebuild this same path, so
	/// all three must stay in step.
	/// </summary>
	private void processMP3(string mp3Str,GameObject audioObject){
		if (mp3Str.Length > 0) {
		}else{
			return;
		}
		if (!mp3Str.Contains (".")) {
			return;
		}
		string[] strArr = mp3Str.Split(new char[]{'.'});
		// "ek_alphabet_2017EM_01.mp3" gives ".mp3".
		string mp3Type = "."+strArr[1];
		string url ="http://media.example/" + mp3Str;
		string localFile = Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url) + mp3Type;
		if (!File.Exists (localFile)) {
			StartCoroutine(LoadWebMP3File(mp3Str,audioObject)); 
		}else{
			StartCoroutine(LoadLocalMP3(mp3Str,audioObject));
		}
	}

	/// <summary>
	/// When offline it shows the network popup and stops. Otherwise it polls once per frame and
	/// gives up once more than 20 seconds of Time.deltaTime have passed; on an error it logs and
	/// stops without writing anything.
	/// </summary>
	private IEnumerator LoadWebMP3File(string mp3Str,GameObject audioObject) {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			EkStoreController.storeController.popNetworkAnimation ();
			yield break;
		}
		
		string[] strArr = mp3Str.Split(new char[]{'.'});
		string mp3Type = "."+strArr[1];
		string url ="http://media.example/" + mp3Str;
		WWW www = new WWW(url); 
		
		float timer = 0;
		bool failed = false;
		while (!www.isDone) {
			if (timer>20) {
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
		
		if (!string.IsNullOrEmpty (www.error)) {
			UnityEngine.Debug.Log(string.Format("Failed to load mp3:{0}, {1}", url, www.error));
			yield break;
		} 
		byte[] bs = www.bytes;
		// Writes to the path that processMP3 checks, so later calls take the LoadLocalMP3 route.
		File.WriteAllBytes(Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url)+mp3Type, bs);
		// Only clicks pass an object, so a prefetch just caches the file.
		if (audioObject !=null) {
			AudioClip ac = www.GetAudioClip();
			AudioSource tmp_source = audioObject.GetComponent<AudioSource>();
			tmp_source.PlayOneShot(ac);
		}
	}
	
	private IEnumerator LoadLocalMP3(string mp3Str,GameObject audioObject){
		string[] strArr = mp3Str.Split(new char[]{'.'});
		string mp3Type = "."+strArr[1];
		string url ="http://media.example/" + mp3Str;
		string filePath = "file:///" + Application.persistentDataPath + "/" + EkPrefix.getUrlHash(url) + mp3Type;
		WWW www = new WWW (filePath);
		yield return www;
		if (audioObject !=null) {
			AudioClip ac = www.GetAudioClip();
			AudioSource tmp_source = audioObject.GetComponent<AudioSource>();
			tmp_source.PlayOneShot(ac);
		}
		
	}
	
}
