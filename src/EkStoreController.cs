/*
 * Runs an in-game diamond store screen. It shows and hides the store panel, plays short pop-up
 * feedback animations, keeps the diamond balance as a numeric string in PlayerPrefs under
 * "purchasegold", and starts purchases. Each store button is named "diamond_N", where N picks the
 * product, and the PlayerPrefs value "qudaoban" picks the route: "guo_nei_ban" goes through a
 * confirm box to EkStoreAlipay.alipayProduct, and any other value goes to Unity IAP's
 * BuyProductID. receiverPurchase turns a result string into credits, using the alipayType set
 * before the call and the button kept in currentStoreItem. Unity IAP is set up lazily into static
 * fields shared by every instance, and Update polls static flags on EkPrefix to refresh the
 * balance and show ad rewards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Runtime.InteropServices;
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class EkStoreController : MonoBehaviour
	,IStoreListener
{

    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins; receiverPurchase shows its result
    /// messages through this reference rather than this.
    /// </summary>
    public static EkStoreController storeController;   
    public GameObject fade;
	public GameObject Store;
	public GameObject goldText;
	public GameObject gifObject;
    public GameObject parentCanvas;
	public GameObject network;
	public GameObject popDiamond;
	public GameObject paybox;
    /// <summary>
    /// Last store button clicked, set in storeItemButtonClick. acceptButtonClick and
    /// receiverPurchase read its "diamond_N" name to learn which pack is being bought.
    /// </summary>
    private GameObject currentStoreItem;
	/// <summary>
	/// 1 means a diamond pack, 2 a lesson-book unlock and 3 ad removal. It is set just before each
	/// alipayProduct call and decides what receiverPurchase credits on success.
	/// </summary>
	private int alipayType=1;//默认为1
	/// <summary>
	/// Update refreshes the balance and the gift image while this is true, then clears it.
	/// </summary>
	static bool isPurchase=false;

	/// <summary>
	/// True from restoreAllPurchase until OnTransactionsRestored runs.
	/// </summary>
	static bool isRestore=false;

	/// <summary>
	/// resetStoreItem adds click listeners, so it must run once per object: each extra call adds
	/// another listener to every button, and one tap would then start the purchase twice.
	/// </summary>
	void Awake()
	{
		Debug.Log("EkStoreController awake:"+Store.name + "gold:"+goldText.transform.parent.gameObject.name );
		storeController=this;
		refreshGold ();
		resetStoreItem ();
		isPurchase=false;
		isRestore = false;

    }
    /// <summary>
    /// Coroutine that leaves EkPrefix.openGoogle true only if the web request finishes within about
    /// 10 seconds with no error. It clears the flag first, so a timeout or an error leaves it
    /// false.
    /// </summary>
    IEnumerator isConnected()
    {
		EkPrefix.openGoogle = false;
		WWW www = new WWW("https://www.facebook.com/rsrc.php/v3/yb/r/1yW3P0Jzi86.png");  
		         float timer = 0.0f;  
		         bool failed = false;  
		         // The timer adds Time.deltaTime, which is scaled time, so the 10 second limit
		         // stretches or shrinks with Time.timeScale.
		         while (!www.isDone)  
		         {  
		             if (timer > 10.0f)  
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
		             yield break;  
		         }  
		         EkPrefix.openGoogle = true;  
    }


	/// <summary>
	/// Shows the "network" prefab under parentCanvas, plays its default animation and destroys it
	/// after 1.5 s. Every method that checks for no reachability calls this before returning.
	/// </summary>
	public void popNetworkAnimation(){
		//(0)新建GameObject addChip对象
		GameObject addObj=Instantiate(network);
		RectTransform rect= addObj.GetComponent<RectTransform>();
		//(1)指派父物体，如果不指定父物体,是放在canvas下面，如果指定parentCanvas,放在相应的目录，后面加上世界坐标参数false
		addObj.transform.SetParent (parentCanvas.transform,false);  
		Animation anim = addObj.GetComponent<Animation>();
		anim.enabled = true;        
		anim.Play ();
		Destroy(addObj, 1.5f);


	}
	/// <summary>
	/// Reuses the network prefab with a custom text, so the prefab's first child must carry a Text
	/// component.
	/// </summary>
	public void popWarningAnimation(string message){
		//(0)新建GameObject addChip对象
		GameObject addObj=Instantiate(network);
		RectTransform rect= addObj.GetComponent<RectTransform>();
		//(1)指派父物体，如果不指定父物体,是放在canvas下面，如果指定parentCanvas,放在相应的目录，后面加上世界坐标参数false
		addObj.transform.SetParent (parentCanvas.transform,false);  
		Text textObj = addObj.transform.GetChild (0).GetComponent<Text> ();
		textObj.text = message;
		Animation anim = addObj.GetComponent<Animation>();
		anim.enabled = true;        
		anim.Play ();
		Destroy(addObj, 1.5f);
	}
	/// <summary>
	/// Shows the stored string as-is; if the key was never set, GetString returns an empty string
	/// and the label goes blank.
	/// </summary>
	public void refreshGold(){
		Debug.Log ("refreshGold");
		if (goldText != null) {
			string value = PlayerPrefs.GetString ("purchasegold");
			Text t = goldText.GetComponent<Text> ();
			t.text = value;


		}
	}
    /// <summary>
    /// Picks the pop-up sprite for an amount. plus only matters for 3 and 6, for example 6 with
    /// plus false loads pop_m6@2x. 10, 20, 33, 35, 50 and 300 always load the "m" sprites. Any
    /// unlisted amount keeps pop_p1@2x, and a path missing from Resources leaves the sprite null.
    /// </summary>
    public void popDiamondAnimation(bool plus,int coin)
    {
        GameObject addObj = Instantiate(popDiamond);
        Image imgs = addObj.GetComponent<Image>();
        string path = "diamonds/pop_p1@2x";
        switch (coin)
        {
            case 1:
                path = "diamonds/pop_p1@2x";
                break;
            case 2:
                path = "diamonds/pop_p2@2x";
                break;
            case 3:
                if (plus) {
                    path = "diamonds/pop_p3@2x";
                } else {
                    path = "diamonds/pop_m3@2x";
                }            
                break;
            case 4:
                path = "diamonds/pop_p4@2x";
                break;
            case 5:
                path = "diamonds/pop_p5@2x";
                break;
            case 6:
			if (plus) {
				path = "diamonds/pop_p6@2x";
			} else {
				path = "diamonds/pop_m6@2x";
			}   
                break;
            case 9:
                path = "diamonds/pop_p9@2x";
                break;
            case 30:
                path = "diamonds/pop_p30@2x";
                break;
			case 10:
			  path = "diamonds/pop_m10@2x";
			  break;
			case 20:
			  path = "diamonds/pop_m20@2x";
			  break;
			case 33:
			  path = "diamonds/pop_m33@2x";
			  break;
			case 35:
			  path = "diamonds/pop_m35@2x";
			  break;
			case 50:
			  path = "diamonds/pop_m50@2x";
			  break;
			case 300:
			  path = "diamonds/pop_m300@2x";
			  break;
            default:
                break;
        }
        imgs.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;
        RectTransform rect = addObj.GetComponent<RectTransform>();
        //(1)指派父物体，如果不指定父物体,是放在canvas下面，如果指定parentCanvas,放在相应的目录，后面加上世界坐标参数false
        addObj.transform.SetParent(parentCanvas.transform, false);
        Animation anim = addObj.GetComponent<Animation>();
        anim.enabled = true;
        anim.Play();
        Destroy(addObj, 2.5f);
    }
	/// <summary>
	/// Read, adjust, write back, then redraw the label. For example "100" with isPlus false and
	/// gold 35 stores "65". There is no lower bound, so the balance can go negative. int.Parse
	/// throws when the stored string is empty or not numeric.
	/// </summary>
	public void saveGold(bool isPlus, int gold){
		string value = PlayerPrefs.GetString ("purchasegold");
		int balance = int.Parse (value);
		if (isPlus) {
			balance = balance + gold;
		} else {
			balance = balance - gold;
		}
		PlayerPrefs.SetString ("purchasegold", balance.ToString());
		refreshGold ();

	}
    /// <summary>
    /// Same arithmetic as saveGold, but first plays popDiamondAnimation with gold as the amount
    /// key, so only the amounts listed there get a matching sprite.
    /// </summary>
    public void saveGold2(bool isPlus, int gold)
    {
        popDiamondAnimation(isPlus, gold);
        string value = PlayerPrefs.GetString("purchasegold");
        int balance = int.Parse(value);
        if (isPlus)
        {
            balance = balance + gold;
        }
        else {
            balance = balance - gold;
        }
        PlayerPrefs.SetString("purchasegold", balance.ToString());
        refreshGold();

    }
	/// <summary>
	/// Only the "guo_nei_ban" channel opens the panel; for any other value this only refreshes the
	/// gift image. The fade layer blocks raycasts so taps behind the store are ignored.
	/// </summary>
	public void showStore(){
		resetGif ();
		string gamechannel=PlayerPrefs.GetString ("qudaoban");
		if ((gamechannel.CompareTo ("guo_nei_ban")==0)){

		} else {
			return;
		}
		EkSoundController.Sound.mainClick ();
		fade.SetActive (true);
		fade.GetComponent<CanvasGroup>().blocksRaycasts =true;
		Animation anim = Store.GetComponent<Animation>();
		AnimationClip animClip = Store.GetComponent<Animation>().GetClip("Poptop");
		anim.clip = animClip;
		anim.enabled =true; 
		anim.Play ();
		Store.SetActive (true);

	}
	/// <summary>
	/// The panel stays active while "Poptopout" plays. The coroutine hides it only after the clip
	/// ends; hiding it at once would cut the animation.
	/// </summary>
	public void hiddenStore(){
		EkSoundController.Sound.Click ();
		Animation anim = Store.GetComponent<Animation>();
		AnimationClip animClip = Store.GetComponent<Animation>().GetClip("Poptopout");
		anim.clip = animClip;
		anim.enabled =true; 
		anim.Play ();
		StartCoroutine(waitForStoreFinish(anim));
	}
	IEnumerator waitForStoreFinish(Animation anim )
	{
		while (anim.isPlaying) {
			yield return null;
		}
		fade.SetActive (false);
		fade.GetComponent<CanvasGroup>().blocksRaycasts =false;
		Store.SetActive (false);

	}
	//重置商品信息，点击绑定
	public void resetStoreItem(){
		// Scans the panel's direct children whose names contain "diamond_". Each of them must
		// carry a Button. The first child of "diamond_1" becomes gifObject, and each lambda
		// captures its own childObject, so every button reports itself.
		if (Store != null) {
			foreach(Transform child in Store.transform) 
			{
				GameObject childObject = child.gameObject;
				if (childObject.name.Contains("diamond_")) {
					Button BtnView = childObject.GetComponent<Button> ();
					if (childObject.name.CompareTo ("diamond_1")==0) {
						gifObject = childObject.transform.GetChild (0).transform.gameObject;
					}


					BtnView.onClick.AddListener(() => {storeItemButtonClick(childObject);});
				}
			}

		}
		resetGif ();
	}

	//reset gif
	public void resetGif(){
		// "appgif" must hold an integer. Its value chooses the sprite through getGifImage.
		if (gifObject != null) {
			string value = PlayerPrefs.GetString ("appgif");
			int levelCount=int.Parse(value);
			string path = getGifImage (levelCount);
			Image imgs = gifObject.GetComponent<Image>();      
			Sprite demoSprite2 = Resources.Load(path, typeof(Sprite)) as Sprite;
			imgs.sprite = demoSprite2;  


		}
	}
	/// <summary>
	/// Maps 0 to 9 to store_buy_0 through store_buy_9; anything else, such as 12 or -1, falls back
	/// to store_buy_0.
	/// </summary>
	public string getGifImage(int index){
		string path = "storeimage/store_buy_0@2x";
		switch (index) {
		case 0:
			path = "storeimage/store_buy_0@2x";
			break;
		case 1:
			path = "storeimage/store_buy_1@2x";
			break;
		case 2:
			path = "storeimage/store_buy_2@2x";

			break;
		case 3:
			path = "storeimage/store_buy_3@2x";

			break;
		case 4:
			path = "storeimage/store_buy_4@2x";

			break;
		case 5:
			path = "storeimage/store_buy_5@2x";

			break;
		case 6:
			path = "storeimage/store_buy_6@2x";

			break;
		case 7:
			path = "storeimage/store_buy_7@2x";

			break;
		case 8:
			path = "storeimage/store_buy_8@2x";

			break;
		case 9:
			path = "storeimage/store_buy_9@2x";

			break;
		default:
			path = "storeimage/store_buy_0@2x";

			break;
		}
		return path;
	}

	/// <summary>
	/// The number after the first '_' is the product slot, for example "diamond_4" gives 4. For
	/// "guo_nei_ban", slot 2 does nothing here and every other slot opens the confirm box; other
	/// channels buy through Unity IAP right away.
	/// </summary>
	public void storeItemButtonClick(GameObject sender)
	{
        EkSoundController.Sound.mainClick();
        currentStoreItem = sender;
		string gamechannel=PlayerPrefs.GetString ("qudaoban");
		if ((gamechannel.CompareTo ("guo_nei_ban")==0)){
			string[] split = sender.name.Split(new Char [] {'_'});
			string tmivalue=split[1];

			int timi=int.Parse(tmivalue);
			if (timi==2) {
				
			} else {
				showPaybox (sender);
			}


		} else {
			processPurchaseItem (sender);
		}


		Debug.Log ("storeItemButtonClick");



	}
	/// <summary>
	/// Resets alipayType to 1 so receiverPurchase credits diamonds. Slot 1 is offered only while
	/// "appgif" is above 0, slot 2 plays a rewarded ad, and slots 3 to 9 pass a label and a price
	/// string to alipayProduct.
	/// </summary>
	public void processPurchaseItemForGuonei(GameObject sender){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			popNetworkAnimation ();
			return;
		}
		alipayType = 1;
		string[] split = sender.name.Split(new Char [] {'_'});
		string tmivalue=split[1];
        switch (int.Parse(tmivalue)) {//英文第几号内购
		case 1:
			string value = PlayerPrefs.GetString ("appgif");
			int levelCount=int.Parse(value);
			if (levelCount > 0) {
				EkStoreAlipay.alipayProduct("999宝石大礼包","6");

			}
			break;
		case 2:
			playAdvertisement ();
			break;
		case 3:
			EkStoreAlipay.alipayProduct("600个宝石","6");

			break;
		case 4:
			EkStoreAlipay.alipayProduct("1200个宝石","12");

			break;
		case 5:
			EkStoreAlipay.alipayProduct("1800个宝石","18");

			break;
		case 6:
			EkStoreAlipay.alipayProduct("2500个宝石","25");

			break;
		case 7:
			EkStoreAlipay.alipayProduct("3000个宝石","30");

			break;
		case 8:
			EkStoreAlipay.alipayProduct("4000个宝石","40");

			break;
		case 9:
			EkStoreAlipay.alipayProduct("4500个宝石","45");

			break;
		default:
			break;
		}
	}
	/// <summary>
	/// The paybox prefab must have children named "accept" and "close". Accept goes on to the
	/// purchase, while close passes a null item and only dismisses the box.
	/// </summary>
	public void showPaybox(GameObject sender){
		//(0)新建GameObject addChip对象
		GameObject tmp=Instantiate(paybox);
		RectTransform rect= tmp.GetComponent<RectTransform>();
		//(1)指派父物体，如果不指定父物体,是放在canvas下面，如果指定parentCanvas,放在相应的目录，后面加上世界坐标参数false
		tmp.transform.SetParent (parentCanvas.transform,false); 
		GameObject btnAcceptContainer = tmp.transform.FindChild("accept").gameObject;
		Button btnAccept = btnAcceptContainer.GetComponent<Button>();
		btnAccept.onClick.AddListener(() => {acceptButtonClick(tmp);});
		GameObject btnCloseContainer = tmp.transform.FindChild("close").gameObject;
		Button btnClose = btnCloseContainer.GetComponent<Button>();
		btnClose.onClick.AddListener(() => {closeAlipayClick(tmp,null);});
		Animation anim = tmp.GetComponent<Animation>();
		AnimationClip animClip = tmp.GetComponent<Animation>().GetClip("Poptop");
		anim.clip = animClip;
		anim.enabled =true; 
		anim.Play ();
		tmp.SetActive (true);
	}

	/// <summary>
	/// currentStoreItem is read when accept is tapped, not when the box opened, so a newer store
	/// click in between changes the item bought.
	/// </summary>
	public void acceptButtonClick(GameObject paybox){

		closeAlipayClick(paybox,currentStoreItem);


	}
	//paybox,currentStoreItem
	public void closeAlipayClick(GameObject sender, GameObject storeItem){
		// Plays the close clip and lets the coroutine finish the work once it ends.
		EkSoundController.Sound.Click ();
		Animation anim = sender.GetComponent<Animation>();
		AnimationClip animClip = sender.GetComponent<Animation>().GetClip("Poptopout");
		anim.clip = animClip;
		anim.enabled =true; 
		anim.Play ();
		StartCoroutine(waitForAlipayFinishPurchase(anim,sender,storeItem));
	}

	/// <summary>
	/// Waits for the clip to end, then deactivates the box; only a non-null storeItem goes on to
	/// processPurchaseItemForGuonei.
	/// </summary>
	IEnumerator waitForAlipayFinishPurchase(Animation anim,GameObject sender, GameObject storeItem )
	{
		while (anim.isPlaying) {
			yield return null;
		}
		sender.SetActive (false);
		if (storeItem != null) {
			processPurchaseItemForGuonei(storeItem);  
		}

	}
	/// <summary>
	/// Same as closeAlipayClick, but its coroutine also hides the fade layer and turns its raycast
	/// blocking off.
	/// </summary>
	public void closeClick(GameObject sender, GameObject storeItem){
		EkSoundController.Sound.Click ();
		Animation anim = sender.GetComponent<Animation>();
		AnimationClip animClip = sender.GetComponent<Animation>().GetClip("Poptopout");
		anim.clip = animClip;
		anim.enabled =true; 
		anim.Play ();
		StartCoroutine(waitForStoreFinishPurchase(anim,sender,storeItem));
	}

	IEnumerator waitForStoreFinishPurchase(Animation anim,GameObject sender, GameObject storeItem )
	{
		while (anim.isPlaying) {
			yield return null;
		}
		fade.SetActive (false);
		fade.GetComponent<CanvasGroup>().blocksRaycasts =false;
		sender.SetActive (false);
		if (storeItem != null) {
			processPurchaseItemForGuonei(storeItem);  
		}

	}
	/// <summary>
	/// alipayType 2 makes a success set EkPrefix.finishPayForLesson. The label joins
	/// EkPrefix.currentLearnCategory with the stored "lessonbookname".
	/// </summary>
	public void alipayForAllLesson(){
		EkSoundController.Sound.Click ();
		alipayType = 2;
		string value = PlayerPrefs.GetString ("lessonbookname");
		string body = "解锁" + EkPrefix.currentLearnCategory+" "+value; 
		EkStoreAlipay.alipayProduct(body,"0.99");
	}
	/// <summary>
	/// An empty purchase id means nothing is bought.
	/// </summary>
	public void processForAllLesson(string sqlitename){
		string purchaseId = getSqliteOfPurchaseId (sqlitename);
		if (purchaseId.Length > 0) {
			BuyProductID (purchaseId);
		}
	}
	/// <summary>
	/// alipayType 3 makes a success store "removead" as "yes".
	/// </summary>
	public void buyRemoveAD(){
		EkSoundController.Sound.Click ();
		alipayType = 3;
		string body = "去除广告，获取更好服务！"; 
		EkStoreAlipay.alipayProduct(body,"1.99");
	}
	/// <summary>
	/// initStoreData only starts the asynchronous setup, so the Apple restore needs
	/// m_StoreExtensionProvider from an earlier OnInitialized. The call happens only on iPhone and
	/// macOS players, and restoreAllBook is emptied first so it collects only this restore.
	/// </summary>
	public void restoreAllPurchase()
	{
        EkSoundController.Sound.Click();
        initStoreData();
		isRestore = true;
		EkPrefix.isRestoreBtn = false;
		EkPrefix.restoreAllBook = string.Empty;
		// Fetch the Apple store-specific subsystem.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer) {
			Debug.Log("RestorePurchases started ...");
			
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions(OnTransactionsRestored);


		}
	}
	/// <summary>
	/// Only "purchasesuccess" and "purchasefailed" are acted on; any other string does nothing. For
	/// example, alipayType 1 with "diamond_5" adds 1870 diamonds. Slot 1 adds 999 and lowers
	/// "appgif" by one, and slots 7 to 9 also turn ads off.
	/// </summary>
	public void receiverPurchase(string astr){
		// Stays 0 when no store item was clicked, which matches no case, so a type 1 success then
		// credits nothing.
		int timi = 0;
		if (currentStoreItem != null) {
			string[] split = currentStoreItem.name.Split(new Char [] {'_'});
			string tmivalue=split[1];
			timi=int.Parse(tmivalue);
		}
		Debug.Log("purchase:"+astr);
		if (astr.CompareTo ("purchasesuccess") == 0) {
			EkSoundController.Sound.Coin();
			if (alipayType == 3) {
				PlayerPrefs.SetString("removead","yes");
			}
			if (alipayType == 2) {
				//解锁整本书
				EkPrefix.finishPayForLesson = true;

			}
			if (alipayType == 1) {
				switch (timi) {
				case 1:
					saveGold(true, 999);
					string value = PlayerPrefs.GetString ("appgif");
					int levelCount=int.Parse(value);
					levelCount=levelCount-1;
					PlayerPrefs.SetString("appgif",levelCount.ToString());
					resetGif ();

					break;
				case 2:

					break;
				case 3:
					saveGold(true, 602);
					break;
				case 4:
					saveGold(true, 1220);
					break;
				case 5:
					saveGold(true, 1870);
					break;
				case 6:
					saveGold(true, 2680);
					break;
				case 7:
					saveGold(true, 3300);
					PlayerPrefs.SetString("removead","yes");
					break;
				case 8:
					saveGold(true, 4500);
					PlayerPrefs.SetString("removead","yes");
					break;
				case 9:
					saveGold(true, 5480);
					PlayerPrefs.SetString("removead","yes");
					break;
				default:
					break;

				}
			}
			string purchasesuccess=EkPrefix.currentLanguageValues ["Pay_1"];
			storeController.popWarningAnimation (purchasesuccess);

		}
		if (astr.CompareTo ("purchasefailed") == 0 ) {
			string purchasefailed=EkPrefix.currentLanguageValues ["Pay_2"];
             storeController.popWarningAnimation(purchasefailed); 

		}
	}

	/// <summary>
	/// The store item's slot maps to a fixed product id. The setup started here is asynchronous, so
	/// a first tap before OnInitialized only logs "Not initialized".
	/// </summary>
	public void processPurchaseItem(GameObject sender) {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			popNetworkAnimation ();
			return;
		}
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

		string[] split = sender.name.Split(new Char [] {'_'});
		string tmivalue=split[1];
        switch (int.Parse(tmivalue)) {//英文第几号内购
		case 1:
			string value = PlayerPrefs.GetString ("appgif");
			int levelCount=int.Parse(value);
			if (levelCount > 0) {
            BuyProductID(EK_PURCHASE_TYPE_099GIFT);
			}
			break;
		case 2:
			playAdvertisement ();
			break;
		case 3:
			BuyProductID (EK_PURCHASE_TYPE_099);
			break;
		case 4:
			BuyProductID (EK_PURCHASE_TYPE_499);
			break;
		case 5:
			BuyProductID (EK_PURCHASE_TYPE_999);
			break;
		case 6:
			BuyProductID(EK_PURCHASE_TYPE_1999);

			break;
		case 7:
			BuyProductID(EK_PURCHASE_TYPE_2999);

			break;
		case 8:
			BuyProductID(EK_PURCHASE_TYPE_4999);

			break;
		case 9:
			BuyProductID(EK_PURCHASE_TYPE_9999);

			break;
		default:
			break;
		}
	
	}

	/// <summary>
	/// Does nothing once "removead" is "yes"; otherwise shows the rewarded ad.
	/// </summary>
	public void playAdvertisement(){
		EkSoundController.Sound.Click ();


		string removead = PlayerPrefs.GetString ("removead");
		if ((removead.CompareTo ("yes") == 0)) {
			return;
		}

		ShowUnityRewardedAd ();
	}
	/// <summary>
	/// Shows the offline pop-up when there is no network; otherwise it plays an ad.
	/// </summary>
	public void leaderboardButton(){
		Debug.Log ("====leaderboardButton");
		EkSoundController.Sound.mainClick();
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			popNetworkAnimation ();

		} else {
			playAdvertisement();
		}
	}

	/// <summary>
	/// Appends "store ok=" to the stored "backgroundadsuccess" on pause and "store no=" on resume,
	/// so the string records each pause and resume in order.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		string backgroundadsuccess=PlayerPrefs.GetString("backgroundadsuccess");
		if (pauseStatus) {
			backgroundadsuccess=backgroundadsuccess+"store ok=";
		} else {
			backgroundadsuccess=backgroundadsuccess+"store no=";
		}
		PlayerPrefs.SetString ("backgroundadsuccess",backgroundadsuccess);
		if (pauseStatus) {
			Debug.Log("EkStoreController OnApplicationPause pause");
		} else {
			Debug.Log("EkStoreController OnApplicationPause ok");
		}
	}

	/// <summary>
	/// Refreshes the balance and starts the purchase setup after Awake has wired the buttons.
	/// </summary>
	void Start()
	{
		Debug.Log("EkStoreController Start:"+Store.name + "gold:"+goldText.transform.parent.gameObject.name );
		refreshGold ();
		initStoreData ();
	}
	/// <summary>
	/// Offline, it shows the pop-up and skips setup. Unity IAP is set up only for channels other
	/// than "guo_nei_ban", which pay through EkStoreAlipay instead.
	/// </summary>
	public void initStoreData(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			popNetworkAnimation ();
			return;
		}


		string gamechannel=PlayerPrefs.GetString ("qudaoban");
		if ((gamechannel.CompareTo ("guo_nei_ban")==0)){
			
		} else {
			if (m_StoreController == null)
			{
				// Begin to configure our connection to Purchasing
				InitializePurchasing();
			}
			
		}
	}
	// Update is called once per frame
	void Update () {
		// Flags are set outside this frame and handled here on the main thread, then cleared so
		// each is handled once.
		if (isPurchase) {
			refreshGold ();
			resetGif ();
			isPurchase = false;
		}

		// A positive EkPrefix.rewardSum is used as the popDiamondAnimation amount. It is reset to
		// 0 so the next ad starts from zero.
		if (EkPrefix.adover) {
			//回调获得金币的处理
			EkPrefix.adover = false;
			if (EkPrefix.rewardSum > 0) {
				popDiamondAnimation (true, EkPrefix.rewardSum);
			}
			refreshGold ();
			EkPrefix.rewardSum = 0;
		}

		if (EkPrefix.isFreshBalloonGold) {
			refreshGold ();
			EkPrefix.isFreshBalloonGold = false;
		}

	}

	#region IStoreListener
	/// <summary>
	/// Static, so all instances share one connection. They are filled only in OnInitialized and
	/// stay null after a failed setup.
	/// </summary>
	static IStoreController m_StoreController;          // The Unity Purchasing system.
	static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	IAppleExtensions m_AppleExtensions;

	/// <summary>
	/// Returns early once connected. A failed setup leaves the fields null, so a later call tries
	/// again.
	/// </summary>
	void InitializePurchasing()
	{
		// If we have already connected to Purchasing ...
		if (m_StoreController != null && m_StoreExtensionProvider != null)
		{
			return;
		}
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// Diamond packs are used up; ad removal and the books are kept, so a restore brings them back.
		builder.AddProduct(EK_PURCHASE_TYPE_099GIFT, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_099, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_499, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_999, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_1999, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_2999, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_4999, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_9999, ProductType.Consumable);
		builder.AddProduct(EK_PURCHASE_TYPE_ad, ProductType.NonConsumable);
		// The 256 books: every EK_PURCHASE_TYPE_XIAOXUE_* id.
		foreach (System.Reflection.FieldInfo field in typeof(EkStoreController).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
		{
			if (field.Name.StartsWith("EK_PURCHASE_TYPE_XIAOXUE_"))
			{
				builder.AddProduct((string)field.GetValue(null), ProductType.NonConsumable);
			}
		}
		// Asynchronous: the result arrives through OnInitialized or OnInitializeFailed on this
		// object.
		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// Buys only when setup has finished and the id is known and on sale. The result arrives later
	/// through the IStoreListener callbacks, not as a return value.
	/// </summary>
	void BuyProductID(string productId)
	{
		// Callers may come before OnInitialized (processPurchaseItem starts the init just before).
		if (m_StoreController != null && m_StoreExtensionProvider != null)
		{
			Product product = m_StoreController.products.WithID(productId);
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	/// <summary>
	/// From here on, BuyProductID and restoreAllPurchase can reach the store.
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
	}

	/// <summary>
	/// Only logs the failure; purchases keep logging "Not initialized" until a later setup
	/// succeeds.
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	// Comes after the restored purchases went through ProcessPurchase; HomeInit's Update then shows restoreAllBook.
	void OnTransactionsRestored(bool result)
	{
		// Runs whatever the result is: it ends the restore state and sets EkPrefix.isRestoreBtn.
		Debug.Log("RestorePurchases continuing: " + result);
		isRestore = false;
		EkPrefix.isRestoreBtn = true;
	}
	#endregion


}
