/*
 * Runs a clickable balloon that drifts inside its parent rectangle and bounces off its edges.
 * Awake picks random starting directions and hooks up the click handler. Start derives the
 * movement limits from the parent and balloon sizes and places the balloon at a random spot,
 * unless EkPrefix.isBalloon is set, in which case it moves only vertically. Update moves it 5
 * units per frame on each axis. A click either adds 20 gold to the "purchasegold" string in
 * PlayerPrefs, with a popup image, or shows an interstitial ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class EkBalloon : MonoBehaviour
{
	public GameObject popDiamond;
	private float VERTICAL_SPEED=5f;//每一帧移動的像素距離
	private float VERTICAL_DELTA;//最高與最低的位移量
	private float HORIZONTAL_DELTA;
	private float deltaPosY;//目前y座標與初始位置的位移量
	private float deltaPosX;
	private bool goingUp=false;//目前移動方向 true往上 false往下
	private bool movingRight = true; ////目前移動方向 true向右 false向左
	private bool isClickAD = false;

	void Awake(){

		int upOrdown = UnityEngine.Random.Range(0,2); // 這裡一定注意UnityEngine.Random千萬別少寫UnityEngine（其他地方也一樣）
		int rightOrleft = UnityEngine.Random.Range(0,2);
		
		if(upOrdown==0){
			goingUp=false;
		}else{
			goingUp=true;
		}
		
		if(rightOrleft==0){
			movingRight=false;
		}else{
			movingRight=true;
		}

		Button bt = this.gameObject.GetComponent<Button>();
		bt.onClick.AddListener(delegate() {
			this.balloonButtonClick(this.gameObject);
		});
	}
	
	/// <summary>
	/// Range(0,30) gives 0 to 29, and six of those (0, 5, 10, 15, 20 and 25) pay gold, a
	/// one-in-five chance. Otherwise an ad is shown and isClickAD lets OnDisable reload ads.
	/// </summary>
	public void balloonButtonClick(GameObject sender){
		int rand = UnityEngine.Random.Range(0,30); // 這裡一定注意UnityEngine.Random千萬別少寫UnityEngine（其他地方也一樣）
		if (rand % 5 == 0) {
			EkSoundController.Sound.Coin();
			saveGold(true,20);
		}else{
			EkSoundController.Sound.Click();
			EkGoogleAD.googleAD.showOneInterstitial();
			isClickAD = true;
		}
	}
	
	void Start(){
		Debug.Log ("screen:"+Screen.height+"ddd"+Screen.width);
		RectTransform rt = this.gameObject.GetComponent<RectTransform>();
		RectTransform parentTransform =  this.gameObject.transform.parent.GetComponent<RectTransform>();
		Debug.Log("parentTransform:"+parentTransform.sizeDelta.y+"ddd"+parentTransform.sizeDelta.x);
		// Half the parent minus half the balloon: a parent 600 high and a balloon 100 high give a
		// limit of 250.
		VERTICAL_DELTA = parentTransform.sizeDelta.y/2 - rt.sizeDelta.y/2;
		HORIZONTAL_DELTA = parentTransform.sizeDelta.x/2 - rt.sizeDelta.x/2;
		
		// Int Range excludes the upper value.
		float startX = UnityEngine.Random.Range((int)-HORIZONTAL_DELTA,(int)HORIZONTAL_DELTA);
		float startY = UnityEngine.Random.Range((int)-VERTICAL_DELTA,(int)VERTICAL_DELTA);
		// Keeps the position set in the editor and shrinks both vertical limits by 80.
		if(EkPrefix.isBalloon){
			VERTICAL_DELTA-=80;
		}else{
			rt.localPosition=new Vector3(startX,startY,0);
		}

		// The offsets start from the actual position, so the limit checks work in parent-local
		// coordinates.
		deltaPosY=rt.localPosition.y;
		deltaPosX=rt.localPosition.x;

	}

	void OnDisable(){
		Debug.Log("balloon OnDisable");
		if (isClickAD) {
			EkGoogleAD.googleAD.loadAllInterstitial();
		}
	}

	void Update(){
		// A direction flips only after passing a limit, so the balloon can overshoot by up to one
		// 5-unit step.
		if(deltaPosY>VERTICAL_DELTA){
			goingUp=false;
		}
		if(deltaPosY<-VERTICAL_DELTA){
			goingUp=true;
		}
		if(deltaPosX>HORIZONTAL_DELTA){
			movingRight=false;
		}
		if(deltaPosX<-HORIZONTAL_DELTA){
			movingRight=true;
		}
		
		float Ychange=(goingUp)?VERTICAL_SPEED:-VERTICAL_SPEED;
		// Both axes use VERTICAL_SPEED.
		float Xchange=(movingRight)?VERTICAL_SPEED:-VERTICAL_SPEED;
		if(EkPrefix.isBalloon){
			transform.localPosition=new Vector3(transform.localPosition.x,transform.localPosition.y+Ychange,0);
		}else{
			transform.localPosition=new Vector3(transform.localPosition.x+Xchange,transform.localPosition.y+Ychange,0);
		}
		deltaPosY += Ychange;
		// deltaPosX keeps advancing in vertical-only mode, so the horizontal direction keeps
		// flipping with no visible effect.
		deltaPosX += Xchange;
	}

	/// <summary>
	/// Shows the popup first, parses the stored gold string, adds or subtracts, saves it back and
	/// sets EkPrefix.isFreshBalloonGold.
	/// </summary>
	public void saveGold(bool isPlus,int gold){
		popDiamondAnimation (isPlus, gold);
		string goldString = PlayerPrefs.GetString("purchasegold");
		int goldInt = int.Parse(goldString);
		if(isPlus){
			goldInt = goldInt+gold;
		}else{
			goldInt = goldInt-gold;
		}
		PlayerPrefs.SetString("purchasegold",goldInt.ToString());
		EkPrefix.isFreshBalloonGold = true;
	}

	/// <summary>
	/// Picks a sprite by amount and, for some amounts, by sign; an unlisted amount keeps pop_p1.
	/// The popup is parented to the balloon's parent, so it does not move with the balloon, and it
	/// is destroyed after 2.5 seconds.
	/// </summary>
	public void popDiamondAnimation (bool plus, int coin) {
		GameObject diamondPanel = Instantiate(popDiamond);
		Image diamondImage = diamondPanel.GetComponent<Image>();
		
		string diamondPath ="diamonds/pop_p1@2x";
		switch (coin) {
		case 1:
			diamondPath ="diamonds/pop_p1@2x";
			break;
		case 2:
			diamondPath ="diamonds/pop_p2@2x";
			break;
		case 3:
			if(plus){
				diamondPath ="diamonds/pop_p3@2x";
			}else{
				diamondPath ="diamonds/pop_m3@2x";
			}
			break;
		case 4:
			diamondPath ="diamonds/pop_p4@2x";
			break;
		case 5:
			diamondPath ="diamonds/pop_p5@2x";
			break;
		case 6:
			if(plus){
				diamondPath ="diamonds/pop_p6@2x";
			}else{
				diamondPath ="diamonds/pop_m6@2x";
			}
			break;
		case 8:
			if(plus){
				diamondPath ="diamonds/pop_p8@2x";
			}else{
				diamondPath ="diamonds/pop_m8@2x";
			}
			break;
		case 9:
			diamondPath ="diamonds/pop_p9@2x";
			break;
		case 10:
			if(plus){
				diamondPath ="diamonds/pop_p10@2x";
			}else{
				diamondPath ="diamonds/pop_m10@2x";
			}
			break;
		case 15:
			if(plus){
				diamondPath ="diamonds/pop_p15@2x";
			}else{
				diamondPath ="diamonds/pop_m15@2x";
			}
			break;
		case 20:
			if(plus){
				diamondPath ="diamonds/pop_p20@2x";
			}else{
				diamondPath ="diamonds/pop_m20@2x";
			}
			break;
		case 30:
			diamondPath ="diamonds/pop_p30@2x";
			break;
		case 33:
			if(plus){
				diamondPath ="diamonds/pop_p33@2x";
			}else{
				diamondPath ="diamonds/pop_m33@2x";
			}
			break;
		case 35:
			diamondPath ="diamonds/pop_m35@2x";
			break;
		case 50:
			diamondPath ="diamonds/pop_m50@2x";
			break;
		case 300:
			diamondPath = "diamonds/pop_m300@2x";
			break;
		default:
			break;
		}
		Sprite diamondImg = Resources.Load(diamondPath, typeof(Sprite)) as Sprite;
		diamondImage.sprite = diamondImg;
		
		diamondPanel.transform.SetParent (this.gameObject.transform.parent, false);
		Animation diamondAnimation = diamondPanel.GetComponent<Animation>();
		diamondAnimation.enabled = true;
		diamondAnimation.Play();
		
		Destroy(diamondPanel, 2.5f);
		
	}

}
