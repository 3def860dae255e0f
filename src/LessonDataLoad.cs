/*
 * Builds the lesson-selection screen and handles unlocking lessons on it. Awake measures the
 * scroll viewport, stores its height in the container's name, and lays out one button per lesson
 * in a zigzag path with arrows between the buttons. Unlock state comes from level codes stored as
 * comma-joined strings in the PlayerPrefs keys "purchaseLevel" and "successLevel". Unlocked
 * buttons load the lesson into StartScene; locked ones open a purchase box. A purchase appends
 * codes to "purchaseLevel" and then processRefreshScroll restyles the existing buttons. The
 * diamond balance is kept as a string in "purchasegold".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// lessonList and currentLessonObject carry state between the layout, purchase and refresh
/// handlers; all GameObject and clip fields are set in the inspector.
/// </summary>
public class LessonDataLoad : MonoBehaviour
{
    /// <summary>
    /// Prefab instantiated for each diamond pop; popDiamondAnimation reads its Image and Animation
    /// components, so both must be present.
    /// </summary>
    public GameObject popDiamond;

    /// <summary>
    /// Parent for balloons and diamond pops; they are attached with worldPositionStays false so
    /// they keep their prefab-local layout.
    /// </summary>
    public GameObject parentCanvas;
    /// <summary>
    /// Image whose sprite shows whether music is on or off.
    /// </summary>
    public GameObject bgmusic;
    /// <summary>
    /// Overlay whose CanvasGroup.blocksRaycasts is turned on while the purchase box is open and off
    /// again when a box or panel closes.
    /// </summary>
    public GameObject fade;
    /// <summary>
    /// May be left unassigned; refreshGold then does nothing.
    /// </summary>
    public GameObject goldText;

    /// <summary>
    /// Lesson button prefab: the root needs Button and Image, and child 0 needs Text, Outline and
    /// Shadow, because createLessonScroll and processRefreshScroll fetch all of them.
    /// </summary>
    public GameObject item;
    /// <summary>
    /// Arrow prefabs placed between consecutive lesson buttons; left is used while the path moves
    /// left, right while it moves right.
    /// </summary>
    public GameObject left;
    public GameObject right;
    /// <summary>
    /// Awake overwrites this object's name with "width_height", and createLessonScroll parses the
    /// height back out of it, so the name must not change between those calls.
    /// </summary>
    public GameObject container;
    public GameObject scrollview;
    public GameObject lessonSubItem;
    public GameObject lessonSubTitleItem;
    /// <summary>
    /// Opening clip passed to each new popup panel; popoutClip is added to the panel when it
    /// closes.
    /// </summary>
    public AnimationClip popupClip;
    public AnimationClip popoutClip;

    /// <summary>
    /// Static, so it is shared by every instance of this script; createPopPanel destroys the
    /// previous panel before building a new one.
    /// </summary>
    static WELREVIO.Panel popPanel;
    /// <summary>
    /// Must hold Animation clips named "Poptopbuy", "Poptopout" and "Popout"; the purchase handlers
    /// look them up by name.
    /// </summary>
    public GameObject purchasebox;
    public GameObject unlockalllesson;
    /// <summary>
    /// Its sprite switches between the normal and the lock version of the 59-diamond button,
    /// depending on the balance.
    /// </summary>
    public GameObject unlockthelesson;
    public GameObject purchaseText;

    /// <summary>
    /// Set by lockbuttonClick and read by unlockCurrentLesson, so a lock click must happen before a
    /// single-lesson purchase.
    /// </summary>
    GameObject currentLessonObject;
    /// <summary>
    /// Entry i is the button for lesson index i; processRefreshScroll and Update rebuild level
    /// codes from that index.
    /// </summary>
    List<GameObject> lessonList;

    public GameObject balloon;

    /// <summary>
    /// Order matters here: the container name has to be written before createLessonScroll parses
    /// it. resetMusic parses "appmusic" with int.Parse, so that key must already hold an integer.
    /// </summary>
    void Awake()
    {
        // Cleared so Update does not act on a purchase flag left over from an earlier scene.
        EkPrefix.finishPayForLesson = false;
        //在这里需要动态的判断对象的位置
        Vector2 tmpSizeDelta = getStretchObjectSize(scrollview);
        RectTransform rectTransform = container.GetComponent<RectTransform>();
        // For example, a 900-wide container and a viewport height of 1620 give the name
        // "900_1620"; only the part after the underscore is read later.
        container.name = rectTransform.rect.width + "_" + tmpSizeDelta.y;
        resetMusic();

        createLessonScroll();


    }

    /// <summary>
    /// The flag is written to EkPrefix before the balloon is instantiated. Start calls this with
    /// false.
    /// </summary>
    public void showBalloon(bool isOK = false)
    {
        EkPrefix.isBalloon = isOK;

        GameObject balloonObject = Instantiate(balloon);
        balloonObject.transform.SetParent(parentCanvas.transform, false);
    }

    /// <summary>
    /// A stretched RectTransform's sizeDelta holds negative inset totals, so their absolute values
    /// are subtracted from a reference screen that is 1080 wide with a proportionally scaled
    /// height. Example: on 1080x1920 with sizeDelta (-40,-300) the result is (1040, 1620).
    /// </summary>
    public Vector2 getStretchObjectSize(GameObject stretchObject)
    {
        Vector2 returnSizeDelta;

        RectTransform stretchRectTransform = stretchObject.GetComponent<RectTransform>();

        float stretchObjectX = Mathf.Abs(stretchRectTransform.sizeDelta.x);
        float stretchObjectY = Mathf.Abs(stretchRectTransform.sizeDelta.y);

        // Integer arithmetic runs before the float conversion: 1125x2436 gives 2630880/1125 =
        // 2338, not 2338.56.
        float flexY = Screen.height * 1080 / Screen.width;
        returnSizeDelta = new Vector2(1080f - stretchObjectX, flexY - stretchObjectY);
       
        return returnSizeDelta;
    }

    /// <summary>
    /// Fills the localized "Lesson_3" format string: {0} is the lesson name wrapped in a colour tag
    /// and {1} is the price text from "Diamond_20".
    /// </summary>
    public void resetLanguage(string acurrentStr)
    {
        string priceText = EkPrefix.currentLanguageValues["Diamond_20"];

        string tmpLearnLevel = "<color=#e63e31>" + acurrentStr + "</color>";
        string tmpReturnStr = string.Format(EkPrefix.currentLanguageValues["Lesson_3"], tmpLearnLevel, priceText);
        // Converts literal backslash-n pairs in the localized text into real line breaks.
        tmpReturnStr = tmpReturnStr.Replace("\\n", "\n");

        Text txtComponent = purchaseText.GetComponent<Text>();
        // Rich text has to be on, or the colour tag is shown as plain characters.
        txtComponent.supportRichText = true;
        txtComponent.text = tmpReturnStr;
    }

    public void refreshGold()
    {
        if (goldText != null)
        {
            string goldstr = PlayerPrefs.GetString("purchasegold");
            Text txtComponent = goldText.GetComponent<Text>();
            txtComponent.text = goldstr;
        }
    }
    /// <summary>
    /// B1：增加或者减少金币
    /// </summary>
    /// <param name="plus"></param>
    /// <param name="coin"></param>
    public void popDiamondAnimation(bool plus, int coin)
    {
        GameObject imageObject = Instantiate(popDiamond);
        Image tmpImage = imageObject.GetComponent<Image>();

        string tmpStr = "diamonds/pop_p1@2x";

        // Maps the amount to a sprite. plus only matters for 3, 6 and 59; other amounts always use
        // one fixed p or m sprite. Any value without a case, for example 7, keeps the initial
        // pop_p1 path.
        switch (coin)
        {
            case 1:
                tmpStr = "diamonds/pop_p1@2x";
                break;
            case 2:
                tmpStr = "diamonds/pop_p2@2x";
                break;
            case 3:
                if (plus)
                {
                    tmpStr = "diamonds/pop_p3@2x";
                }
                else
                {
                    tmpStr = "diamonds/pop_m3@2x";
                }
                break;
            case 4:
                tmpStr = "diamonds/pop_p4@2x";
                break;
            case 5:
                tmpStr = "diamonds/pop_p5@2x";
                break;
            case 6:
                if (plus)
                {
                    tmpStr = "diamonds/pop_p6@2x";
                }
                else
                {
                    tmpStr = "diamonds/pop_m6@2x";
                }
                break;
            case 9:
                tmpStr = "diamonds/pop_p9@2x";
                break;
            case 30:
                tmpStr = "diamonds/pop_p30@2x";
                break;
            case 10:
                tmpStr = "diamonds/pop_m10@2x";
                break;
            case 20:
                tmpStr = "diamonds/pop_m20@2x";
                break;
            case 33:
                tmpStr = "diamonds/pop_m33@2x";
                break;
            case 35:
                tmpStr = "diamonds/pop_m35@2x";
                break;
            case 50:
                tmpStr = "diamonds/pop_m50@2x";
                break;
            case 59:
                if (plus)
                {
                    tmpStr = "diamonds/pop_p59@2x";
                }
                else
                {
                    tmpStr = "diamonds/pop_m59@2x";
                }
                break;
            case 300:
                tmpStr = "diamonds/pop_m300@2x";
                break;
            default:
                break;
        }

        // If no sprite exists at the path, the cast gives null and the Image shows no sprite.
        Sprite tmpSprite = Resources.Load(tmpStr, typeof(Sprite)) as Sprite;
        tmpImage.sprite = tmpSprite;

        RectTransform tmpPopRectTransform = imageObject.GetComponent<RectTransform>();
        imageObject.transform.SetParent(parentCanvas.transform, false);

        Animation tmpAnimation = imageObject.GetComponent<Animation>();
        tmpAnimation.enabled = true;
        tmpAnimation.Play();

        // Destroyed after 2.5 s no matter how long the animation runs.
        Destroy(imageObject, 2.5f);

    }

    /// <summary>
    /// Updates the stored balance and the label at once, then plays pops 0.2 s apart. int.Parse
    /// throws if "purchasegold" is not numeric.
    /// </summary>
    IEnumerator saveGold(bool isPlus, int gold)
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

        // The thresholds are separate ifs, so amounts cascade. 699 gives 6+2+2+2 pops of 50 plus
        // three pops of 33 (15 in all); 299 gives 2+2 pops of 50 plus three of 33; 59 gives a
        // single pop chosen by the exact value.
        if (gold >= 699) {
            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);
        }

        if (gold >= 399)
        {
            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

        }
        if (gold >= 299)
        {
            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);
        }
        if (gold >= 199)
        {
            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 50);
            yield return new WaitForSeconds(0.2f);
        }
        if (gold >= 99)
        {
            popDiamondAnimation(isPlus, 33);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
            yield return new WaitForSeconds(0.2f);

            popDiamondAnimation(isPlus, 33);
        }
        else
        {
            // Only amounts below 99 reach here, so popDiamondAnimation picks the sprite by the
            // exact amount.
            popDiamondAnimation(isPlus, gold);
        }
    }

    public void backButton()
    {
        EkSoundController.Sound.Click();
        SceneManager.LoadScene("HomeScene");
    }

    /// <summary>
    /// "appmusic" holds 1 for on and 2 for off. Any value other than 1 is treated as off and
    /// switched to on.
    /// </summary>
    public void musicButton()
    {
        EkSoundController.Sound.Click();
        string currentString = PlayerPrefs.GetString("appmusic");
        int currentInt = int.Parse(currentString);

        string tmpstr = "generalimage/menusoundon@2x";
        if (currentInt == 1)
        {
            tmpstr = "generalimage/menusoundoff@2x";
            EkMusicController.Music.MusicOFF();
            currentInt = 2;
        }
        else
        {
            EkMusicController.Music.MusicON();
            currentInt = 1;
        }

        Image bgMusicImage = bgmusic.GetComponent<Image>();
        Sprite tmpSprite = Resources.Load(tmpstr, typeof(Sprite)) as Sprite;
        bgMusicImage.sprite = tmpSprite;

        PlayerPrefs.SetString("appmusic", currentInt.ToString());
    }

    /// <summary>
    /// Updates only the icon from the stored setting; it does not start or stop music. Only the
    /// value 2 shows the off icon.
    /// </summary>
    public void resetMusic()
    {
        string currentString = PlayerPrefs.GetString("appmusic");
        int currentInt = int.Parse(currentString);

        string tmpstr = "generalimage/menusoundon@2x";
        if (currentInt == 2)
        {
            tmpstr = "generalimage/menusoundoff@2x";
        }

        Image bgMusicImage = bgmusic.GetComponent<Image>();
        Sprite tmpSprite = Resources.Load(tmpstr, typeof(Sprite)) as Sprite;
        bgMusicImage.sprite = tmpSprite;
    }

    void OnApplicationPause(bool pauseStatus)
    {

    }

    /// <summary>
    /// Index 1 selects the "_fr" folder. Indices 0, 2, 3 and any other value keep "learnlevel/".
    /// </summary>
    public string getLearnLevelPrePath()
    {
        string tmpReturn = "learnlevel/";
        switch (EkPrefix.selectLearnLanguage)
        {
            case 0:
                tmpReturn = "learnlevel/";
                break;
            case 1:
                tmpReturn = "learnlevel_fr/";
                break;
            case 2:
                break;
            case 3:
                break;
            default:
                tmpReturn = "learnlevel/";
                break;
        }

        return tmpReturn;
    }

    /// <summary>
    /// Each entry from getLessons is split on '_': part 0 is the lesson number, part 1 is the title
    /// shown on the button and in the purchase prompt, and part 3 is the sub-level count (read by
    /// getSubLevelCount). The button is named with the whole entry so the click handlers can split
    /// it again.
    /// </summary>
    public void createLessonScroll()
    {
        if (lessonList != null)
        {
            lessonList = null;
        }
        // Only the list is replaced; buttons created by an earlier call stay under container.
        lessonList = new List<GameObject>();

        string tmpPurchaseLevel = PlayerPrefs.GetString("purchaseLevel");
        string successLevelString = PlayerPrefs.GetString("successLevel");

        string[] tmpSourceArray = EkBookTitleView.getLessons(EkPrefix.currentSqliteName);

        // With no lessons the method returns before the container is resized, so the container
        // keeps its current size.
        if (tmpSourceArray == null || tmpSourceArray.Length == 0)
        {
            return;
        }

        string learnPrePath = getLearnLevelPrePath();

        int rowLength = tmpSourceArray.Length;
        float anchorPosY = 0;
        float anchorPosX = 0;

        float anchorArrowPosY = 0;
        float anchorArrowPosX = 0;
        bool isMovingRight = false;
        int xIndex = 1;

        Vector3 tmpPosVc3;
        string tmpLearnLevelImage = "learn_level_1@2x";
        string tmpLevelStr = "E1000";
        for (int i = 0; i < rowLength; i++)
        {
            string lessonEntry = tmpSourceArray[i];
            string[] tmpItemParts = lessonEntry.Split(new char[] { '_' });
            // 克隆一个Item
            GameObject tmpItemObject = Instantiate(this.item);
            RectTransform tmpRectTransform = tmpItemObject.GetComponent<RectTransform>();
            tmpItemObject.transform.SetParent(container.transform, false);
            Text tmpItemText = tmpItemObject.transform.GetChild(0).GetComponent<Text>();
            tmpItemText.text = tmpItemParts[1];
            // The code uses the zero-based loop index, not part 0. Book 2, i=5 gives "E2005". The
            // unlock test below is a substring Contains, so a stored sub-level code such as
            // "E200501" also counts as unlocking this lesson.
            tmpLevelStr = "E" + EkPrefix.currentBook + string.Format("{0:000}", i);
            tmpLearnLevelImage = learnPrePath + "learn_locklevel_" + (i + 1) + "@2x";

            // 判断当前的关卡是否已经解锁
            bool hasUnlock = (tmpPurchaseLevel.Contains(tmpLevelStr) || successLevelString.Contains(tmpLevelStr));
            // Unlocked buttons get the menu background sprite. Locked ones keep the prefab sprite
            // and lose their text outline and shadow.
            if (hasUnlock)
            {
                string learnLevelBGImage = "generalimage/menu_learn_level_bg@2x";
                Sprite learnLevelBGSprite = Resources.Load(learnLevelBGImage, typeof(Sprite)) as Sprite;
                Image learnLevelBGImage1 = tmpItemObject.GetComponent<Image>();
                learnLevelBGImage1.sprite = learnLevelBGSprite;

            }
            else
            {
                Outline itemTextOutline = tmpItemText.GetComponent<Outline>();
                itemTextOutline.enabled = false;

                Shadow itemTextShadow = tmpItemText.GetComponent<Shadow>();
                itemTextShadow.enabled = false;

                tmpItemText.color = new Color(0.84313725490196078431372549019608f, 0.84313725490196078431372549019608f, 0.84313725490196078431372549019608f);
            }

            tmpItemObject.name = lessonEntry;
            Button buttonComponent = tmpItemObject.GetComponent<Button>();
            if (hasUnlock)
            {
                // The lambda captures the local declared in this iteration, so each button passes
                // its own item.
                buttonComponent.onClick.AddListener(() => { buttonClick(tmpItemObject); });
            }
            else
            {
                buttonComponent.onClick.AddListener(() => { lockbuttonClick(tmpItemObject); });
            }
            lessonList.Add(tmpItemObject);

            // The vertical step is 160 while the path moves left and 180 while it moves right,
            // judged before the direction flips below.
            if (isMovingRight == true)
            {
                anchorPosY -= 180f;
            }
            else
            {
                anchorPosY -= 160f;
            }

            // xIndex is the column (0 left, 1 centre, 2 right) and walks 1,0,1,2,1,0,... The
            // direction flips at either edge, and the arrows use the new direction.
            if (xIndex == 2)
            {
                isMovingRight = false;
            }
            if (xIndex == 0)
            {
                isMovingRight = true;
            }
            // The first item is placed so its top edge meets the container's top, which overrides
            // the step above. Item height 200 gives y values -100, -260, -440, -620, -780.
            if (i == 0)
            {
                anchorPosY = -((tmpRectTransform.rect.height) / 2);
            }
            // With the top-left, top-centre and top-right anchors set below, these x values (w/2,
            // 0, -w/2) place each item inside its column.
            if (xIndex == 0)
            {
                anchorPosX = tmpRectTransform.rect.width / 2;
            }
            else if (xIndex == 1)
            {
                anchorPosX = 0;
            }
            else if (xIndex == 2)
            {
                anchorPosX = -(tmpRectTransform.rect.width / 2);
            }

            tmpPosVc3 = new Vector3(anchorPosX, anchorPosY, 0f);

            RectTransform arrowRectTransform = null;
            GameObject arrowObject = null;
            // No arrow follows the last item. For i=0 the direction is already left, so a left
            // arrow leads toward column 0.
            if (i != rowLength - 1)
            {
                if (isMovingRight)
                {
                    arrowObject = Instantiate(right);
                }
                else
                {
                    arrowObject = Instantiate(left);
                }

                arrowRectTransform = arrowObject.GetComponent<RectTransform>();
                arrowObject.transform.SetParent(container.transform, false);


                //箭头的位置
                if (xIndex == 0)
                {
                    // The pixel offsets are relative to the item width and differ per column and
                    // direction so the arrow sits in the gap toward the next item.
                    anchorArrowPosX = tmpRectTransform.rect.width + 19;
                }
                else if (xIndex == 1)
                {
                    if (isMovingRight)
                    {
                        anchorArrowPosX = -tmpRectTransform.rect.width - 39;
                    }
                    else
                    {
                        anchorArrowPosX = tmpRectTransform.rect.width + 51;
                    }
                }
                else if (xIndex == 2)
                {
                    anchorArrowPosX = -tmpRectTransform.rect.width - 5;
                }

                // Arrows sit 66 below the centre of the item they follow.
                anchorArrowPosY = anchorPosY - 66;
                arrowObject.transform.localPosition = new Vector3(anchorArrowPosX, anchorArrowPosY, 0f);

                //箭头的锚点
                if (xIndex == 0)
                {
                    arrowRectTransform.anchorMin = new Vector2(0, 1);
                    arrowRectTransform.anchorMax = new Vector2(0, 1);
                }
                else if (xIndex == 1)
                {
                    if (isMovingRight)
                    {
                        arrowRectTransform.anchorMin = new Vector2(1, 1);
                        arrowRectTransform.anchorMax = new Vector2(1, 1);
                    }
                    else
                    {
                        arrowRectTransform.anchorMin = new Vector2(0, 1);
                        arrowRectTransform.anchorMax = new Vector2(0, 1);
                    }
                }
                else if (xIndex == 2)
                {
                    arrowRectTransform.anchorMin = new Vector2(1, 1);
                    arrowRectTransform.anchorMax = new Vector2(1, 1);
                }
            }

            tmpItemObject.transform.localPosition = tmpPosVc3;

            if (xIndex == 0)
            {
                tmpRectTransform.anchorMin = new Vector2(0, 1);
                tmpRectTransform.anchorMax = new Vector2(0, 1);
            }
            if (xIndex == 1)
            {
                tmpRectTransform.anchorMin = new Vector2(0.5f, 1);
                tmpRectTransform.anchorMax = new Vector2(0.5f, 1);
            }
            if (xIndex == 2)
            {
                tmpRectTransform.anchorMin = new Vector2(1, 1);
                tmpRectTransform.anchorMax = new Vector2(1, 1);
            }

            // Advances the column only after this item has been placed.
            if (isMovingRight)
            {
                xIndex += 1;
            }
            else
            {
                xIndex -= 1;
            }

            // After the last item, anchorPosY is extended to its bottom edge plus a 20 margin, so
            // its absolute value is the total content height. A last y of -780 with height 200
            // gives -900.
            if (i == rowLength - 1)
            {
                anchorPosY -= ((tmpRectTransform.rect.height) / 2) + 20f;
            }

        }

        RectTransform tmpContainerRectTransform = container.GetComponent<RectTransform>();
        string[] tmpNameArray = container.name.Split(new char[] { '_' });

        // Reads the viewport height that Awake stored in the container's name.
        float viewportHeight = float.Parse(tmpNameArray[1]);

        // The container height is the larger of the content height and the viewport height, and
        // the container is shifted down by half of it. Content 900 with viewport 1620 uses 1620
        // and y -810.
        if (Mathf.Abs(anchorPosY) > viewportHeight)
        {
            tmpContainerRectTransform.sizeDelta = new Vector2(0, Mathf.Abs(anchorPosY));
            tmpContainerRectTransform.localPosition = new Vector3(0f, anchorPosY / 2, 0f);
        }
        else
        {

            anchorPosY = -viewportHeight;
            tmpContainerRectTransform.sizeDelta = new Vector2(0, Mathf.Abs(anchorPosY));
            tmpContainerRectTransform.localPosition = new Vector3(0f, anchorPosY / 2, 0f);
        }
    }


    /// <summary>
    /// Restyles the buttons already in lessonList without rebuilding them, using the same
    /// index-based level codes as createLessonScroll. Unlike the initial build, it also restores
    /// the outline, shadow and text colour on unlocked items.
    /// </summary>
    public void processRefreshScroll()
    {
        string purchaseLevelString = PlayerPrefs.GetString("purchaseLevel");
        string successLevelString = PlayerPrefs.GetString("successLevel");

        string learnPrePath = getLearnLevelPrePath();
        string learnLevelImage = "learn_level_1@2x";
        string tmpLevelStr = "E1000";

        for (int i = 0; i < lessonList.Count; i++)
        {
            GameObject itemObject = lessonList[i];

            Text levelNO = itemObject.transform.GetChild(0).GetComponent<Text>();
            tmpLevelStr = "E" + EkPrefix.currentBook + string.Format("{0:000}", i);
            learnLevelImage = learnPrePath + "learn_locklevel_" + (i + 1) + "@2x";
            bool hasUnlock = (purchaseLevelString.Contains(tmpLevelStr) || successLevelString.Contains(tmpLevelStr));

            if (hasUnlock)
            {
                string learnLevelBGImage = "generalimage/menu_learn_level_bg@2x";
                Sprite learnLevelBGSprite = Resources.Load(learnLevelBGImage, typeof(Sprite)) as Sprite;
                Image learnLevelImage1 = itemObject.GetComponent<Image>();
                learnLevelImage1.sprite = learnLevelBGSprite;

                Outline itemTextOutline = levelNO.GetComponent<Outline>();
                itemTextOutline.enabled = true;

                Shadow itemTextShadow = levelNO.GetComponent<Shadow>();
                itemTextShadow.enabled = true;
                levelNO.color = new Color(0.5019607843137254901960784313725f, 0.2f, 0f);
            }
            else
            {
                Outline itemTextOutline = levelNO.GetComponent<Outline>();
                itemTextOutline.enabled = false;

                Shadow itemTextShadow = levelNO.GetComponent<Shadow>();
                itemTextShadow.enabled = false;
                levelNO.color = new Color(0.84313725490196078431372549019608f, 0.84313725490196078431372549019608f, 0.84313725490196078431372549019608f);
            }

            Button buttonComponent = itemObject.GetComponent<Button>();
            // Clearing first makes a newly unlocked button switch from the lock handler to the
            // open handler instead of firing both.
            buttonComponent.onClick.RemoveAllListeners();
            if (hasUnlock)
            {

                buttonComponent.onClick.AddListener(() => { buttonClick(itemObject); });
            }
            else
            {
                buttonComponent.onClick.AddListener(() => { lockbuttonClick(itemObject); });
            }
        }


    }

    /// <summary>
    /// 获取指定Level的SubLevel的数量
    /// </summary>
    /// <param name="parentLevel"></param>
    /// <returns></returns>
    public int getSubLevelCount(int parentLevel)
    {
        int tmpSubCount = 0;
        string[] tmpSourceArray = EkBookTitleView.getLessons(EkPrefix.currentSqliteName);

        if (tmpSourceArray == null || tmpSourceArray.Length == 0)
        {
            return 0;
        }

        for (int i = 0; i < tmpSourceArray.Length; i++)
        {
            string lessonEntry = tmpSourceArray[i];
            string[] tmpItemParts = lessonEntry.Split(new char[] { '_' });

            string tmpLevelNO = tmpItemParts[0];

            string tmpSubLevelNum = tmpItemParts[3];

            int tmpLevelNOInt = int.Parse(tmpLevelNO);

            if (parentLevel == tmpLevelNOInt)
            {
                tmpSubCount = int.Parse(tmpSubLevelNum);
                break;
            }
        }

        return tmpSubCount;
    }

    /// <summary>
    /// Builds a popup with one button per sub-level, four per row. The panel background depends on
    /// the row count: 10 sub-levels give row 2 plus a partial row, so maxHeight 3 and the bg_3
    /// image. Two rows or fewer use bg_2, and four or more use bg_4.
    /// </summary>
    public void createPopPanel(int parentIndex, int subSum, string title)
    {
        if (popPanel != null)
        {
            DestroyObject(popPanel.panelObject);
            popPanel = null;
        }

        string tmpPurchaseLevel = PlayerPrefs.GetString("purchaseLevel");
        string successLevelString = PlayerPrefs.GetString("successLevel");

        int maxCount = subSum;

        int row = maxCount / 4;

        int maxHeight = row + ((maxCount - (row * 4)) > 0 ? 1 : 0);

        string panelBg = "generalimage/menu_learn_levelpop_bg_4@2x";
        if (maxHeight <= 2)
        {
            panelBg = "generalimage/menu_learn_levelpop_bg_2@2x";

        }
        else if (maxHeight == 3)
        {
            panelBg = "generalimage/menu_learn_levelpop_bg_3@2x";
        }

        string closeImage = "generalimage/menuclose@2x";
        string titleImage = "menulearn/learn_sub_title_" + (parentIndex + 1) + "@2x";

        popPanel = new WELREVIO.Panel();
        popPanel.createLessonPanel("popPanel", panelBg, closeImage, popupClip, "UI", 1.5f);

        Button closeButtonButton = popPanel.closeButton.GetComponent<Button>();
        // The lambda reads the static popPanel when it runs, not when it was added.
        closeButtonButton.onClick.AddListener(() => { closeButtonClick(popPanel.panelObject); });

        GameObject popTitleObject = Instantiate(lessonSubTitleItem);
        RectTransform popTitleRectTransform = popTitleObject.GetComponent<RectTransform>();
        popTitleObject.transform.SetParent(popPanel.panelObject.transform, false);

        popTitleObject.transform.localPosition = new Vector3(0, -72, 0);

        popTitleRectTransform.anchorMin = new Vector2(0.5f, 1);
        popTitleRectTransform.anchorMax = new Vector2(0.5f, 1);

        Text popTitleText = popTitleObject.GetComponent<Text>();
        popTitleText.text = title;

        float item_x = 0;
        float item_y = 0;

        // The start position depends on the count. More than four items start at x 50 with the
        // title's y (30 higher when there are four rows). Four items start at x 50, and fewer than
        // four start at x 0. Counts of four or fewer sit 20 below centre.
        if (maxCount > 4)
        {
            item_x = 50;
            item_y = popTitleRectTransform.anchoredPosition.y;
            if (maxHeight == 4)
            {
                item_y += 30;
            }
        }
        else
        {
            if (maxCount == 4)
            {
                item_x = 50;
            }
            item_y -= 20;
        }

        for (int i = 0; i < maxCount; i++)
        {

            GameObject itemObject = Instantiate(lessonSubItem);
            RectTransform tmpRectTransform = itemObject.GetComponent<RectTransform>();
            itemObject.transform.SetParent(popPanel.panelObject.transform, false);

            string unlevelImage = "sublevel/learn_sublevel_unlevel_" + (i + 1) + "@2x";
            // The code is book, 3-digit parent index and 2-digit 1-based sub-level: book 2, parent
            // 5, sub-level 3 gives "E200503".
            string tmpLevelStr = "E" + EkPrefix.currentBook + string.Format("{0:000}", parentIndex) + string.Format("{0:00}", (i + 1));
            bool hasUnlock = (tmpPurchaseLevel.Contains(tmpLevelStr) || successLevelString.Contains(tmpLevelStr));
            if (hasUnlock)
            {
                unlevelImage = "sublevel/learn_sublevel_level_" + (i + 1) + "@2x";
            }

            Sprite learnLevelSprite = Resources.Load(unlevelImage, typeof(Sprite)) as Sprite;
            Image itemImage = itemObject.GetComponent<Image>();
            itemImage.sprite = learnLevelSprite;

            // Items 4, 8, ... start a new row: x resets to 50 and y drops by one item height plus
            // 10.
            if (i % 4 == 0 && i != 0)
            {
                item_x = 50;
                item_y -= tmpRectTransform.rect.height + 10;
            }

            if (maxCount <= 1)
            {
                itemObject.transform.localPosition = new Vector3(item_x, item_y, 0f);
            }
            else if (maxCount == 2)
            {
                item_x -= tmpRectTransform.rect.width / 2 + 30;
                itemObject.transform.localPosition = new Vector3(item_x, item_y, 0f);
                item_x += tmpRectTransform.rect.width / 2 * 3 + 90;
            }
            else if (maxCount == 3)
            {
                item_x -= tmpRectTransform.rect.width + 30;
                if (i == 1)
                {
                    item_x = 0;
                }
                itemObject.transform.localPosition = new Vector3(item_x, item_y, 0f);
                item_x += tmpRectTransform.rect.width * 2 + 60;
            }
            else if (maxCount == 4)
            {
                item_x += tmpRectTransform.rect.width / 2;
                itemObject.transform.localPosition = new Vector3(item_x, item_y, 0f);
                tmpRectTransform.anchorMin = new Vector2(0, 0.5f);
                tmpRectTransform.anchorMax = new Vector2(0, 0.5f);
                item_x += tmpRectTransform.rect.width / 2 + 25;
            }
            else
            {
                item_x += tmpRectTransform.rect.width / 2;

                if (i == 0)
                {
                    item_y -= tmpRectTransform.rect.height;
                }
                itemObject.transform.localPosition = new Vector3(item_x, item_y, 0f);
                tmpRectTransform.anchorMin = new Vector2(0, 1);
                tmpRectTransform.anchorMax = new Vector2(0, 1);
                item_x += tmpRectTransform.rect.width / 2 + 25;

            }

            // subLevelButtonClick parses the number after the underscore, so this name format must
            // stay in step with it.
            itemObject.name = "sublevel_" + (i + 1);
            Button buttonComponent = itemObject.GetComponent<Button>();

            buttonComponent.onClick.AddListener(() => { subLevelButtonClick(itemObject); });
        }
    }


    /// <summary>
    /// Relies on EkPrefix.parentLevel already holding the parent lesson. "sublevel_3" with parent 5
    /// in book 2 gives currentLevel "E200503" before StartScene loads.
    /// </summary>
    public void subLevelButtonClick(GameObject sender)
    {
        EkSoundController.Sound.Click();
        Debug.Log("subLevelButtonClick " + sender.name);
        string tmpParentStr = sender.name.Split(new char[] { '_' })[1];
        Debug.Log("subLevelButtonClick tmpStr" + tmpParentStr);
        int tmpIndex = int.Parse(tmpParentStr);

        EkPrefix.subLevel = tmpIndex;
        EkPrefix.currentLessonOrLevelArray = EkSqliteController.sqliteController.InitSqliteLesson(EkPrefix.currentSqliteName, EkPrefix.parentLevel, EkPrefix.subLevel);
        EkPrefix.currentLevel = "E" + EkPrefix.currentBook + string.Format("{0:000}", EkPrefix.parentLevel) + string.Format("{0:00}", EkPrefix.subLevel);
        EkPrefix.startBackIndex = 1;
        SceneManager.LoadScene("StartScene");

        Debug.Log(sender.name);
    }

    /// <summary>
    /// Adds popoutClip under the name "Popout" on every close, then plays it. The coroutine hides
    /// the panel and releases the fade's raycast block only after the clip finishes. obj is only
    /// logged.
    /// </summary>
    public void closeButtonClick(GameObject obj)
    {
        EkSoundController.Sound.Click();
        Debug.Log(obj.name);
        Animation tmpPopAnimation = popPanel.panelObject.GetComponent<Animation>();
        tmpPopAnimation.AddClip(popoutClip, "Popout");
        AnimationClip popoutAnimationClip = popPanel.panelObject.GetComponent<Animation>().GetClip("Popout");
        tmpPopAnimation.clip = popoutAnimationClip;
        tmpPopAnimation.enabled = true;
        tmpPopAnimation.Play();

        StartCoroutine(waitForLearnFinish(tmpPopAnimation));
    }

    /// <summary>
    /// Polls once per frame until the clip stops, then reads the static popPanel as it is at that
    /// moment.
    /// </summary>
    IEnumerator waitForLearnFinish(Animation anim)
    {
        while (anim.isPlaying)
        {
            yield return null;
        }

        CanvasGroup fadeCanvasGroup = fade.GetComponent<CanvasGroup>();
        fadeCanvasGroup.blocksRaycasts = false;
        popPanel.panelObject.SetActive(false);
    }

    /// <summary>
    /// For a name such as "5_Title_..." it sets parentLevel 5, stores part 1 as currentLearnUnit,
    /// starts at sub-level 1 and loads the lesson rows. In book 2, currentLevel becomes "E200501".
    /// </summary>
    public void buttonClick(GameObject sender)
    {
        EkSoundController.Sound.Click();
        Debug.Log("buttonClick " + sender.name);
        string [] tmpStr = sender.name.Split('_');
        string tmpParentStr = tmpStr[0];
        EkPrefix.currentLearnUnit = tmpStr[1];
        Debug.Log("buttonClick tmpStr" + tmpParentStr);
        int tmpIndex = int.Parse(tmpParentStr);

        EkPrefix.parentLevel = tmpIndex;
        EkPrefix.subLevel = 1;
        EkPrefix.currentLessonOrLevelArray = EkSqliteController.sqliteController.InitSqliteLesson(EkPrefix.currentSqliteName, EkPrefix.parentLevel, EkPrefix.subLevel);
        EkPrefix.currentLevel = "E" + EkPrefix.currentBook + string.Format("{0:000}", EkPrefix.parentLevel) + string.Format("{0:00}", EkPrefix.subLevel);
        EkPrefix.startBackIndex = 1;
        SceneManager.LoadScene("StartScene");

        Debug.Log(sender.name);
    }

    /// <summary>
    /// Fills the prompt with the lesson title and remembers the button for unlockCurrentLesson. It
    /// then chooses button sprites against the balance: 699 for all lessons, 59 for one, using the
    /// lock sprite when the balance is below the price. A balance of 100 shows the normal 59
    /// sprite.
    /// </summary>
    public void lockbuttonClick(GameObject sender)
    {
        EkSoundController.Sound.Click();
        Debug.Log("buttonClick " + sender.name);
        string tmpParentStr = sender.name.Split(new char[] { '_' })[0];
        Debug.Log("buttonClick tmpStr" + tmpParentStr);
        // int.Parse throws here if the name does not start with a number.
        int tmpIndex = int.Parse(tmpParentStr);

        resetLanguage(sender.name.Split(new char[] { '_' })[1]);
        currentLessonObject = sender;

        int dimonadcount = 699;
        string tmpsprite = "diamonds/buy_diamond_";
        string tmpstring = "699@2x";
        string[] sourceStringArrs = EkBookTitleView.getLessons(EkPrefix.currentSqliteName);

        string  unlockonelesson = "diamonds/buy_diamond_59@2x";

        string goldstr = PlayerPrefs.GetString("purchasegold");
        int currentgold = int.Parse(goldstr);

        tmpsprite = "diamonds/buy_diamond_" + tmpstring;
        if (currentgold < dimonadcount)
        {
            tmpsprite = "diamonds/buy_diamond_lock_" + tmpstring;
        }

        if (currentgold < 59)
        {
            unlockonelesson = "diamonds/buy_diamond_lock_59@2x";
        }

        Image tmpLockbgImage1 = unlockthelesson.GetComponent<Image>();
        Sprite lockSprite1 = Resources.Load(unlockonelesson, typeof(Sprite)) as Sprite;
        tmpLockbgImage1.sprite = lockSprite1;

        // The fade blocks input behind the purchase box until purchaseCloseClick releases it.
        fade.SetActive(true);
        fade.GetComponent<CanvasGroup>().blocksRaycasts = true;

        Animation tmpAnimation = purchasebox.GetComponent<Animation>();
        // This local popupClip hides the field of the same name; the clip is looked up on the
        // purchase box itself.
        AnimationClip popupClip = purchasebox.GetComponent<Animation>().GetClip("Poptopbuy");
        tmpAnimation.clip = popupClip;
        tmpAnimation.enabled = true;
        tmpAnimation.Play();

        purchasebox.SetActive(true);
    }

    void Start()
    {
        // Runs after Awake, so the lesson buttons already exist under the canvas when the balloon
        // is added.
        showBalloon(false);
    }

    /// <summary>
    /// Checks the shared flag once per frame. When it is set, the code for every lesson index is
    /// appended: 3 lessons in book 2 add ",E2000,E2001,E2002". The buttons are then restyled, the
    /// box is closed and the flag is cleared so this runs once per purchase.
    /// </summary>
    void Update()
    {
        if (EkPrefix.finishPayForLesson)
        {
            string purchaseLevel = PlayerPrefs.GetString("purchaseLevel");
            for (int i = 0; i < lessonList.Count; i++)
            {
                string tmpLevelStr = "E" + EkPrefix.currentBook + string.Format("{0:000}", i);
                // Codes already stored are appended again; the Contains test still matches them.
                purchaseLevel += "," + tmpLevelStr;
            }
            PlayerPrefs.SetString("purchaseLevel", purchaseLevel);
            processRefreshScroll();
            purchaseCloseClick();
            EkPrefix.finishPayForLesson = false;
        }
    }

    /// <summary>
    /// Clears the flag before the store call; the unlock itself happens in Update once the flag
    /// turns true.
    /// </summary>
    public void unlockAllLesson()
    {
        EkSoundController.Sound.Click();
        EkPrefix.finishPayForLesson = false;
        EkStoreController.storeController.alipayForAllLesson();
    }

    /// <summary>
    /// Requires currentLessonObject from lockbuttonClick. With at least 59 diamonds, saveGold
    /// deducts 59 and, since 59 is below 99, plays a single pop_m59. Otherwise the box closes with
    /// the store variant.
    /// </summary>
    public void unlockCurrentLesson()
    {
        string goldstr = PlayerPrefs.GetString("purchasegold");
        int currentgold = int.Parse(goldstr);


        if (currentgold >= 59)
        {
            EkSoundController.Sound.Coin();
            StartCoroutine(saveGold(false, 59));
            // The code here comes from part 0 of the name, not from the list index: "5_..." in
            // book 2 appends ",E2005".
            string tmpLevelNO = currentLessonObject.name.Split(new char[] { '_' })[0];
            int tmpIntLevelNO = int.Parse(tmpLevelNO);

            string purchaseLevel = PlayerPrefs.GetString("purchaseLevel");

            string tmpLevelStr = "E" + EkPrefix.currentBook + string.Format("{0:000}", tmpIntLevelNO);
            purchaseLevel = purchaseLevel + "," + tmpLevelStr;
            PlayerPrefs.SetString("purchaseLevel", purchaseLevel);
            processRefreshScroll();
            purchaseCloseClick();
        }
        else
        {
            EkSoundController.Sound.Click();
            purchaseCloseClick(true);
        }

    }

    /// <summary>
    /// Hides the fade at once and plays "Poptopout", or "Popout" when aisStore is true. The
    /// purchase box is deactivated after the clip, and the store opens only after that.
    /// </summary>
    public void purchaseCloseClick(bool aisStore = false)
    {
        EkSoundController.Sound.Click();

        fade.SetActive(false);

        CanvasGroup fadeCanvasGroup = fade.GetComponent<CanvasGroup>();
        fadeCanvasGroup.blocksRaycasts = false;

        Animation tmpAnimation = purchasebox.GetComponent<Animation>();
        AnimationClip popupClip = purchasebox.GetComponent<Animation>().GetClip("Poptopout");

        if (aisStore)
        {
            popupClip = purchasebox.GetComponent<Animation>().GetClip("Popout");
        }

        tmpAnimation.clip = popupClip;
        tmpAnimation.enabled = true;
        tmpAnimation.Play();

        StartCoroutine(waitForFinish(tmpAnimation, purchasebox, aisStore));
    }

    /// <summary>
    /// Waits frame by frame until the clip ends before deactivating the object, so the closing
    /// animation is not cut off; the store opens only after that.
    /// </summary>
    IEnumerator waitForFinish(Animation anim, GameObject currentObject, bool isStore)
    {
        while (anim.isPlaying)
        {
            yield return null;
        }
        currentObject.SetActive(false);
        if (isStore)
        {
            EkStoreController.storeController.showStore();
        }
    }
}
