 /*
  * Ends the game when an object tagged "removeitem" collides here, reporting its name to the
  * shared controller before loading the game-over scene.
  */
 using UnityEngine;
using UnityEngine.SceneManagement;

public class floor : MonoBehaviour {

	void onTriggerEnter2D (Collider2D other) {
		if (other.gameObject.CompareTag("removeitem")){
			Debug.Log("ok");
		}
		Debug.Log("ok");
    }
    public void gameoverGameTime(){
    	float gtime0 = Time.realtimeSinceStartup;
    	// Turns the stored start timestamp into elapsed seconds; for example, a start of 12.5 and
    	// a current time of 40.0 gives 27.5.
    	EkPrefix.currentleveltime = gtime0-EkPrefix.currentleveltime;
    	 Debug.Log("gameoverGameTime:"+ EkPrefix.currentleveltime);
    }
	 void OnCollisionEnter2D (Collision2D coll) {
    if (coll.gameObject.CompareTag("removeitem")) {

           mainInit.mainController.processPlayerWord(false,coll.gameObject.name);
        mainInit.mainController.wordGameOver(false);
          SceneManager.LoadScene("GameOverScene");
    }
    }
}
