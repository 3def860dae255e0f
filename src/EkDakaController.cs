/*
 * Runs a weekly check-in screen. initDaka lays out seven day slots for the current
 * Monday-to-Sunday week, plus a bonus slot, using a shuffled reward layout and claim logs kept in
 * PlayerPrefs. A press goes to dakaButtonClick, which reads the slot's data back from the
 * GameObject name. It then pays gems at once, starts a rewarded ad, or shares a screenshot. Share
 * results arrive as string messages in receiverShare or receiverShareIOS, and processShareStatus
 * logs and pays the claim. Each press ends with a redraw through initDaka, and share claims also
 * redraw through the EkPrefix.isYetDaka flag that Update polls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Collections.Generic;

public class EkDakaController : MonoBehaviour
{
    public GameObject parentCanvas;

    public GameObject bgmusic;
    public GameObject fade;

    public GameObject goldText;

    public GameObject popDiamond;

    /// <summary>
    /// Reward kinds for the seven day slots, which initDaka shuffles across the week. Repeated
    /// entries each fill one slot, because the shuffle removes only one matching copy per pick.
    /// </summary>
    public static readonly string[] ANDROID_DAKA = { "daka_pengyou", "daka_weibo", "daka_weixin", "daka_baoshi", "daka_baoshi", "daka_baoshi", "daka_baoshi" };
    public static readonly string[] IOS_DAKA = { "daka_pengyou", "daka_weibo", "daka_weixin", "daka_video", "daka_baoshi", "daka_baoshi", "daka_baoshi" };

    /// <summary>
    /// dakaItem1 to dakaItem7 are the Monday to Sunday slots that getItem picks; dakaItem8 is the
    /// bonus slot for a fully claimed week. Each slot needs children named riqi, content, coin and
    /// dakabtn.
    /// </summary>
    public GameObject dakaItem1;
    public GameObject dakaItem2;
    public GameObject dakaItem3;
    public GameObject dakaItem4;
    public GameObject dakaItem5;
    public GameObject dakaItem6;
    public GameObject dakaItem7;
    public GameObject dakaItem8;

    public GameObject dakabox;

    /// <summary>
    /// Relative name passed to Application.CaptureScreenshot; ShareScreenshot looks for the file
    /// under Application.persistentDataPath.
    /// </summary>
    private string ScreenshotName = "screenshot.png";

    /// <summary>
    /// Share result state filled by the receiver callbacks, possibly across several messages, and
    /// cleared after each decision.
    /// </summary>
    private string appName = string.Empty;
    private string resultCode = string.Empty;

    public GameObject balloon;
    // Use this for initialization
    void Awake () {
        // Clears the redraw flag so Update does not redraw again right after this Awake's own
        // initDaka.
        EkPrefix.isYetDaka = false;
        resetPad ();
        resetMusic ();
        initDaka ();
	}

	public void resetPad() {
        Debug.Log("=======resetPad" + Screen.width);
	}

    /// <summary>
    /// Sets the shared EkPrefix.isBalloon flag and then instantiates the balloon prefab under the
    /// canvas; Start calls this with false.
    /// </summary>
    public void showBalloon(bool isOK = false) {

        EkPrefix.isBalloon = isOK;
        GameObject go = Instantiate(balloon);
        // worldPositionStays false keeps the prefab's local layout values relative to the canvas.
        go.transform.SetParent(parentCanvas.transform, false);
    }

	/// <summary>
	/// Rebuilds every slot from the stored state and can run many times in one scene, so each
	/// button's old listeners are removed before new ones are added.
	/// </summary>
	public void initDaka() {

        // Maps week slot 1 (Monday) through 7 (Sunday) to a date label in this week. Example: on
        // Wednesday, 5 March, the index is 3, and slots 1 to 7 get the 3rd to the 9th of March.
        Dictionary<int, string> morningMap = new Dictionary<int, string>();

        DateTime currentTime = DateTime.Now;
        int month = currentTime.Month;
        int day = currentTime.Day;
        string dayOfWeek = currentTime.DayOfWeek.ToString();

        int currentDayIndex = getDayWeek(dayOfWeek);

        string currentDateStr = "(" + month + "月" + day + "日)";

        morningMap.Add(currentDayIndex, currentDateStr);

        // Fills the days before today, walking back: i = 1 gives slot index - 1, dated yesterday.
        // On Monday this loop does not run.
        for (int i = 1; i < currentDayIndex; i++)
        {
            DateTime oldDate = DateTime.Now;
            DateTime oldDate2 = oldDate.AddDays(-i);

            int key = currentDayIndex - i;
            int oldMonth = oldDate2.Month;
            int oldDay = oldDate2.Day;
            string oldDateStr = "(" + oldMonth + "月" + oldDay + "日)";
            morningMap.Add(key, oldDateStr);
        }

        // Fills the days after today up to Sunday; slot j lies j - index days ahead. On Sunday
        // this loop does not run.
        for (int j = currentDayIndex + 1; j < 8; j++)
        {
            DateTime newDate = DateTime.Now;
            DateTime newDate2 = newDate.AddDays(j - currentDayIndex);

            int key = j;
            int newMonth = newDate2.Month;
            int newDay = newDate2.Day;
            string newDateStr = "(" + newMonth + "月" + newDay + "日)";
            morningMap.Add(key, newDateStr);
        }

        string[] dakaImageArray = ANDROID_DAKA;

        List<string> imageList = new List<string>(dakaImageArray);

        // Each day slot pays 20 gems; the bonus slot pays a fixed 99.
        int todayGold = 20;

        // dakalog is a comma-joined list of year+date labels for claimed days, and the claim
        // checks below use Contains on it. dakalist stores the week layout as year+date=imageName
        // entries joined by '|'.
        string dakaLog = PlayerPrefs.GetString("dakalog");
        string morningStr = PlayerPrefs.GetString("dakalist");

        Dictionary<string, string> morningDict = new Dictionary<string, string>();
        bool yetMorning = false;

        string morningSaveStr = string.Empty;
        // A saved layout is reused only while it contains today's date with its year. The saved
        // list always holds a full Monday-to-Sunday week, so the layout stays fixed for the week
        // and is reshuffled on the next Monday.
        if (morningStr.Length > 0 && morningStr.Contains(currentTime.Year + currentDateStr))
        {
            yetMorning = true;
            string[] morninglist = morningStr.Split('|');
            foreach (string item in morninglist)
            {
                if (item.Contains("="))
                {
                    string[] pair = item.Split('=');
                    // Keys are year+date labels, the same form as yearDateStr built in the loop
                    // below.
                    morningDict.Add(pair[0], pair[1]);
                }
            }
        }

        // The 1-based slot that can be claimed: earlier slots show claimed when logged, later ones
        // show locked. It is today's slot (Monday = 1).
        int index =  currentDayIndex;

        bool yetMorningCount = false;
        int countNum = 0;
        for (int i = 0; i < 7; i++) {

            // i is 0-based here, while the morningMap keys are 1-based.
            string dateIndexStr = morningMap[i + 1];
            // The layout and the logs key each date with its year, so the same day of another
            // year matches nothing.
            string yearDateStr = currentTime.AddDays(i + 1 - currentDayIndex).Year + dateIndexStr;

            string imageName = string.Empty;
            if (yetMorning)
            {
                imageName = morningDict[yearDateStr];
            }
            else {
                // Draws without replacement, so the seven entries are spread over the seven days
                // exactly once.
                int temp = UnityEngine.Random.Range(0, imageList.Count);
                imageName = imageList[temp];

                imageList.Remove(imageName);

                // Collects the new layout; it is saved after the loop only when it was generated
                // here.
                if (morningSaveStr.Length > 0)
                {
                    morningSaveStr = morningSaveStr + "|" + yearDateStr + "=" + imageName;
                }
                else {
                    morningSaveStr = yearDateStr + "=" + imageName;
                }
            }

            GameObject currObject = getItem(i);

            GameObject riqi = currObject.transform.FindChild("riqi").gameObject;
            GameObject content = currObject.transform.FindChild("content").gameObject;
            GameObject coin = currObject.transform.FindChild("coin").gameObject;
            GameObject dakaBtn = currObject.transform.FindChild("dakabtn").gameObject;

            Image dakaBtnImg = dakaBtn.GetComponent<Image>();
            Button dakaBtnButton = dakaBtn.GetComponent<Button>();
            // Without this, each redraw would add one more handler to the same button.
            dakaBtnButton.onClick.RemoveAllListeners();

            // The name carries the reward kind; for a claimable day it is replaced below with the
            // full payload.
            currObject.name = imageName;
            // Past days found in the log show as claimed and count toward the full week.
            if (i < index - 1 && dakaLog.Contains(yearDateStr))
            {
                countNum++;
                string dakaBtnImagePath = "dakaimage/"+ "daka_yet";
                Sprite dakaBtnSprite = Resources.Load(dakaBtnImagePath, typeof(Sprite)) as Sprite;
                dakaBtnImg.sprite = dakaBtnSprite;
            }

            // Days after today are shown locked and get no listener.
            if (i > index - 1)
            {
                string dakaBtnImagePath = "dakaimage/" + "daka_lock";
                Sprite dakaBtnSprite = Resources.Load(dakaBtnImagePath, typeof(Sprite)) as Sprite;
                dakaBtnImg.sprite = dakaBtnSprite;
            }

            if (i == index - 1)
            {
                string dakaBtnImagePath = "dakaimage/" + "daka_unlock";
                if (dakaLog.Contains(yearDateStr))
                {
                   
                    countNum++;
                    dakaBtnImagePath = "dakaimage/" + "daka_yet";
                }
                else
                {
                    // Payload read by dakaButtonClick and delayedShare in the form kind|date
                    // label|gold|slot, for example daka_weibo|(3月5日)|20|3.
                    currObject.name = imageName + "|" + dateIndexStr + "|" + todayGold + "|" + index;
                    dakaBtnButton.onClick.AddListener(() => {
                        this.dakaButtonClick(currObject);
                    });
                }

                Sprite dakaBtnSprite = Resources.Load(dakaBtnImagePath, typeof(Sprite)) as Sprite;
                dakaBtnImg.sprite = dakaBtnSprite;
            }

            Text riqiText = riqi.GetComponent<Text>();

            riqiText.text = dateIndexStr;

            Text coinText = coin.GetComponent<Text>();
            coinText.text = todayGold.ToString();

            string contentImagePath = "dakaimage/" + imageName ;
            Image contentImage = content.GetComponent<Image>();
            Sprite contentSprite = Resources.Load(contentImagePath, typeof(Sprite)) as Sprite;
            contentImage.sprite = contentSprite;

            // countNum reaches 7 only if today and all six earlier days are logged. That can
            // happen only on Sunday, because later slots never count.
            if (i == 6 && countNum == 7)
            {
                yetMorningCount = true;
            }
        }

        // Only a freshly shuffled layout is written; a reused one stays as stored.
        if (morningSaveStr.Length > 0) {
            PlayerPrefs.SetString("dakalist", morningSaveStr);
        }

        // gift item 8

        GameObject riqi8 = dakaItem8.transform.FindChild("riqi").gameObject;
        GameObject content8 = dakaItem8.transform.FindChild("content").gameObject;
        GameObject coin8 = dakaItem8.transform.FindChild("coin").gameObject;
        GameObject dakaBtn8 = dakaItem8.transform.FindChild("dakabtn").gameObject;

        Image dakaBtnImg8 = dakaBtn8.GetComponent<Image>();
        Button dakaBtnButton8 = dakaBtn8.GetComponent<Button>();
        dakaBtnButton8.onClick.RemoveAllListeners();

            // The bonus slot always shows this week's Sunday date and 99 gems.
            string giftDateStr = morningMap[7];

            Text riqiText8 = riqi8.GetComponent<Text>();
            riqiText8.text = giftDateStr;

            Text coinText8 = coin8.GetComponent<Text>();
            coinText8.text = "99";

            // Claimable only on Sunday with every day claimed. Otherwise its sprite is not changed
            // here and it has no listener.
            if (index == 7  && yetMorningCount)
            {
                string unlockSuper = PlayerPrefs.GetString("dakaquanqinjiang");
                string dakaBtnImagePath = "dakaimage/" + "daka_unlock";
                // Bonus claims go to the separate dakaquanqinjiang log, keyed by year+date in the
                // same way.
                if (unlockSuper.Contains(currentTime.Year + giftDateStr))
                {
                    dakaBtnImagePath = "dakaimage/" + "daka_yet";
                }
                else {
                    // Slot number 8 tells dakaButtonClick to record this claim in the bonus log
                    // instead of dakalog.
                    dakaItem8.name = "daka_baoshi|" + giftDateStr + "|" + 99 + "|" + (index + 1);
                    dakaBtnButton8.onClick.AddListener(() => {
                        this.dakaButtonClick(dakaItem8);
                    });
                }

                Sprite dakaBtnSprite = Resources.Load(dakaBtnImagePath, typeof(Sprite)) as Sprite;
                dakaBtnImg8.sprite = dakaBtnSprite;
            }

    }

    /// <summary>
    /// Handles a slot press using the payload in sender.name. The same string is kept in
    /// EkPrefix.currentDakaStr for the share text and for share result handling.
    /// </summary>
    public void dakaButtonClick(GameObject sender) {

        EkSoundController.Sound.Click();

        EkPrefix.currentDakaStr = sender.name;

        string[] paras = sender.name.Split('|');

        // int.Parse throws unless the name is one of the pipe-separated payloads set in initDaka.
        int slotIndex = int.Parse(paras[3]);

        string dakaLog = PlayerPrefs.GetString("dakalog");

        string quanqinLog = PlayerPrefs.GetString("dakaquanqinjiang");

        // Cleared here and set only on the video path.
        EkPrefix.isDaka = false;

        if (paras[0].CompareTo("daka_baoshi") == 0)
        {
            int gold = int.Parse(paras[2]);
            // A coroutine runs up to its first yield at once, so the balance changes now; only the
            // pop animation is spread over time.
            StartCoroutine(saveGold2(true, gold));

            if (slotIndex != 8)
            {
                // The comma-prefixed entry uses the same year+date form that initDaka searches
                // for.
                dakaLog = dakaLog + "," + DateTime.Now.Year + paras[1];
                PlayerPrefs.SetString("dakalog", dakaLog);
            }
            else
            {
                quanqinLog = quanqinLog + "," + DateTime.Now.Year + paras[1];
                PlayerPrefs.SetString("dakaquanqinjiang", quanqinLog);
            }

        }
        else if (paras[0].CompareTo("daka_video") == 0)
        {
            // The flag marks the ad as a check-in reward; this method neither logs nor pays for
            // the ad path.
            EkPrefix.isDaka = true;
            EkStoreController.storeController.ShowUnityRewardedAd();
        }
        else
        {
            // Share-type slots are not logged here; the claim is recorded only when
            // processShareStatus accepts a share result.
            ShareScreenshot();
        }

        // Redraws at once, so a paid slot shows as claimed and its listener is removed.
        initDaka();

    }

    void Start() {

        showBalloon(false);

    }

    /// <summary>
    /// Redraws when EkPrefix.isYetDaka is set, then clears it. processShareStatus also sets the
    /// flag, so a share claim redraws once more on the next frame.
    /// </summary>
    void Update() {

        if (EkPrefix.isYetDaka)
        {
            initDaka();
            EkPrefix.isYetDaka = false;
        }

    }

    public void refreshGold()
    {

        if (goldText != null)
        {
            string goldcount = PlayerPrefs.GetString("purchasegold");

            Text goldtext = goldText.GetComponent<Text>();
            goldtext.text = goldcount;
        }

    }

    /// <summary>
    /// Changes the balance by the full amount and pops one animation for it. int.Parse throws if
    /// purchasegold is empty or not a number.
    /// </summary>
    public void saveGold(bool isPlus, int gold)
    {
        popDiamondAnimation(isPlus, gold);
        string goldcount = PlayerPrefs.GetString("purchasegold");
        int goldtemp = int.Parse(goldcount);
        if (isPlus)
        {
            goldtemp += gold;
        }
        else
        {
            goldtemp -= gold;
        }
        PlayerPrefs.SetString("purchasegold", goldtemp.ToString());

        refreshGold();
    }

    /// <summary>
    /// Coroutine form used by check-in claims. Amounts of 99 or more show as three 33-gem pops 0.2
    /// s apart, as with the bonus 99 = 3 × 33, while the stored balance changes by the full amount
    /// in one step.
    /// </summary>
    IEnumerator saveGold2(bool isPlus, int gold)
    {

        string goldcount = PlayerPrefs.GetString("purchasegold");
        int goldtemp = int.Parse(goldcount);
        if (isPlus)
        {
            goldtemp += gold;
        }
        else
        {
            goldtemp -= gold;
        }
        PlayerPrefs.SetString("purchasegold", goldtemp.ToString());

        refreshGold();

        if (gold >= 99) {

            popDiamondAnimation(isPlus, 33);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
        }
        else {
            popDiamondAnimation(isPlus, gold);
        }

        yield break;
    }

    /// <summary>
    /// Chooses a sprite by amount, and only some amounts have a minus variant. Unlisted amounts
    /// keep the 1-gem sprite: 20 gives pop_p20 or pop_m20, while 7 falls to the default.
    /// </summary>
    public void popDiamondAnimation(bool plus, int coin)
    {

        GameObject diamond = Instantiate(popDiamond);

        Image popDiamondImage = diamond.GetComponent<Image>();

        string coinImagePath = "diamonds/pop_p1@2x";
        switch (coin)
        {
            case 1:
                coinImagePath = "diamonds/pop_p1@2x";
                break;
            case 2:
                coinImagePath = "diamonds/pop_p2@2x";
                break;
            case 3:

                if (plus)
                {
                    coinImagePath = "diamonds/pop_p3@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m3@2x";
                }
                break;

            case 4:

                coinImagePath = "diamonds/pop_p4@2x";

                break;
            case 5:
                coinImagePath = "diamonds/pop_p5@2x";
                break;
            case 6:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p6@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m6@2x";
                }
                break;
            case 8:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p8@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m8@2x";
                }
                break;
            case 9:
                coinImagePath = "diamonds/pop_p9@2x";
                break;
            case 10:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p10@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m10@2x";
                }
                break;
            case 15:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p15@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m15@2x";
                }
                break;
            case 20:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p20@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m20@2x";
                }
                break;
            case 30:
                coinImagePath = "diamonds/pop_p30@2x";
                break;
            case 33:
                if (plus)
                {
                    coinImagePath = "diamonds/pop_p33@2x";
                }
                else
                {
                    coinImagePath = "diamonds/pop_m33@2x";
                }
                break;
            case 35:
                coinImagePath = "diamonds/pop_m35@2x";
                break;
            case 50:
                coinImagePath = "diamonds/pop_m50@2x";
                break;
            case 300:
                coinImagePath = "diamonds/pop_m300@2x";
                break;
            default:
                break;

        }

        Sprite popDiamondSprite = Resources.Load(coinImagePath, typeof(Sprite)) as Sprite;
        popDiamondImage.sprite = popDiamondSprite;

        // worldPositionStays false keeps the prefab's local position under the canvas.
        diamond.transform.SetParent(parentCanvas.transform, false);

        Animation anim = diamond.GetComponent<Animation>();
        anim.enabled = true;
        anim.Play();

        // Destroyed 2.5 s after creation, whatever the animation length.
        Destroy(diamond, 2.5f);
    }

    /// <summary>
    /// Converts a DayOfWeek name to a Monday-first index from 1 to 7. Enum names are English
    /// whatever the culture, and any other string gives 1.
    /// </summary>
    public int getDayWeek(string week) {

        int index = 0;

        switch (week)
        {

            case "Monday":
                index = 1;
                break;
            case "Tuesday":
                index = 2;
                break;
            case "Wednesday":
                index = 3;
                break;
            case "Thursday":
                index = 4;
                break;
            case "Friday":
                index = 5;
                break;
            case "Saturday":
                index = 6;
                break;
            case "Sunday":
                index = 7;
                break;
            default:
                index = 1;
                break;

        }

        return index;

    }

    /// <summary>
    /// Maps a 0-based slot to its object; an out-of-range index falls back to dakaItem1.
    /// </summary>
    public GameObject getItem(int index) {

        GameObject morningItem = dakaItem1;

        switch (index)
        {
            case 0:
                morningItem = dakaItem1;
                break;
            case 1:
                morningItem = dakaItem2;
                break;
            case 2:
                morningItem = dakaItem3;
                break;
            case 3:
                morningItem = dakaItem4;
                break;
            case 4:
                morningItem = dakaItem5;
                break;
            case 5:
                morningItem = dakaItem6;
                break;
            case 6:
                morningItem = dakaItem7;
                break;
            default:
                morningItem = dakaItem1;
                break;
        }

        return morningItem;

    }

    public void backButton() {
        EkSoundController.Sound.Click();

        SceneManager.LoadScene("HomeScene");
    }

    public void musicButton() {

        EkSoundController.Sound.Click();

        // appmusic stores 1 for on and 2 for off. A press flips the value, updates the icon and
        // saves it; int.Parse throws if the value is empty.
        string musicValue = PlayerPrefs.GetString("appmusic");
        int musicValueInt = int.Parse(musicValue);

        string imageName = "generalimage/menusoundon@2x";

        if (musicValueInt == 1)
        {

            imageName = "generalimage/menusoundoff@2x";

            EkMusicController.Music.MusicOFF();

            musicValueInt = 2;

        }
        else
        {

            EkMusicController.Music.MusicON();

            musicValueInt = 1;
        }

        Image bgImage = bgmusic.GetComponent<Image>();
        Sprite bgmusicSprite = Resources.Load(imageName, typeof(Sprite)) as Sprite;
        bgImage.sprite = bgmusicSprite;

        PlayerPrefs.SetString("appmusic", musicValueInt.ToString());

    }

    public void resetMusic()
    {
        string musicValue = PlayerPrefs.GetString("appmusic");
        int musicValueInt = int.Parse(musicValue);

        string imageName = "generalimage/menusoundon@2x";
        // Any value other than 2 shows the sound-on icon.
        if (musicValueInt == 2)
        {
            imageName = "generalimage/menusoundoff@2x";
        }
        Image bgImage = bgmusic.GetComponent<Image>();
        Sprite bgmusicSprite = Resources.Load(imageName, typeof(Sprite)) as Sprite;
        bgImage.sprite = bgmusicSprite;
    }

    public void ShareScreenshot()
    {
        Debug.Log("odddd");

                string imagePath = Application.persistentDataPath + "/" + ScreenshotName;

                // An existing file is shared as it is, without a new capture.
                if (!File.Exists(imagePath))
                {

                    Application.CaptureScreenshot(ScreenshotName);
                }

                // The capture lands on disk after this call returns, so sharing waits in a
                // coroutine.
                StartCoroutine(delayedShare(imagePath));
    }

    IEnumerator delayedShare(string screenShotPath)
    {

        Debug.Log("HERE");

        // Polls every 0.05 s until the file appears, with no time limit.
        while (!File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(.05f);
        }

        string imagePath = screenShotPath;

        string title = "Share";

        string content = "小学英语消消乐 学英语 教材配套游戏 \n\n 小学英语消消乐APP,包含小学人教版、北师大版、上海版、外研版、广州版、译林版等30多种版本，近400本的英语教材，同步教材单词列表。\n";

        // After a check-in press, the default text is replaced by one built from the payload: the
        // date label without parentheses, the gem amount and the current book name.
        if (EkPrefix.currentDakaStr.Length > 0)
        {
            string[] shareStrArray = EkPrefix.currentDakaStr.Split('|');

            string time = shareStrArray[1];
            time = time.Replace("(", string.Empty);
            time = time.Replace(")", string.Empty);

            string gold = shareStrArray[2];

            string bookname = PlayerPrefs.GetString("lessonbookname");
            string booklessonname = EkPrefix.currentLearnCategory + " " + bookname;

            string dakaStr = time + "签到获得" + gold + "宝石!!我正在学习" + booklessonname + "，APP包含30多种版本小学英语教材，你也快来一边学习一边玩吧！";
            content = dakaStr;
        }

        string urlStr = "https://play.google.com/store/apps/details?id=com.example.wordgame";

        // The qudaoban setting swaps the single store link for a list of download links.
        string guoneiStr = PlayerPrefs.GetString("qudaoban");
        if (guoneiStr.CompareTo("guo_nei_ban") == 0)
        {
            urlStr = "百度手机助手: http://shouji.baidu.com/software/00000000.html \n 应用宝: http://sj.qq.com/myapp/detail.htm?apkName=com.example.wordgame\n 苹果版下载:https://itunes.apple.com/us/app/id0000000000\n ";
        }

        content = content + "\n" + urlStr;

        EkShareController.processShare(title, imagePath, urlStr, content, 300);

    }

    /// <summary>
    /// Accepts only app names containing weixin, tencent or weibo, in any case.
    /// </summary>
    public void processShareStatus() {

        bool isChangeGold = false;
        if (appName.ToLower().Contains("weixin") || appName.ToLower().Contains("tencent"))
        {
            isChangeGold = true;
        }

        if (appName.ToLower().Contains("weibo"))
        {
            isChangeGold = true;
        }

        // Also needs a pending check-in payload; with an empty currentDakaStr nothing is logged or
        // paid.
        if (isChangeGold && EkPrefix.currentDakaStr.Length > 0)
        {

            string dakalog = PlayerPrefs.GetString("dakalog");

            string[] parasArray = EkPrefix.currentDakaStr.Split('|');

            dakalog = dakalog + "," + DateTime.Now.Year + parasArray[1];
            PlayerPrefs.SetString("dakalog", dakalog);

            int gold = int.Parse(parasArray[2]);
            saveGold(true, gold);

            // Sets the flag so Update redraws once more on the next frame, in addition to the
            // direct redraw below.
            EkPrefix.isYetDaka = true;

            initDaka();
        }

        // State is cleared whether or not the share counted, so each result is handled only once.
        appName = string.Empty;
        resultCode = string.Empty;
    }

    /// <summary>
    /// Android results arrive as separate messages: appName_&lt;name&gt; stores the app and
    /// 500_&lt;code&gt; stores the result code. Split keeps the text between the first and second
    /// underscore. A stored code of -1 triggers processing, and any other 500_ message discards the
    /// stored state.
    /// </summary>
    public void receiverShare(string theresultStr)
    {

        if (theresultStr.Contains("appName_"))
        {
            appName = theresultStr.Split('_')[1];
        }

        if (theresultStr.Contains("500_"))
        {
            resultCode = theresultStr.Split('_')[1];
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

    /// <summary>
    /// iOS sends app=code in one message; code 1 is processed and anything else clears the state.
    /// An empty message skips parsing and is judged on the stored code.
    /// </summary>
    public void receiverShareIOS(string theresultStr)
    {

        if (theresultStr.Length > 0)
        {
            appName = theresultStr.Split('=')[0];
            resultCode = theresultStr.Split('=')[1];
        }

        if (resultCode.CompareTo("1") == 0)
        {
            processShareStatus();
        }
        else
        {
            appName = string.Empty;
            resultCode = string.Empty;
        }
    }

}
