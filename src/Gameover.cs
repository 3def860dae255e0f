/*
 * Runs the end-of-level result screen: Awake fills in the success or failure banner, star icons,
 * level label and score and time digits from sprite prefabs, and may open a share box offering a
 * gold reward. Its inputs come from static EkPrefix fields and from PlayerPrefs, where the gold
 * balance is kept as a string. Start plays the result sound, grants gold on success and schedules
 * an interstitial, while Update spins a background, spawns clickable fruit about every 2.5 seconds
 * and consumes an ad reward flag. Share outcomes arrive as strings through the receiver methods,
 * which keep appName and resultCode between calls and credit the coin amount picked in
 * showShareBox.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;

/// <summary>
/// Most public GameObject fields are dereferenced without null checks, so the scene must assign
/// them; goldText is the one field checked, in refreshGold.
/// </summary>
public class Gameover : MonoBehaviour {

    public GameObject fade;
    public GameObject goldText;
    public GameObject popDiamond;
    public GameObject parentCanvas;
    public GameObject playagain;
    public GameObject purchase;
    public GameObject menuAndHome;
    public GameObject leardboard;
    public GameObject statusbox;
    public GameObject statusbg;
    public GameObject successAndFailed;
    public GameObject levelbox;
    public GameObject starbox;
    public GameObject scorebox;
    public GameObject timebox;
    public GameObject shareBox;
    public GameObject shareText;

    public GameObject timeItem;
    public GameObject scoreItem;


    public GameObject gameoverlevelItem;

    public GameObject first;
    public GameObject second;
    public GameObject third;


    public GameObject statusBG;

    public GameObject fruit;
    /// <summary>
    /// Countdown in seconds to the next fruit spawn in Update; starting at 0 makes the first frame
    /// spawn at once.
    /// </summary>
    private float lastMissileFruit = 0;
    public GameObject icecrash;
    public GameObject balloon;
    /// <summary>
    /// Relative file name given to the screenshot capture; showShareBox and ShareScreenshot look
    /// for it under persistentDataPath.
    /// </summary>
    string ScreenshotName = "screenshot1.png";



    /// <summary>
    /// Builds the whole result panel before the first frame. showShareBox runs here while
    /// browserBackIndex still holds the value Start later resets, so a return from the browser
    /// scene skips the share box.
    /// </summary>
    private void Awake()
    {
        getSuccessOrFailed();
        resetLayout();  //底部导航条和layout的适配
        resetMenuAndHome();
        getStar();
        getLevel();
        getScore();
        getTime();
        showShareBox();
    }

    /// <summary>
    /// Stores the flag in EkPrefix.isBalloon before creating the balloon, and parents the instance
    /// to the canvas with worldPositionStays false so its prefab-relative layout is kept.
    /// </summary>
    public void showBalloon(bool isOK = false)
    {
        EkPrefix.isBalloon = isOK;
        GameObject go = Instantiate(balloon);
        go.transform.SetParent(parentCanvas.transform, false);
    }

    public void refreshGold()
    {
        if (goldText != null)
        {
            string gold = PlayerPrefs.GetString("purchasegold");
            Text pText = goldText.GetComponent<Text>();
            pText.text = gold;
        }
    }

    /// <summary>
    /// Adds or subtracts gold from the stored balance; gold is a magnitude and isPlus picks the
    /// sign. No lower bound is applied, so subtracting more than the balance stores a negative
    /// number.
    /// </summary>
    public void saveGold(bool isPlus, int gold)
    {
        popDiamondAnimation(isPlus, gold);
        // Expects "purchasegold" to hold an integer string; an absent key returns an empty string,
        // which int.Parse rejects with a FormatException. The popup has already started by then.
        string goldStr = PlayerPrefs.GetString("purchasegold");
        int goldInt = int.Parse(goldStr);
        if (isPlus)
        {
            goldInt += gold;
        }
        else
        {
            goldInt -= gold;
        }
        PlayerPrefs.SetString("purchasegold", goldInt.ToString());
        refreshGold();
    }

    /// <summary>
    /// Shows a popup sprite for a gold change and removes it after 2.5 seconds. Only 3 and 6 have
    /// separate plus and minus images; the other listed values map to one image whatever plus is,
    /// and any unlisted value keeps the pop_p1 default. For example saveGold(true, 5) from Start
    /// shows pop_p5.
    /// </summary>
    public void popDiamondAnimation(bool plus, int coin)
    {
        GameObject go = Instantiate(popDiamond);
        Image buttonImage = go.GetComponent<Image>();
        string imageName = "diamonds/pop_p1@2x";
        switch (coin)
        {
            case (1):
                imageName = "diamonds/pop_p1@2x";
                break;
            case (2):
                imageName = "diamonds/pop_p2@2x";
                break;
            case (3):
                if (plus)
                {
                    imageName = "diamonds/pop_p3@2x";
                }
                else
                {
                    imageName = "diamonds/pop_m3@2x";
                }
                break;
            case (4):
                imageName = "diamonds/pop_p4@2x";
                break;
            case (5):
                imageName = "diamonds/pop_p5@2x";
                break;
            case (6):
                if (plus)
                {
                    imageName = "diamonds/pop_p6@2x";
                }
                else
                {
                    imageName = "diamonds/pop_m6@2x";
                }
                break;
            case (9):
                imageName = "diamonds/pop_p9@2x";
                break;
            case (30):
                imageName = "diamonds/pop_p30@2x";
                break;
            case (10):
                imageName = "diamonds/pop_m10@2x";
                break;
            case (20):
                imageName = "diamonds/pop_m20@2x";
                break;
            case (33):
                imageName = "diamonds/pop_m33@2x";
                break;
            case (35):
                imageName = "diamonds/pop_m35@2x";
                break;
            case (50):
                imageName = "diamonds/pop_m50@2x";
                break;
            case (300):
                imageName = "diamonds/pop_m300@2x";
                break;
            default:
                break;
        }
        // Resources.Load gives null for a path with no sprite, leaving the Image without one.
        Sprite sprite = Resources.Load(imageName, typeof(Sprite)) as Sprite;
        buttonImage.sprite = sprite;
        go.transform.SetParent(parentCanvas.transform, false);

        

        // Enabling the component before Play makes the popup animate even when the prefab stores
        // it disabled.
        Animation anim = go.GetComponent<Animation>();
        anim.enabled = true;
        anim.Play();
        Destroy(go, 2.5f);
    }


    /// <summary>
    /// Opens the share box after a successful level and picks the reward coin; it returns at once
    /// when this screen is reached back from the browser scene.
    /// </summary>
    public void showShareBox()
    {
        if (EkPrefix.browserBackIndex == 2)
        {
            return;
        }

        //分享截图

		string fullpath = Application.persistentDataPath + "/" + ScreenshotName;

        // An existing screenshot is deleted and a fresh capture requested; when no file exists
        // nothing is captured here, and ShareScreenshot captures on demand.
        if (File.Exists(fullpath)) {
           
            File.Delete(fullpath);
            Application.CaptureScreenshot(ScreenshotName);
        }

        string lastShareDate = PlayerPrefs.GetString("firstshare");
        DateTime myShareDate = System.DateTime.Now;
        // The key is the year followed by a two-digit month and day (yyyyMMdd for four-digit
        // years). It is compared as a plain string with the stored "firstshare" value and saved
        // when it differs; processShareStatus writes the same format.
        string todayKey = myShareDate.Year + String.Format("{0:00}", myShareDate.Month) + String.Format("{0:00}", myShareDate.Day);
        bool isShowShare = true; //默认为true
        if (todayKey.CompareTo(lastShareDate) != 0)
        {
            isShowShare = true;
            PlayerPrefs.SetString("firstshare", todayKey);
        }

        if (EkPrefix.isSuccess == true && isShowShare == true)
        {
            // Random.Range with int arguments excludes the upper bound, so coin is 10 to 34. It
            // stays in the field, appears in the share message and is the amount credited by
            // processShareStatus.
            coin = UnityEngine.Random.Range(10, 35);

            Text shareTextLabel = shareText.GetComponent<Text>();
            shareTextLabel.text = "太棒了！快去微信、微博分享可获得"+coin+"宝石哦！！";
            fade.SetActive(true);
            // The fade overlay must block raycasts while the share box is open, so taps do not
            // reach the buttons behind it. waitForCloseFinish turns this off again.
            fade.GetComponent<CanvasGroup>().blocksRaycasts = true;
            // "Poptop" is made the default clip so Play runs it; closeClick later swaps in
            // "Poptopout" on whatever object it is given.
            Animation anim = shareBox.GetComponent<Animation>();
            AnimationClip clip = shareBox.GetComponent<Animation>().GetClip("Poptop");
            anim.clip = clip;
            anim.enabled = true;
            anim.Play();
            shareBox.SetActive(true);
        }

    }



    public void processShare()
    {
        EkSoundController.Sound.Click();
        ShareScreenshot();
    }



    /// <summary>
    /// Close handler for a popup passed as sender, which needs an Animation holding a "Poptopout"
    /// clip; the popup is hidden only after that clip ends, via waitForCloseFinish.
    /// </summary>
    public void closeClick(GameObject sender)
    {
        EkSoundController.Sound.Click();
        Animation anim = sender.GetComponent<Animation>();
        AnimationClip clip = sender.GetComponent<Animation>().GetClip("Poptopout");
        anim.clip = clip;
        anim.enabled = true;
        anim.Play();
        StartCoroutine(waitForCloseFinish(anim, sender));
    }

    /// <summary>
    /// Polls once per frame until the animation stops, then hides the fade overlay, stops its
    /// raycast blocking and deactivates the closed object. If nothing plays, isPlaying is false at
    /// once and the popup closes on the first pass.
    /// </summary>
    IEnumerator waitForCloseFinish(Animation anim, GameObject closeObject)
    {
        while (anim.isPlaying)
        {
            yield return null;
        }

        fade.SetActive(false);
        fade.GetComponent<CanvasGroup>().blocksRaycasts = false;
        closeObject.SetActive(false);
    }


    /// <summary>
    /// Shows a home icon when the game came from the browser page and a menu icon otherwise;
    /// menuAndHomeButton routes by the same page value.
    /// </summary>
    public void resetMenuAndHome()
    {
        string resourceImagePath = "generalimage/menu@2x";

        if (EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE)
        {
            resourceImagePath = "generalimage/home@2x";
        }

        Image buttonImage = menuAndHome.GetComponent<Image>();
        Sprite sprite = Resources.Load(resourceImagePath, typeof(Sprite)) as Sprite;
        buttonImage.sprite = sprite;
    }

    public void getSuccessOrFailed()
    {
        string resourceImagePath = "gameoverimage/failed@2x";

        if (EkPrefix.isSuccess)
        {
            resourceImagePath = "gameoverimage/success@2x";
        }
        else
        {

        }

        Image buttonImage = successAndFailed.GetComponent<Image>();
        Sprite sprite = Resources.Load(resourceImagePath, typeof(Sprite)) as Sprite;
        buttonImage.sprite = sprite;
    }


    public void getStar()
    {
        int currentStarIndex = EkPrefix.currentstar;
       

        List<GameObject> gameoverStarList = new List<GameObject>();

        // Only direct children of starbox whose names contain "gameoverstar" count, taken in
        // hierarchy order, so scene order decides which icons light up first.
        foreach (Transform child in starbox.transform)
        {
            GameObject go = child.gameObject;

            if (go.name.Contains("gameoverstar"))
            {
                gameoverStarList.Add(go);
            }
        }

        if (gameoverStarList.Count > 0)
        {
            for (int i = 0; i < gameoverStarList.Count; i++)
            {
                GameObject item = gameoverStarList[i];

                
                // The counter drops once per icon, so on success the first currentstar icons get
                // the lit sprite: 2 stars over three icons gives lit, lit, failed. On failure
                // every icon gets the failed sprite.
                string star = "gameoverimage/game_over_failed@2x";
                if (EkPrefix.isSuccess == true && currentStarIndex > 0)
                {
                    star = "gameoverimage/game_over_success_ok@2x";
                }

                Image buttonImage = item.GetComponent<Image>();
                Sprite sprite = Resources.Load(star, typeof(Sprite)) as Sprite;
                buttonImage.sprite = sprite;
                currentStarIndex--;
            }
        }
    }



    /// <summary>
    /// Builds the level label from sprites: a title image for the current page, then for lesson
    /// pages the digits of subLevel and a suffix image, laid out left to right and centred on
    /// levelbox.
    /// </summary>
    public void getLevel()
    {
        int subLevel = EkPrefix.subLevel;
        bool is2Level = true;

        //关卡图片
        string levelImage = "generalimage/gameover_level_first@2x";

        if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
        {
            levelImage = "generalimage/gameover_level_alphabet@2x";
            subLevel = 0;
        }
        if (EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE)
        {
            levelImage = "generalimage/gameover_level_newwords@2x";
            subLevel = 0;
        }

        GameObject levelTitleGO = Instantiate(gameoverlevelItem);
        RectTransform levelTitleGORT = levelTitleGO.GetComponent<RectTransform>();
        levelTitleGO.transform.SetParent(levelbox.transform, false);
        Image levelTitleButtonImage = levelTitleGO.GetComponent<Image>();

        Sprite levelTitleGOsprite = Resources.Load(levelImage, typeof(Sprite)) as Sprite;
        levelTitleButtonImage.sprite = levelTitleGOsprite;
        levelTitleButtonImage.SetNativeSize();
        // Alphabet and browser pages force subLevel to 0, as does a stored 0. Then only the title
        // is shown, at its prefab position and scale, because the 0.8 scale and offset are set
        // only inside the digit loop.
        if (subLevel == 0)
        {
            return;
        }


        //=====另外位第三课
        GameObject levelSuffixGO = null;
        RectTransform levelSuffixRT = null;
        // is2Level is set true above and not changed, so on this path the suffix is created and
        // the layout below counts its width.
        if ( is2Level == true)
        {
            string levelSuffixString = "gameover_level/gameover_level_last@2x";
            levelSuffixGO = Instantiate(gameoverlevelItem);
            levelSuffixRT = levelSuffixGO.GetComponent<RectTransform>();
            levelSuffixGO.transform.SetParent(levelbox.transform, false);

            levelSuffixRT.localScale = new Vector3(0.8f, 0.8f, 1f);

            levelSuffixRT.localPosition = new Vector3(0f, 0f, 0f);

            Image levelSuffixImage = levelSuffixGO.GetComponent<Image>();
            Sprite levelSuffixSprite = Resources.Load(levelSuffixString, typeof(Sprite)) as Sprite;
            levelSuffixImage.sprite = levelSuffixSprite;
            levelSuffixImage.SetNativeSize();
        }

        string subLevelString = subLevel.ToString();
        // The value is split into decimal digits, each drawn with a score-style digit sprite. A
        // negative subLevel would give a '-' character, which Int32.Parse cannot read.
        char[] subLevelDigits = subLevelString.ToCharArray();

        if (subLevelDigits.Length > 0)
        {
            int count = subLevelDigits.Length;
            float xPosition = 0f;
            for (int i = 0; i < count; i++)
            {
                string temp = subLevelDigits[i].ToString();
                int tempInt = Int32.Parse(temp);
                string digitImageString = getScoreAndTimeImage(false, tempInt);

                GameObject levelGO = Instantiate(gameoverlevelItem);
                RectTransform levelGORT = levelGO.GetComponent<RectTransform>();
                levelGO.transform.SetParent(levelbox.transform, false);
                Image levelButtonImage = levelGO.GetComponent<Image>();
                Sprite sprite = Resources.Load(digitImageString, typeof(Sprite)) as Sprite;
                levelButtonImage.sprite = sprite;

                if (i == 0)
                {
                    //计算前方个数的总数
                    xPosition = xPosition - count * (levelGORT.rect.width - 18) / 2 - levelTitleGORT.rect.width * 0.8f / 2;
                    if (is2Level == true)
                    {
                        xPosition = xPosition - levelSuffixRT.rect.width * 0.8f / 2 + 15;
                    }
                    //放置第一个
                    xPosition = xPosition + levelTitleGORT.rect.width * 0.8f / 2;

                    levelTitleGORT.localScale = new Vector3(0.8f, 0.8f, 1f);
                    levelTitleGORT.localPosition = new Vector3(xPosition, 0f, 0f);
                    xPosition = xPosition + levelTitleGORT.rect.width * 0.8f / 2 + 10;
                }

                //放置后面
                xPosition = xPosition + levelGORT.rect.width / 2 - 9;
                levelGORT.localPosition = new Vector3(xPosition, -5f, 0f);
                xPosition = xPosition + levelGORT.rect.width / 2 - 9;


                // After the last digit the suffix goes half its scaled width plus 10 further
                // right.
                if (is2Level == true && i == (count - 1))
                {
                    xPosition = xPosition + levelSuffixRT.rect.width * 0.8f / 2 + 10;

                    levelSuffixRT.localPosition = new Vector3(xPosition, 0f, 0f);
                }

            }

        }


    }

    /// <summary>
    /// Draws the score as digit prefabs centred on scorebox, adjacent digits overlapping by 18. For
    /// 305 with 60-wide sprites the start is -3*(60-18)/2 = -63 and the centres fall at -42, 0 and
    /// 42. The score must be non-negative, since a minus sign does not parse as a digit.
    /// </summary>
    public void getScore()
    {
        int currentscore = EkPrefix.currentscore;
        string curentscoreString = currentscore.ToString();

        char[] curentscoreArray = curentscoreString.ToCharArray();

        if (curentscoreArray.Length > 0)
        {
            int count = curentscoreArray.Length;
            float xPosition = 0;
            for (int i = 0; i < count; i++)
            {
                string temp = curentscoreArray[i].ToString();
                int tempInt = Int32.Parse(temp);
                string scoreImageString = getScoreAndTimeImage(false, tempInt);

                GameObject scoreGO = Instantiate(scoreItem);
                RectTransform scoreGORT = scoreGO.GetComponent<RectTransform>();
                scoreGO.transform.SetParent(scorebox.transform, false);
                Image scoreButtonImage = scoreGO.GetComponent<Image>();
                Sprite sprite = Resources.Load(scoreImageString, typeof(Sprite)) as Sprite;
                scoreButtonImage.sprite = sprite;

                if (i == 0)
                {
                    // The width comes from the first instance's rect, and SetNativeSize is not
                    // called, so every digit uses the prefab's size whatever the sprite.
                    xPosition = -1 * count * (scoreGORT.rect.width - 18) / 2;
                }

                xPosition = xPosition + scoreGORT.rect.width / 2 - 9;
                scoreGORT.localPosition = new Vector3(xPosition, 0f, 0f);

                xPosition = xPosition + scoreGORT.rect.width / 2 - 9;
            }
        }

    }

    /// <summary>
    /// Draws the time as minute digits, a separator image and then second digits, centred on
    /// timebox. Seconds are not zero-padded, so 2 min 6 s shows three sprites around the separator.
    /// </summary>
    public void getTime()
    {
        float currentleveltime = EkPrefix.currentleveltime;
        int minute = Mathf.RoundToInt(currentleveltime) / 60;
        // The time is rounded to whole seconds first. A time of 125.6 gives 2 and 6, and 59.6 gives
        // 1 minute and 0 seconds.
        int second = Mathf.RoundToInt(currentleveltime) % 60;

        string minuteString = minute.ToString();
        string secondString = second.ToString();

        char[] minuteDigits = minuteString.ToCharArray();
        char[] secondDigits = secondString.ToCharArray();

        //struct writetime
        string writetimeImage = "gameover_score/gameover_time_middle@2x";
        GameObject separatorGO = Instantiate(timeItem);
        RectTransform separatorGORT = separatorGO.GetComponent<RectTransform>();
        separatorGO.transform.SetParent(timebox.transform, false);
        Image separatorImage = separatorGO.GetComponent<Image>();
        Sprite writetimeImageSprite = Resources.Load(writetimeImage, typeof(Sprite)) as Sprite;
        separatorImage.sprite = writetimeImageSprite;
        separatorImage.SetNativeSize();

        // minute.ToString() has at least one character, so this branch runs, and the separator is
        // placed only at i >= 1, after the start offset has been set.
        if (minuteDigits.Length > 0)
        {
            int count = minuteDigits.Length + secondDigits.Length;
            float xPosition = 0;

            int firstIndex = 0;
            bool isNextFirst = false;
            for (int i = 0; i < count; i++)
            {
                // When the loop moves from the minute digits to the second digits, the separator
                // image is placed first. The index into secondDigits then restarts from 0 via
                // firstIndex.
                if (i == minuteDigits.Length)
                {
                    firstIndex = minuteDigits.Length;
                    isNextFirst = true;
                }

                string temp = "0";

                if (firstIndex == 0)
                {
                    temp = minuteDigits[i].ToString();

                }
                else
                {
                    temp = secondDigits[i - firstIndex].ToString();
                }

                if (isNextFirst == true)
                {
                    isNextFirst = false;
                    xPosition = xPosition + separatorGORT.rect.width / 2 - 10;
                    separatorGORT.localPosition = new Vector3(xPosition, 0f, 0f);

                    xPosition = xPosition + separatorGORT.rect.width / 2 - 10;
                }


                int tempInt = Int32.Parse(temp);
                string digitImageString = getScoreAndTimeImage(true, tempInt);

                GameObject timeGO = Instantiate(timeItem);
                RectTransform timeGORT = timeGO.GetComponent<RectTransform>();
                timeGO.transform.SetParent(timebox.transform, false);
                Image timeButtonImage = timeGO.GetComponent<Image>();
                Sprite sprite = Resources.Load(digitImageString, typeof(Sprite)) as Sprite;
                timeButtonImage.sprite = sprite;

                if (i == 0)
                {
                    // Centring uses digit widths less 24 of overlap and half the separator width
                    // less 10. With two 50-wide digits and a 30-wide separator the start is -31,
                    // and the centres land at -18, 0 and 18.
                    xPosition = xPosition - count * (timeGORT.rect.width - 24) / 2 - separatorGORT.rect.width / 2 + 10;
                }
                xPosition = xPosition + timeGORT.rect.width / 2 - 12;
                timeGORT.localPosition = new Vector3(xPosition, 0f, 0f);

                xPosition = xPosition + timeGORT.rect.width / 2 - 12;
            }

        }



    }

    /// <summary>
    /// Returns the resource path of a digit sprite in the time or score set; an index outside 0 to
    /// 9 falls back to the 0 image. For example (false, 7) gives
    /// gameover_score/gameover_score_7@2x.
    /// </summary>
    public string getScoreAndTimeImage(bool isTime, int index)
    {
        string type = "time";

        if (!isTime)
        {
            type = "score";
        }

        string resourceImagePath = "gameover_score/gameover_" + type + "_0@2x";

        switch (index)
        {
            case (0):
                resourceImagePath = "gameover_score/gameover_" + type + "_0@2x";
                break;
            case (1):
                resourceImagePath = "gameover_score/gameover_" + type + "_1@2x";
                break;
            case (2):
                resourceImagePath = "gameover_score/gameover_" + type + "_2@2x";
                break;
            case (3):
                resourceImagePath = "gameover_score/gameover_" + type + "_3@2x";
                break;
            case (4):
                resourceImagePath = "gameover_score/gameover_" + type + "_4@2x";
                break;
            case (5):
                resourceImagePath = "gameover_score/gameover_" + type + "_5@2x";
                break;
            case (6):
                resourceImagePath = "gameover_score/gameover_" + type + "_6@2x";
                break;
            case (7):
                resourceImagePath = "gameover_score/gameover_" + type + "_7@2x";
                break;
            case (8):
                resourceImagePath = "gameover_score/gameover_" + type + "_8@2x";
                break;
            case (9):
                resourceImagePath = "gameover_score/gameover_" + type + "_9@2x";
                break;
            default:
                break;
        }

        return resourceImagePath;
    }



    /// <summary>
    /// Screen height scaled to a 1080-wide reference. Every operand is an int, so the division
    /// truncates before the float return: a 750x1334 screen gives 1334*1080/750 = 1920, with the
    /// .96 dropped.
    /// </summary>
    public float getRealHeight()
    {
        int referenceWidth = 1080;

        return Screen.height * referenceWidth / Screen.width;

    }

    public void resetLayout()
    {
        float realheight = getRealHeight();

        RectTransform firstTrans = first.GetComponent<RectTransform>();
        RectTransform secondTrans = second.GetComponent<RectTransform>();
        RectTransform thirdTrans = third.GetComponent<RectTransform>();

        float firstheight = firstTrans.rect.height;
        float secondheight = secondTrans.rect.height;
        float thirdheight = thirdTrans.rect.height;

        // Needed height is the first and second blocks plus half the third plus 250. Blocks of
        // 800, 600 and 400 need 1850, so a 1920 reference height fits, while a screen 768 wide and
        // 1024 high (1440) moves the first block up 100 units.
        float totalHeight = firstheight + secondheight + thirdheight / 2 + 250;

        if (realheight < totalHeight)
        {
            Vector2 firstp = firstTrans.anchoredPosition;
            Vector2 nextp = new Vector2(firstp.x, firstp.y + 100);

            firstTrans.anchoredPosition = nextp;
        }

    }

    public void restartButton()
    {
        EkSoundController.Sound.mainClick();
        // LoadScene finishes in a later frame, so the ad preload call after it still runs from
        // this scene.
        SceneManager.LoadScene("MainScene");
        EkGoogleAD.googleAD.loadAllInterstitial();
    }

    public void browserButton()
    {
        EkSoundController.Sound.mainClick();
        // Value 2 marks the browser trip. When this component next starts with it, Awake skips the
        // share box and Start skips sound, reward and ad, then resets it to 0.
        EkPrefix.browserBackIndex = 2;
        SceneManager.LoadScene("BrowserScene");
        EkGoogleAD.googleAD.loadAllInterstitial();
    }

    public void menuAndHomeButton()
    {
        EkSoundController.Sound.mainClick();
        // Routes back by EkPrefix.currentMenuPage; any page other than the three checked here goes
        // to the level menu.
        if (EkPrefix.currentMenuPage == EkPrefix.WORD_PAGE)
        {
            SceneManager.LoadScene("MenuLessonScene");
        }
        else if (EkPrefix.currentMenuPage == EkPrefix.BROWSER_PAGE)
        {
            SceneManager.LoadScene("HomeScene");
        }
        else if (EkPrefix.currentMenuPage == EkPrefix.ALPHABET_PAGE)
        {
            SceneManager.LoadScene("AlphabetScene");
        }
        else
        {
            SceneManager.LoadScene("MenuLevelScene");
        }

        EkGoogleAD.googleAD.loadAllInterstitial();
    }


    //=====以下为广告相关设置=========

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("gameover OnApplicationPause");
    }

    //===========以上为广告相关设置==========
    void Start()
    {
        // Runs after Awake, so showShareBox has already read browserBackIndex; the balloon is
        // created on both paths.
        showBalloon(false);

        if (EkPrefix.browserBackIndex == 2)
        {
            //在浏览器中查看视频处理
            Animation anim0 = statusbox.GetComponent<Animation>();
            // On the browser return path the status box animation is stopped and the flag cleared,
            // so the next normal finish behaves as usual; no sound, reward or ad follows.
            anim0.enabled = false;

            EkPrefix.browserBackIndex = 0;
            return;
        }

        if (EkPrefix.isSuccess)
        {
            EkSoundController.Sound.Win();
            // A win adds a fixed 5 gold, shown with the pop_p5 popup.
            saveGold(true, 5);

        }
        else
        {
        
            EkSoundController.Sound.Fail();
        }

        // processAD waits 2.5 seconds before the interstitial; the coroutine stops if this object
        // is destroyed first.
        StartCoroutine(processAD());

    }

    private void Update()
    {
        // Spins the status background about z at 10*10 = 100 degrees per second, independent of
        // frame rate.
        statusBG.transform.Rotate(new Vector3(0, 0, 10 * Time.deltaTime * 10));

        lastMissileFruit -= Time.deltaTime;
        // Fires once the countdown drops below one frame's time, then resets it to 2.5 s. The
        // channel value "guo_nei_ban" in "qudaoban" suppresses the spawn but still resets the
        // timer.
        if (lastMissileFruit < Time.deltaTime)
        {

            string qudaoban = PlayerPrefs.GetString("qudaoban");
            if (qudaoban.CompareTo("guo_nei_ban") == 0)
            {
               
            }
            else
            {
                popFruit();
            }
            lastMissileFruit = 2.5f;
        }

        // adover acts as a one-shot flag: it is cleared before handling so a reward shows once,
        // and rewardSum is zeroed after the popup. Only the display is refreshed here; the stored
        // balance is not changed by this method.
        if (EkPrefix.adover)
        {
            EkPrefix.adover = false;
            if (EkPrefix.rewardSum > 0)
            {
                popDiamondAnimation(true, EkPrefix.rewardSum);
            }
            refreshGold();
            EkPrefix.rewardSum = 0;
        }
    }


    IEnumerator processAD()
    {
        yield return new WaitForSeconds(2.5f);
        EkGoogleAD.googleAD.showOneInterstitial();
    }


    //======广告相关接口=============

    public void receiverInterstitial(string theresultStr)
    {
        // Each result is appended to "interstitialadsuccess" after a "_" separator, so the value
        // grows across calls; on an empty key the first call stores "_" followed by the result.
        string adResults = PlayerPrefs.GetString("interstitialadsuccess");
        adResults = adResults + "_" + theresultStr;
        PlayerPrefs.SetString("interstitialadsuccess", adResults);

    }

    /// <summary>
    /// Spawns a clickable fruit from 30 sprites named by a two-digit index, where Random.Range(0,
    /// 30) gives 00 to 29, and removes it after 28 seconds if it is not clicked.
    /// </summary>
    public void popFruit()
    {
        GameObject fruitgo = Instantiate(fruit);

        // Inserting the fruit at fade's sibling index pushes fade one place later, so the fruit
        // draws beneath the fade overlay.
        int siblingIndex = fade.transform.GetSiblingIndex();
        fruitgo.transform.SetParent(parentCanvas.transform, false);
        fruitgo.transform.SetSiblingIndex(siblingIndex);

        //=====
        GameObject fruitnodeGO = fruitgo.transform.GetChild(0).gameObject;

        Image fruitImage = fruitnodeGO.GetComponent<Image>();

        Button buttonscript = fruitnodeGO.GetComponent<Button>();
        // The delegate captures fruitgo so the handler gets the root object rather than the child
        // button.
        buttonscript.onClick.AddListener(delegate {
            fruitButtonClick(fruitgo);
        });

        int index = UnityEngine.Random.Range(0, 30);

        string fruitImageStr = "fruit/" + String.Format("{0:00}", index);

        Sprite sprite = Resources.Load(fruitImageStr, typeof(Sprite)) as Sprite;

        fruitImage.sprite = sprite;

        RectTransform fruitnodeGORT = fruitnodeGO.GetComponent<RectTransform>();
        // The child sits 230 units up, anchored to the bottom centre of its parent;
        // fruitButtonClick reads its anchoredPosition to place the crash effect.
        fruitnodeGORT.transform.localPosition = new Vector2(0,230);
        Vector2 minfruit = new Vector2(0.5f, 0);
        Vector2 maxfruit = new Vector2(0.5f, 0);
        fruitnodeGORT.anchorMin = minfruit;
        fruitnodeGORT.anchorMax = maxfruit;


        Destroy(fruitgo, 28);
    }

    public void fruitButtonClick(GameObject sender)
    {
        EkSoundController.Sound.Gun();

        //首先爆炸
        GameObject fruitnodeGO = sender.transform.GetChild(0).gameObject;
        // The fruit image is hidden at once, and IceCrash destroys the root after its 1-second
        // effect.
        RectTransform fruitnodeGORT = fruitnodeGO.GetComponent<RectTransform>();
        IceCrash(sender, fruitnodeGORT.anchoredPosition);
        fruitnodeGO.SetActive(false);
    }

    public void receiverVideo(string astr)
    {
        Debug.Log("video:" + astr);
    }


    /// <summary>
    /// Credits sum gold only when internetReachability reports some network; otherwise the store
    /// controller shows its network popup and nothing is saved.
    /// </summary>
    public void processGold(int sum) {

        bool isNetworkOK = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

        }
        else
        {
            isNetworkOK = true;
        }

        if (isNetworkOK == false)
        {
            //弹出网络未连接

            EkStoreController.storeController.popNetworkAnimation();
            return;
        }

        //加入gold附加值
        saveGold(true, sum);

    }



    /// <summary>
    /// Places a crash effect at pos as a child of parentobject, with the same bottom-centre anchors
    /// as the fruit node so the coordinates match, scaled 1.5. The effect and parentobject are both
    /// destroyed after 1 second.
    /// </summary>
    public void IceCrash(GameObject parentobject, Vector2 pos)
    {
        GameObject crashGO = Instantiate(icecrash);
        RectTransform crashRT = crashGO.GetComponent<RectTransform>();

        crashRT.localScale = new Vector3(1.5f, 1.5f, 0f);
        Vector2 min = new Vector2(0.5f, 0);
        Vector2 max = new Vector2(0.5f, 0);

        crashRT.anchorMin = min;
        crashRT.anchorMax = max;

        crashGO.transform.SetParent(parentobject.transform, false);
        crashRT.anchoredPosition = pos;

        Destroy(crashGO, 1);

        //====逻辑
        Destroy(parentobject, 1);
    }



    //=====分享测试=====

    public void ShareScreenshot()
    {
         
        Debug.Log("odddd");

        // Reuses the screenshot from showShareBox when present and otherwise requests one. The
        // capture is written later, not during the call, so delayedShare waits for the file.
        string fullpath = Application.persistentDataPath + "/" + ScreenshotName;

        if (!File.Exists(fullpath))
        {
            Application.CaptureScreenshot(ScreenshotName);
        }
        
        StartCoroutine(delayedShare(fullpath));

        

    }

    //=====分享实现=====
    IEnumerator delayedShare(string screenShotPath)
    {
        Debug.Log("HERE");

        // Polls every 0.05 s until the file exists; if it never appears, the coroutine keeps
        // waiting until this object is destroyed.
        while (!File.Exists(screenShotPath))
        {


            yield return new WaitForSeconds(0.05f);
        }
        string title = "Share";

        string content = "小学英语消消乐 学英语 教材配套游戏 \n\n 小学英语消消乐APP,包含小学人教版、北师大版、上海版、外研版、广州版、译林版等30多种版本，近400本的英语教材，同步教材单词列表。\n";

        string lessonbookname = PlayerPrefs.GetString("lessonbookname");

        //小学英语 《新起点》 四年级上 M1 U1- 听力课 第一课
        string bookstr = EkPrefix.currentLearnCategory + " " + lessonbookname + "的" + EkPrefix.currentLearnUnit;

        // The message joins EkPrefix.currentLearnCategory, the stored "lessonbookname",
        // EkPrefix.currentLearnUnit and the coin from showShareBox, and replaces the fixed content
        // set above.
        string dakaStr = "本次通关分享获得" + coin + "宝石!!我正在学习" + bookstr + "。APP包含30多种版本小学英语教材，你也快来一边学习一边玩吧！";

        content = dakaStr;


        string urlStr = "https://play.google.com/store/apps/details?id=com.example.wordgame";

        //============
        string guoneiStr = PlayerPrefs.GetString("qudaoban");
        // For the "guo_nei_ban" channel the link is replaced by a multi-line list of download
        // links; urlStr is both appended to content and passed on its own.
        if (guoneiStr.CompareTo("guo_nei_ban") == 0)
        {
            urlStr = "百度手机助手: http://shouji.baidu.com/software/00000000.html \n 应用宝: http://sj.qq.com/myapp/detail.htm?apkName=com.example.wordgame\n 苹果版下载:https://itunes.apple.com/us/app/id0000000000\n ";

           

        }
        content =  content + "\n" + urlStr;


        // The share outcome is not awaited here; gold is credited only when a receiver method
        // later reports success and calls processShareStatus.
        EkShareController.processShare(title, screenShotPath, urlStr, content, 300);
    }


    //我关心新增加分享
    string appName = string.Empty;
    /// <summary>
    /// appName and resultCode carry over between receiver calls until a status is handled or a
    /// failure clears them, so the app name and the result code can arrive in separate messages.
    /// </summary>
    string resultCode = string.Empty;
    /// <summary>
    /// Reward set in showShareBox; it stays 0 when the share box was not opened, so a later
    /// successful share then credits 0.
    /// </summary>
    int coin = 0;

    /// <summary>
    /// Credits coin only when the lower-cased appName contains one of the three checked substrings,
    /// and then stores today's key in "firstshare" in the same yyyyMMdd form as showShareBox. Both
    /// state strings are cleared afterwards, whatever the outcome.
    /// </summary>
    public void processShareStatus()
    {
        bool isOK = false;
        if (appName.ToLower().Contains("weixin") || appName.ToLower().Contains("tencent"))
        {
            //微信
            isOK = true;
        }
        else if (appName.ToLower().Contains("weibo"))
        {
            //微博
            isOK = true;
        }

        if (isOK)
        {
            saveGold(true, coin);
            DateTime myShareDate = System.DateTime.Now;
            string todayKey = myShareDate.Year + String.Format("{0:00}", myShareDate.Month) + String.Format("{0:00}", myShareDate.Day);


            PlayerPrefs.SetString("firstshare", todayKey);


        }


        appName = string.Empty;
        resultCode = string.Empty;
    }

    public void receiverShare(string theresultStr)
    {
        // "appName_X" stores X, and "500_Y" stores Y as the code, each the text between the first
        // and second underscore. For example "appName_X" and then "500_-1" stores X, then reaches
        // processShareStatus on the second call; "500_0" clears both instead.
        if (theresultStr.Contains("appName_"))
        {
            appName = theresultStr.Split(new char[] { '_' })[1];
        }
        if (theresultStr.Contains("500_"))
        {
            resultCode = theresultStr.Split(new char[] { '_' })[1];
        }

        if (resultCode.CompareTo("-1") == 0)
        {
            processShareStatus();
        }
        else if (theresultStr.Contains("500_"))
        {
            appName = string.Empty;
            resultCode = string.Empty;
        }
    }

    public void receiverShareIOS(string theresultStr)
    {
        // The text before the first '=' becomes appName and the text after it becomes resultCode.
        // A non-empty message with no '=' throws IndexOutOfRangeException, and an empty message
        // keeps the previous values, which then decide the branch below.
        if (theresultStr.Length > 0)
        {
            appName = theresultStr.Split(new char[] { '=' })[0];
            resultCode = theresultStr.Split(new char[] { '=' })[1];
        }
        //conn://resp?sdk_version=0.3&command=1&result=0&transaction=WBSendMessageToWeiboResponse

        if (resultCode.CompareTo("1") == 0)
        {
            // Only a code of "1" leads to the reward check; any other code clears both strings.
            processShareStatus();
        }
        else
        {
            appName = string.Empty;
            resultCode = string.Empty;

        }



    }

}
