// Stand-in for the Unity engine: the UI components the game scripts use (UnityEngine.UI Image,
// Text, Button, InputField, Shadow, Outline; UnityEngine.CanvasGroup). Nothing is drawn; they
// hold what the scripts set.
using System;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;

		float fill = 1f;
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}

		// Sizes the RectTransform to the sprite's pixel size.
		public void SetNativeSize()
		{
			if (sprite != null) {
				gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
			}
		}
	}

	public class Text : Behaviour
	{
		// Unity's default font size; there is no font here, so the preferred sizes are estimates.
		const int fontSize = 14;

		string value = "";
		public string text
		{
			get { return value; }
			set { this.value = value ?? ""; }
		}

		public Color color = new Color(0.196f, 0.196f, 0.196f);
		public bool supportRichText = true;
		public float lineSpacing = 1f;

		// Lines times line height; zero for empty text.
		public float preferredHeight
		{
			get { return text.Length == 0 ? 0f : (text.Count(c => c == '\n') + 1) * fontSize * lineSpacing; }
		}

		// The longest line, half a font size for ASCII characters and a full one for the rest.
		public float preferredWidth
		{
			get { return text.Split('\n').Max(line => line.Sum(c => c < 128 ? fontSize / 2f : fontSize)); }
		}
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();

		// Unity's target graphic: the Image on the same object.
		public Image image { get { return gameObject.GetComponent<Image>(); } }
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Shadow : Behaviour
	{
	}

	public class Outline : Shadow
	{
	}
}

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true;
	}
}
