/*
 * Builds and runs a Unity lesson-picker screen: it lays out one section of up to 99 lesson buttons
 * in a scrolling grid, marking each as locked or open from keys stored in PlayerPrefs. Open
 * buttons set shared EkPrefix state and load the lesson scene. Locked buttons open a purchase box
 * that spends the gold balance, also kept in PlayerPrefs, to unlock one lesson or the whole
 * section. Awake has to store the viewport size in the container's name before the grid is built,
 * because the layout step reads it back from there.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class wordAndSentenceInit : MonoBehaviour
{
    public GameObject popDiamond;
    public GameObject parentCanvas;
    public GameObject bgmusic;
    public GameObject fade;
    public GameObject goldText;
    public GameObject item;
    public GameObject container;
    public GameObject scrollview;
    public GameObject title;
    public static wordAndSentenceInit Click;
    public GameObject purchasebox;
    public GameObject unlockalllesson;
    public GameObject unlockthelesson;
    public GameObject purchaseText;
    GameObject currentLessonObject;
    List<GameObject> lessonList;
    /// <summary>
    /// Runs the steps in order: it first encodes the container width and visible viewport height
    /// into container.name as "width_height", and createWordOrSentenceScroll then parses that name
    /// to size the container.
    /// </summary>
    void Awake()
    {
        Vector2 stretch = getStretchObjectSize(scrollview);
        RectTransform ContainerRect=container.GetComponent<RectTransform>();
        container.name = ContainerRect.rect.width+"_"+stretch.y;
        createWordOrSentenceScroll();
        resetMusic();
        resetTitle();
    }
    /// <summary>
    /// Returns the size of a stretched rect on a canvas 1080 units wide. Stretched offsets show up
    /// as negative sizeDelta, so their absolute values are subtracted. Example: a 1080x1920 screen
    /// with sizeDelta (0,-400) gives (1080,1520).
    /// </summary>
    public Vector2 getStretchObjectSize(GameObject stretchObject)
    {
        Vector2 result;
        RectTransform rect = stretchObject.GetComponent<RectTransform>();
        float x = Mathf.Abs(rect.sizeDelta.x);
        float y = Mathf.Abs(rect.sizeDelta.y);
        // This is integer division, truncated before it becomes a float. For example,
        // 2532*1080/1170 gives 2337, not 2337.23.
        float stretchy = Screen.height * 1080 / Screen.width;
        result = new Vector2(1080 - x, stretchy - y);
        return result;
    }
    /// <summary>
    /// Fills the purchase text from the localized "Lesson_1" template. {0} is the all-lessons
    /// price, {1} is the lesson number wrapped in a colour tag, and {2} is the single-lesson price.
    /// </summary>
    public void resetLanguage(string acurrentStr){
        string singlePriceText = EkPrefix.currentLanguageValues["Diamond_10"];
        string allPriceText = EkPrefix.currentLanguageValues["Diamond_199"];

        string coloredLessonNo = "<color=#e63e31>" +acurrentStr+"</color>";
        string message = string.Format(EkPrefix.currentLanguageValues["Lesson_1"],allPriceText,coloredLessonNo,singlePriceText);
        // The template stores line breaks as the two characters backslash and n, so they are
        // turned into real newlines here.
        message = message.Replace("\\n","\n");


        Text purchaseLabel=purchaseText.GetComponent<Text>();

        // Rich text must be on, or the colour tag around the lesson number would show as literal
        // text.
        purchaseLabel.supportRichText=true;
        purchaseLabel.text = message;
    }
    public void resetTitle(){
        string titleStr;
        titleStr="generalimage/level_title_1@2x";
        // The first title sprite is used only on the PAGE101 menu page; every other page gets the
        // second one.
        if( EkPrefix.currentMenuPage != EkPrefix.PAGE101 ){
            titleStr="generalimage/level_title_2@2x";
        }
        Image titleWord=title.GetComponent<Image>();
        Sprite titleSprite=(Resources.Load(titleStr, typeof(Sprite))) as Sprite;
        titleWord.sprite = titleSprite;
    }
	public void refreshGold(){ 
            // Nothing happens when goldText is unassigned, so callers can refresh the balance
            // without checking for it.
            if( goldText != null){
		    string goldcount=PlayerPrefs.GetString("purchasegold");
                Text goldtxt = goldText.GetComponent<Text>();
                goldtxt.text = goldcount;
            }
	}
    /// <summary>
    /// Spawns a short-lived diamond pop under parentCanvas for an amount. plus only matters for 3
    /// and 6, which have both plus and minus sprites. Any amount not listed falls back to the
    /// pop_p1 sprite.
    /// </summary>
    public void popDiamondAnimation(bool plus,int coin){
        GameObject tmpObj = Instantiate(popDiamond);
        Image tmpimg=tmpObj.GetComponent<Image>();
        string objStr="diamonds/pop_p1@2x";
        switch( coin ){
            case 1:objStr="diamonds/pop_p1@2x";break;
            case 2:objStr="diamonds/pop_p2@2x";break;
            case 3:
                if(plus){
                    objStr="diamonds/pop_p3@2x";
                }else{
                    objStr="diamonds/pop_m3@2x";
                }
            break;
            case 4:objStr="diamonds/pop_p4@2x";break;
            case 5:objStr="diamonds/pop_p5@2x";break;
            case 6:
                if(plus){
                    objStr="diamonds/pop_p6@2x";
                }else{
                    objStr="diamonds/pop_m6@2x";
                }
            break;
            case 9:objStr="diamonds/pop_p9@2x";break;
            case 30:objStr="diamonds/pop_p30@2x";break;
            case 10:objStr="diamonds/pop_m10@2x";break;
            case 20:objStr="diamonds/pop_m20@2x";break;
            case 33:objStr="diamonds/pop_m33@2x";break;
            case 35:objStr="diamonds/pop_m35@2x";break;
            case 50:objStr="diamonds/pop_m50@2x";break;
            case 300:objStr="diamonds/pop_m300@2x";break;
        }
        Sprite tmpSprite=(Resources.Load(objStr, typeof(Sprite))) as Sprite;
        tmpimg.sprite=tmpSprite;

        RectTransform rt = tmpObj.GetComponent<RectTransform>();
        // The false argument keeps the prefab's local layout values instead of its world position.
        tmpObj.transform.SetParent(parentCanvas.transform, false);
        Animation anim = tmpObj.GetComponent<Animation>();
        anim.enabled = true;
        anim.Play();
        // Each pop removes itself after 2.5 seconds, so repeated calls do not build up objects.
        Destroy(tmpObj,2.5f);
    }

    /// <summary>
    /// Changes the stored gold balance by gold and plays pop animations. When started with
    /// StartCoroutine, everything up to the first yield runs at once, so the new balance is saved
    /// and shown before the caller continues. Int32.Parse throws if "purchasegold" does not hold an
    /// integer.
    /// </summary>
    IEnumerator saveGold(bool isPlus,int gold){
	
		string goldcount=PlayerPrefs.GetString("purchasegold");
		int goldtemp=Int32.Parse(goldcount);
        if( isPlus ){
            goldtemp+=gold;
        }else{
            goldtemp-=gold;
        }
		PlayerPrefs.SetString("purchasegold",goldtemp.ToString());
		refreshGold();
        // A 199 change is shown as five pops, 50+50+33+33+33 = 199, spaced 0.2 seconds apart.
        if(gold==199){
            popDiamondAnimation(isPlus,50);
            yield return new WaitForSeconds(0.2f);
            popDiamondAnimation(isPlus,50);
            yield return new WaitForSeconds(0.2f);
            popDiamondAnimation(isPlus,33);
            yield return new WaitForSeconds(0.2f);
            popDiamondAnimation(isPlus,33);
            yield return new WaitForSeconds(0.2f);
            popDiamondAnimation(isPlus,33);
        }else{
            popDiamondAnimation(isPlus,gold);
        }

    }

	public void backButton(){
		EkSoundController.Sound.Click();
		SceneManager.LoadScene("HomeScene");
	}
	/// <summary>
	/// Toggles music between stored state 1 (on) and 2 (off). Any stored value other than 1 is
	/// treated as off and switched on. The icon and PlayerPrefs are updated to match.
	/// </summary>
	public void musicButton()
	{
        EkSoundController.Sound.Click();
		string musicValue=PlayerPrefs.GetString("appmusic");
		int state=Int32.Parse(musicValue);
		string musicIconPath="generalimage/menusoundon@2x";
		if( state == 1 ){
			musicIconPath="generalimage/menusoundoff@2x";
			EkMusicController.Music.MusicOFF();
			state = 2;
		}else{
			EkMusicController.Music.MusicON();
            state = 1;
		}
		
        Image bgmusicImg = bgmusic.GetComponent<Image>();

        Sprite bgmusicSprite = (Resources.Load(musicIconPath, typeof(Sprite))) as Sprite;
        bgmusicImg.sprite = bgmusicSprite;

		PlayerPrefs.SetString("appmusic",state.ToString());
		
	}
	/// <summary>
	/// Only syncs the icon with the stored state, without calling the music controller. State 2
	/// shows the off icon, and any other integer shows the on icon.
	/// </summary>
	public void resetMusic(){
		string musicValue=PlayerPrefs.GetString("appmusic");
		int state=Int32.Parse(musicValue);
		string musicIconPath="generalimage/menusoundon@2x";
		if( state == 2 ){
			musicIconPath="generalimage/menusoundoff@2x";
		}
		Image bgmusicImg=bgmusic.GetComponent<Image>();
        Sprite bgmusicSprite=(Resources.Load(musicIconPath, typeof(Sprite))) as Sprite;
        bgmusicImg.sprite = bgmusicSprite;
	}
    void OnApplicationPause(bool pauseStatus){
    }

	/// <summary>
	/// Builds the buttons for the current section into container. "lessonwordsentence" must split
	/// on '_' into at least two parts, or three on PAGE201, because that page reads index 2. Here
	/// section is 1-based, counted from PAGE101 or PAGE201.
	/// </summary>
	public void createWordOrSentenceScroll(){
        if(lessonList!=null){
            lessonList=null;
        }
        lessonList=new List<GameObject>(); 

        
        string purchaseLevelStr=PlayerPrefs.GetString("purchaseLevel");
        
        string successLevelStr=PlayerPrefs.GetString("successLevel");
        string localstr=PlayerPrefs.GetString("lessonwordsentence");
		string[] datalist=localstr.Split('_');
		int section=1;
		int remainder=0;
		string lessonCount=datalist[1];
        if( EkPrefix.currentMenuPage == EkPrefix.PAGE201 ){
            lessonCount=datalist[2];
            section = EkPrefix.parentLevel - EkPrefix.PAGE201 +1;
        }else{
            section=EkPrefix.parentLevel-EkPrefix.PAGE101+1;
        }

		int numofLesson=Int32.Parse(lessonCount);

		// Lessons are paged in sections of 99. With 250 lessons there are 3 sections (99, 99, 52),
		// so section 3 gets sectionLessonCount = 52. With 198 lessons remainder is 0, so each keeps 99.
		// Under 100 lessons there is one section holding all of them.
		int sectionLessonCount=99;
		// Example at the boundary: 100 lessons give sectionCount 1 with remainder 1, which becomes
		// 2 sections, and section 2 holds a single lesson.
		if( numofLesson >= 100 ){
			int sectionCount=numofLesson/99;
			remainder=numofLesson-(sectionCount*99);
			if( remainder > 0 ){
				sectionCount+=1;
			}
			if(section==sectionCount && remainder > 0){
				sectionLessonCount=remainder;
			}
		}else{
			sectionLessonCount=numofLesson;
		}

		string btnPath="wordlevel/";
		float picy=0;
		float picx=0;
		Vector3 pos;
		RectTransform ContainerRect=container.GetComponent<RectTransform>();
		float containerWidth=ContainerRect.rect.width;
		float addcontainerHeight=0;		
		int i;
		// Lays out a five-column grid. The x centres step by the item width plus 30, and rows drop
		// by the item height plus 50. With 150-unit items, the columns centre at 75, 255, 435,
		// 615, 795 and the rows at -75, -275 and so on.
		for(i=0;i<sectionLessonCount;i++){
			

			GameObject tmp =  Instantiate(item);

            RectTransform itemRect=tmp.GetComponent<RectTransform>();
			if( i == 0 ){
				picy-=itemRect.rect.height/2;
				addcontainerHeight=itemRect.rect.height;
			}
			if(i%5==0&&i!=0){
				picx=0;
				picy-=itemRect.rect.height+50;
			}
			tmp.transform.SetParent(container.transform, false);
			string btnStr = btnPath+"locklevelbg"+(i+1)+"@2x";

            // The key is "E", then the book, then the parent level as 3 digits, then the lesson as
            // 2 digits. Parent level 5 and lesson 7 give "E"+book+"00507". The stored lists are
            // matched by substring, not split into entries.
            string levelKey="E"+EkPrefix.currentBook+String.Format("{0:000}",EkPrefix.parentLevel)+String.Format("{0:00}",(i+1));

            bool purchaseOrSuccessBool=purchaseLevelStr.Contains(levelKey) || successLevelStr.Contains(levelKey );
			
			if( purchaseOrSuccessBool ){
				btnStr = btnPath +"levelbg"+(i+1)+"@2x";
				// Child 0 of the item prefab is taken to be the lock overlay and is hidden for
				// open lessons.
				GameObject lockMark=tmp.transform.GetChild(0).gameObject;
				lockMark.SetActive(false);
			}
			
			Sprite normal = (Resources.Load(btnStr, typeof(Sprite))) as Sprite;

            Image tmpimg=tmp.GetComponent<Image>();
            tmpimg.sprite = normal;
            
			picx+=itemRect.rect.width /2;
            pos = new Vector3(picx, picy, 0);
            tmp.transform.localPosition = pos;
            itemRect.anchorMin = new Vector2(0, 1);
            itemRect.anchorMax = new Vector2(0, 1);
			picx += itemRect.rect.width /2 +30;
			// buttonClick, lockbuttonClick and unlockCurrentLesson read the lesson number back
			// from this "button_N" name through Split('_')[1].
			tmp.name="button_"+(i+1);

        
            Button btnOne = tmp.GetComponent<Button>();
			if( purchaseOrSuccessBool ){
				// tmp is declared inside the loop, so each lambda captures its own button rather
				// than the last one created.
				btnOne.onClick.AddListener(() => buttonClick(tmp));	
			}else{
				btnOne.onClick.AddListener(() => lockbuttonClick(tmp));	
			}
			lessonList.Add(tmp);
		}
		// Adds one item height below the last row as bottom padding.
		picy-=addcontainerHeight;

        string[] containerNameParts=container.name.Split('_');
        float viewportHeight=float.Parse(containerNameParts[1]);

        // Content taller than the viewport gets its own height plus 20. Otherwise the container is
        // set to exactly the viewport height. The y position of half the negative height places
        // the container's centre so its top sits at the origin.
        if(Mathf.Abs(picy) > viewportHeight){
		    picy-=20;
            ContainerRect.sizeDelta = new Vector2(0, Mathf.Abs(picy));
            ContainerRect.localPosition = new Vector3(0,(picy/2),0);   
        }else{  
            picy=-viewportHeight;
            ContainerRect.sizeDelta = new Vector2(0, Mathf.Abs(picy));
             ContainerRect.localPosition = new Vector3(0,(picy/2),0);                           
        }
    }
    /// <summary>
    /// Re-checks the lock state of the buttons already built after a purchase, using the same key
    /// and index scheme as createWordOrSentenceScroll. Listeners are removed first so that no
    /// button ends up with both the locked and the open handler.
    /// </summary>
    public void processRefreshScroll(){
        string purchaseLevelStr=PlayerPrefs.GetString("purchaseLevel");
        string successLevelStr=PlayerPrefs.GetString("successLevel");
        string btnPath="wordlevel/";
        for(int i=0;i<lessonList.Count;i++){

            GameObject tmp =  lessonList[i];
            
            string btnStr = btnPath+"locklevelbg"+(i+1)+"@2x";

            string levelKey="E"+EkPrefix.currentBook+String.Format("{0:000}",EkPrefix.parentLevel)+String.Format("{0:00}",(i+1));

            bool purchaseOrSuccessBool=purchaseLevelStr.Contains(levelKey) || successLevelStr.Contains(levelKey );
            
            if( purchaseOrSuccessBool ){
                btnStr = btnPath +"levelbg"+(i+1)+"@2x";
                GameObject lockMark=tmp.transform.GetChild(0).gameObject;
                lockMark.SetActive(false);
            }
            
            Sprite normal = (Resources.Load(btnStr, typeof(Sprite))) as Sprite;

            Image tmpimg=tmp.GetComponent<Image>();
            tmpimg.sprite = normal;
            
            Button btnOne = tmp.GetComponent<Button>();
            btnOne.onClick.RemoveAllListeners();
            if( purchaseOrSuccessBool ){
                btnOne.onClick.AddListener(() => buttonClick(tmp)); 
            }else{
                btnOne.onClick.AddListener(() => lockbuttonClick(tmp)); 
            }
        }
    }
    /// <summary>
    /// Opens a lesson. Here section is 0-based, so the overall lesson index is section*99 + the
    /// button number. For example, parentLevel PAGE101+1 with button 5 gives 1*99+5 = 104. That
    /// index and table 10, or 11 on PAGE201, select the lesson data before StartScene is loaded.
    /// </summary>
    public void buttonClick(GameObject sender){
        EkSoundController.Sound.Click();

        string purchaseLevelStr=PlayerPrefs.GetString("purchaseLevel");
        string successLevelStr=PlayerPrefs.GetString("successLevel");
        Debug.Log("buttonClick "+sender.name);
        string btnStr=sender.name.Split('_')[1];
        Debug.Log("buttonClick tmpStr"+btnStr);
        
        int indexClick=Int32.Parse(btnStr);

        EkPrefix.subLevel=indexClick;

        int parentIndex = 1;
        int section=0; 
        int table = 10; 
        if( EkPrefix.currentMenuPage == EkPrefix.PAGE201 ){
            section = EkPrefix.parentLevel - EkPrefix.PAGE201;
            table = 11; 
        }else{
            section = EkPrefix.parentLevel - EkPrefix.PAGE101;
        }

        parentIndex = section*99+indexClick;

        EkPrefix.currentLevel = "E"+EkPrefix.currentBook+String.Format("{0:000}",EkPrefix.parentLevel)+String.Format("{0:00}",EkPrefix.subLevel);
        
        EkPrefix.currentLessonOrLevelArray = EkSqliteController.sqliteController.InitSqliteLesson(EkPrefix.currentSqliteName,
                                                                                             table,parentIndex);
        EkPrefix.startBackIndex=2;
        SceneManager.LoadScene("StartScene");
    }

    /// <summary>
    /// Opens the purchase box for a locked lesson. It remembers the sender so that
    /// unlockCurrentLesson knows which lesson to unlock.
    /// </summary>
    public void lockbuttonClick(GameObject sender){
        EkSoundController.Sound.Click();
        Debug.Log("buttonClick "+sender.name);
        string btnStr=sender.name.Split('_')[1];
        Debug.Log("buttonClick tmpStr"+btnStr);
        int subtmp=Int32.Parse(btnStr);
        currentLessonObject=sender;

        resetLanguage(btnStr);
        string btnStr199="diamonds/buy_diamond_199@2x";
        string btnStr10="diamonds/buy_diamond_10@2x";
		string goldcount=PlayerPrefs.GetString("purchasegold");
		int goldtemp=Int32.Parse(goldcount);
        // A buy button switches to its lock sprite when the balance is below its cost: 199 for the
        // whole section, 10 for one lesson.
        if( goldtemp < 199 ){
            btnStr199="diamonds/buy_diamond_lock_199@2x";
        }
        if( goldtemp < 10 ){
            btnStr10="diamonds/buy_diamond_lock_10@2x";
        }

        Sprite btn199 = (Resources.Load(btnStr199, typeof(Sprite))) as Sprite;
        Image unlockalllessonimg=unlockalllesson.GetComponent<Image>();
        unlockalllessonimg.sprite = btn199;

        Sprite btn10 = (Resources.Load(btnStr10, typeof(Sprite))) as Sprite;
        Image unlockthelessonimg=unlockthelesson.GetComponent<Image>();
        unlockthelessonimg.sprite = btn10;
      
        // Turns on the fade and makes it block raycasts, so the grid behind cannot be clicked
        // while the box is open.
        fade.SetActive(true);
        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation anim = purchasebox.GetComponent<Animation>();
        AnimationClip clip = (purchasebox.GetComponent<Animation>()).GetClip("Poptopbuy");
        anim.clip = clip;
        anim.enabled = true;
        anim.Play();
        purchasebox.SetActive(true);

    }

    /// <summary>
    /// Spends 199 gold to unlock every lesson in the built section, which is the lessonList count.
    /// If the balance is too low, the box closes and the store opens instead.
    /// </summary>
    public void unlockAllLesson(){
        string goldcount=PlayerPrefs.GetString("purchasegold");
		int goldtemp=Int32.Parse(goldcount);
        if(goldtemp >= 199){
            EkSoundController.Sound.Coin();
            // Because the coroutine runs up to its first yield right away, the deduction is
            // already stored before the loop edits "purchaseLevel".
            StartCoroutine(saveGold(false,199));

            string purchaseLevelStr=PlayerPrefs.GetString("purchaseLevel");
            int i;
            for(i=0;i<lessonList.Count;i++){
                string localIndexStr="E"+EkPrefix.currentBook+String.Format("{0:000}",EkPrefix.parentLevel)+String.Format("{0:00}",(i+1));
                purchaseLevelStr=purchaseLevelStr+","+localIndexStr; 
                purchaseLevelStr=purchaseLevelStr+","+localIndexStr; 
            }
            PlayerPrefs.SetString("purchaseLevel",purchaseLevelStr);
            processRefreshScroll();
            purchaseCloseClick(); 
        }else{
            purchaseCloseClick(true);
        }
        
    }

    /// <summary>
    /// Spends 10 gold to add the key of the lesson stored by lockbuttonClick to "purchaseLevel". If
    /// the balance is too low, the box closes and the store opens instead. currentLessonObject must
    /// have been set by a lockbuttonClick before this is called.
    /// </summary>
    public void unlockCurrentLesson(){
        string goldcount=PlayerPrefs.GetString("purchasegold");
		int goldtemp=Int32.Parse(goldcount);
        if(goldtemp >= 10){
            EkSoundController.Sound.Coin();
            StartCoroutine(saveGold(false,10));

            string btnStr=currentLessonObject.name.Split('_')[1];
            int subtmp=Int32.Parse(btnStr);
            string localIndexStr="E"+EkPrefix.currentBook+String.Format("{0:000}",EkPrefix.parentLevel)+String.Format("{0:00}",subtmp);
            
            string purchaseLevelStr=PlayerPrefs.GetString("purchaseLevel");
            purchaseLevelStr=purchaseLevelStr+","+localIndexStr;
            PlayerPrefs.SetString("purchaseLevel",purchaseLevelStr);
            processRefreshScroll();
            purchaseCloseClick(); 
        }else{
            purchaseCloseClick(true);
        }
        
    }
        
    /// <summary>
    /// Closes the purchase box. With aisStore it plays "Popout" instead of "Poptopout", and the
    /// store is opened once the animation ends.
    /// </summary>
    public void purchaseCloseClick(bool aisStore=false){	
        EkSoundController.Sound.Click();
        fade.SetActive(false);
        fade.GetComponent<CanvasGroup>().blocksRaycasts = false;


        Animation anim = purchasebox.GetComponent<Animation>();
        AnimationClip clip=(purchasebox.GetComponent<Animation>()).GetClip("Poptopout");
        if( aisStore ){
            clip=(purchasebox.GetComponent<Animation>()).GetClip("Popout");
        }
        anim.clip = clip;
		anim.enabled = true;
		anim.Play();
        // The box is deactivated only after the animation finishes, because deactivating it at
        // once would cut the clip off.
        StartCoroutine(waitForFinish(anim,purchasebox,aisStore));  	
    }
    /// <summary>
    /// Checks anim.isPlaying once per frame, then hides currentObject and, if isStore is set, shows
    /// the store.
    /// </summary>
    IEnumerator waitForFinish(Animation anim,GameObject currentObject,bool isStore){
		while (anim.isPlaying) {
			yield return null;
		}
		currentObject.SetActive(false);
        if( isStore ){
            EkStoreController.storeController.showStore();
        }
        
	}
}
