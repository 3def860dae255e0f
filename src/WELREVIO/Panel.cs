/*
 * Builds Unity UI popup panels at runtime from sprites loaded out of Resources. Each create method
 * makes a background Image named after the tag argument and places it under the object found by
 * parentTag. It then queues a Popup animation clip on that panel and adds a close button anchored
 * to the panel's top-right corner. The two createPanel overloads also add a title image anchored
 * to the top centre. createButton and createTitle build the unparented children and Parent
 * attaches them, so every method loads, then parents, then positions. The public fields are
 * overwritten on each call, so one instance keeps references only to the latest panel's parts.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace WELREVIO
{
    public class Panel
    {
        #region Fields
        public GameObject closeButton;
        public GameObject panelObject;
        public GameObject titleObject;
        public GameObject contentObject;
        public GameObject extraObject;


        #endregion
        #region Public Function

        public GameObject createPanel(string tag, string bgStr, string closeImageStr, string titleStr, AnimationClip panelClip, string parentTag)
        {
            // FindGameObjectWithTag returns null when no active object has this tag, and Parent
            // would then throw on parentOb.transform.
            GameObject parent = GameObject.FindGameObjectWithTag(parentTag);
            // The tag argument becomes the object's name, not its Unity tag.
            panelObject = new GameObject(tag);
            // Adding an Image also gives the object a RectTransform, which the later
            // GetComponent<RectTransform> calls depend on.
            Image panelImage = panelObject.AddComponent<Image>();
            Sprite panelSprite = Resources.Load(bgStr, typeof(Sprite)) as Sprite;
            panelImage.sprite = panelSprite;
            // The panel takes the sprite's own pixel size, so its dimensions come from the asset.
            panelImage.SetNativeSize();
            // SetParent keeps the world position and scale by default, so the local values set
            // just below are what place the panel at the parent's centre at scale one.
            this.Parent(parent, panelObject);
            panelObject.transform.localPosition = new Vector3(0, 0, 0);
            panelObject.transform.localScale = new Vector3(1, 1, 1);
            panelObject.SetActive(true);

            Animation anim = panelObject.AddComponent<Animation>();
            anim.AddClip(panelClip, "Popup");
            // On a newly added Animation nothing else is playing, so the queued clip starts
            // straight away.
            anim.PlayQueued("Popup");
            anim.enabled = true;

            //buttons
            closeButton = createButton("close", closeImageStr);
            this.Parent(panelObject, closeButton);
            closeButton.transform.localScale = panelObject.transform.localScale;
            RectTransform closeButtonRT = closeButton.GetComponent<RectTransform>();
            // The offset is written before the anchors move, and the anchored position keeps these
            // numbers, so the button ends up 53 units left of and 38 below the panel's top-right
            // corner.
            closeButton.transform.localPosition = new Vector3(-53, -38, 0);
            closeButtonRT.anchorMin = new Vector2(1, 1);
            closeButtonRT.anchorMax = new Vector2(1, 1);

            //title
            titleObject = createTitle("title", titleStr);
            this.Parent(panelObject, titleObject);
            titleObject.transform.localScale = panelObject.transform.localScale;
            RectTransform titleRT = titleObject.GetComponent<RectTransform>();
            titleObject.transform.localPosition = new Vector3(0, -78, 0);
            titleRT.anchorMin = new Vector2(0.5f, 1);
            titleRT.anchorMax = new Vector2(0.5f, 1);

            return panelObject;
        }
        /// <summary>
        /// This overload resizes the panel's rect instead of scaling its transform, so the button
        /// and title keep scale one and fixed pixel offsets whatever the scale.
        /// </summary>
        public GameObject createPanel(string tag, string bgStr, string closeImageStr, string titleStr, AnimationClip panelClip, string parentTag, float scale)
        {
            GameObject parent = GameObject.FindGameObjectWithTag(parentTag);
            panelObject = new GameObject(tag);
            Image panelImage = panelObject.AddComponent<Image>();
            Sprite panelSprite = Resources.Load(bgStr, typeof(Sprite)) as Sprite;
            panelImage.sprite = panelSprite;
            panelImage.SetNativeSize();
            this.Parent(parent, panelObject);
            RectTransform panelRT = panelObject.GetComponent<RectTransform>();
            // Scale times the native sprite size, read after SetNativeSize; at 1.5 a 400×300
            // sprite becomes a 600×450 panel.
            Vector2 scaledSize = new Vector2(panelRT.rect.width * scale, panelRT.rect.height * scale);
            panelObject.transform.localPosition = new Vector3(0, 0, 0);
            panelObject.transform.localScale = new Vector3(1, 1, 1);
            // Both anchors sit at a single point, so sizeDelta equals the rect's width and height
            // and sets the scaled size directly.
            panelRT.sizeDelta = scaledSize;
            panelRT.anchorMin = new Vector2(0.5f, 0.5f);
            panelRT.anchorMax = new Vector2(0.5f, 0.5f);
            panelObject.SetActive(true);

            Animation anim = panelObject.AddComponent<Animation>();
            anim.AddClip(panelClip, "Popup");
            anim.PlayQueued("Popup");
            anim.enabled = true;

            //buttons
            closeButton = createButton("close", closeImageStr);
            this.Parent(panelObject, closeButton);
            closeButton.transform.localScale = new Vector3(1, 1, 1);
            RectTransform closeButtonRT = closeButton.GetComponent<RectTransform>();
            closeButton.transform.localPosition = new Vector3(-58, -60, 0);
            closeButtonRT.anchorMin = new Vector2(1, 1);
            closeButtonRT.anchorMax = new Vector2(1, 1);

            //title
            titleObject = createTitle("title", titleStr);
            this.Parent(panelObject, titleObject);
            titleObject.transform.localScale = new Vector3(1, 1, 1);
            RectTransform titleRT = titleObject.GetComponent<RectTransform>();
            titleObject.transform.localPosition = new Vector3(0, -78, 0);
            titleRT.anchorMin = new Vector2(0.5f, 1);
            titleRT.anchorMax = new Vector2(0.5f, 1);

            return panelObject;
        }
        /// <summary>
        /// Works like the scaled createPanel but adds no title, and the titleObject field still
        /// holds whatever an earlier call stored.
        /// </summary>
        public GameObject createLessonPanel(string tag, string bgStr, string closeImageStr, AnimationClip panelClip, string parentTag, float scale)
        {
            GameObject parent = GameObject.FindGameObjectWithTag(parentTag);
            panelObject = new GameObject(tag);
            Image panelImage = panelObject.AddComponent<Image>();
            Sprite panelSprite = Resources.Load(bgStr, typeof(Sprite)) as Sprite;
            panelImage.sprite = panelSprite;
            panelImage.SetNativeSize();
            this.Parent(parent, panelObject);
            RectTransform panelRT = panelObject.GetComponent<RectTransform>();
            Vector2 scaledSize = new Vector2(panelRT.rect.width * scale, panelRT.rect.height * scale);
            panelObject.transform.localPosition = new Vector3(0, 0, 0);
            panelObject.transform.localScale = new Vector3(1, 1, 1);
            panelRT.sizeDelta = scaledSize;
            panelRT.anchorMin = new Vector2(0.5f, 0.5f);
            panelRT.anchorMax = new Vector2(0.5f, 0.5f);
            panelObject.SetActive(true);

            Animation anim = panelObject.AddComponent<Animation>();
            anim.AddClip(panelClip, "Popup");
            anim.PlayQueued("Popup");
            anim.enabled = true;

            //buttons
            closeButton = createButton("close", closeImageStr);
            this.Parent(panelObject, closeButton);
            closeButton.transform.localScale = new Vector3(1, 1, 1);
            RectTransform closeButtonRT = closeButton.GetComponent<RectTransform>();
            closeButton.transform.localPosition = new Vector3(-58, -60, 0);
            closeButtonRT.anchorMin = new Vector2(1, 1);
            closeButtonRT.anchorMax = new Vector2(1, 1);

            return panelObject;
        }
        /// <summary>
        /// The button comes back unparented and with no onClick listeners, so the caller must
        /// attach it and wire its click behaviour.
        /// </summary>
        public GameObject createButton(string tag, string bgStr)
        {
            // A path that does not load as a Sprite yields null here.
            Sprite buttonSprite = Resources.Load(bgStr, typeof(Sprite)) as Sprite;
            GameObject button = new GameObject(tag);
            Image buttonImage = button.AddComponent<Image>();
            buttonImage.sprite = buttonSprite;
            buttonImage.SetNativeSize();
            Button buttonComp = button.AddComponent<Button>();
            buttonComp.image.sprite = buttonSprite;
            buttonComp.image.SetNativeSize();
            button.SetActive(true);
            return button;
        }
        /// <summary>
        /// Only an Image is added, so the title displays but has no Button to react to clicks.
        /// </summary>
        public GameObject createTitle(string tag, string bgStr)
        {
            Sprite titleSprite = Resources.Load(bgStr, typeof(Sprite)) as Sprite;
            GameObject titleObject = new GameObject(tag);
            Image titleImage = titleObject.AddComponent<Image>();
            titleImage.sprite = titleSprite;
            titleImage.SetNativeSize();
            titleObject.SetActive(true);
            return titleObject;
        }

        /// <summary>
        /// A null parentOb or childOb throws here, and because world position is kept, callers
        /// reset localPosition and localScale afterwards.
        /// </summary>
        public void Parent(GameObject parentOb, GameObject childOb)
        {
            childOb.transform.SetParent(parentOb.transform);
        }
        #endregion
    }
}
