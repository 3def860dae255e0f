using UnityEngine;
using System.Collections;

public class popAgain : MonoBehaviour {

	public bool isOK;
	public Vector3 originPos;
	float time;
	float popDuration = 1f;

	float time2 ;
	int count ;
	float pulseDuration = 1f;
	float time3 ;
	float currentScale;

	void Start (){
		originPos = transform.localPosition;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.zero;
	}

	void Update () {

		if(EkPrefix.isStartPop){
			isOK = true;
		}
		
		// isOK latches the trigger so the animation keeps running for this object even if the
		// shared flag is cleared elsewhere.
		if(EkPrefix.isStartPop || isOK){
			time += Time.deltaTime;
			float timeScale = time / popDuration;
			if(time>=popDuration){
				timeScale = 1f;
			}
			// Slides from y=50 to the stored y while growing; x is pinned to 0.
			transform.localPosition = new Vector3(0,50+(originPos.y-50)*(timeScale),originPos.z) ;
			if(timeScale <=1f){
				if(count == 0){
					transform.localScale = new Vector3(1f*timeScale,1f*timeScale,1f*timeScale);
					currentScale = transform.localScale.x;
				}
			}

			if(timeScale ==1){
				if(count ==0){
					count =1;
				}
			
				if(count ==1){
					time3 += Time.deltaTime;
				}else{
					time3 -= Time.deltaTime;
				}


				time2+= Time.deltaTime;
					float timeScale2 = Mathf.Abs(time2 / pulseDuration);

				// Pulse phase: scale shrinks by up to 0.3 over pulseDuration seconds from
				// currentScale, then grows back by 0.3; e.g. from 1 it goes to 0.7 and back to 1.
				if(time3 <=pulseDuration){//从1缩到0.7
					if(count ==2){// 0.7到1，那么就重置
						time2 = 0f;
						time3 = 0f;
						timeScale2 = 0f;

						currentScale = transform.localScale.x;

					}
					count =1;
					transform.localScale = new Vector3(currentScale-0.3f*timeScale2,currentScale-0.3f*timeScale2,currentScale-0.3f*timeScale2);
				}else{//从0.7 到 1

					if(count ==1){
						time2 = 0f;
						// Setting time3 to twice pulseDuration lets it count down one pulseDuration
						// before dropping back under the threshold, timing the grow half.
						time3 = pulseDuration*2;

						currentScale = transform.localScale.x;
						timeScale2 = 0f;
					}
					count =2;
					transform.localScale = new Vector3(currentScale +0.3f*timeScale2,currentScale +0.3f*timeScale2,currentScale+0.3f*timeScale2);
				}

			

			}
			// The whole pop lasts popDuration plus 5 seconds, about 6 seconds, then every counter and
			// the shared flag are cleared so the next trigger starts fresh.
			if(time >= (popDuration+5)){
				isOK = false;
				EkPrefix.isStartPop =false;
				time = 0 ;
				count = 0;
				time2 = 0f;
				time3 = 0f;
				gameObject.SetActive (false);
				transform.localPosition = Vector3.zero;
				transform.localScale = Vector3.zero;
			}
		}
	}

	public void closeClick(GameObject sender) // called when the pop-up is about to close
	{
		Animation anim = sender.GetComponent<Animation>();
		AnimationClip clip = sender.GetComponent<Animation>().GetClip("fadeout");

		anim.clip = clip;
		anim.enabled = true;
		anim.Play ();
		
		// start coroutine to wait until animation has finished playing
		StartCoroutine(waitForCloseFinish(anim, sender));
		
	}
	
	private IEnumerator waitForCloseFinish(Animation anim, GameObject closeObject)
	{
		// Waits one frame at a time until the clip stops before hiding the sender.
		while (anim.isPlaying)
		{
			yield return null;
		}
		
		closeObject.SetActive(false);
		
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.zero;
		
	}
}
