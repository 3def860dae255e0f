/*
 * Static helpers that build uGUI objects at runtime. Each builder loads a sprite from a Resources
 * path and creates an active GameObject named after tag. It adds an Image sized to the sprite,
 * plus a Button for createButton. Parent attaches the result under another object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WELREVIO
{
	public class UI
	{	
		public static GameObject createButton(string tag,string bgStr)
		{
			// Resources.Load returns null when nothing exists at bgStr, and the Image then has no
			// sprite.
			Sprite bgSprite = Resources.Load (bgStr, typeof(Sprite)) as Sprite;//Load sprite
			
			GameObject go = new GameObject(tag);
			
			UnityEngine.UI.Image image = go.AddComponent<UnityEngine.UI.Image>();
			image.sprite = bgSprite;
			image.SetNativeSize();
			
			UnityEngine.UI.Button btn = go.AddComponent<UnityEngine.UI.Button>();
			btn.image.sprite = bgSprite;
			btn.image.SetNativeSize();
			
			go.SetActive(true);
			
			
			return go;
		}

		
		public static GameObject createTitle(string tag,string bgStr)
		{
			Sprite bgSprite = Resources.Load (bgStr, typeof(Sprite)) as Sprite;//Load sprite
			
			GameObject go = new GameObject(tag);
			
			UnityEngine.UI.Image image = go.AddComponent<UnityEngine.UI.Image>();
			image.sprite = bgSprite;
			image.SetNativeSize();


			
			go.SetActive(true);
			
			
			return go;
		}

		public static void Parent(GameObject parentOb,GameObject childOb)
		{
			// SetParent with one argument keeps the child's world position rather than its local
			// offset.
			childOb.transform.SetParent (parentOb.transform);
		}


	}
	
	
}
