/*
 * Deactivates the assigned menu object when PopOutEvent is called, logging the given string and
 * time.
 */
using UnityEngine;

public class LearnMenu : MonoBehaviour
{
    public GameObject learnMenu;
    public AnimationClip popupClip;

    public void PopOutEvent(string s) {
        learnMenu.SetActive(false);
        Debug.Log("PopOutEvent: " + s + " called at: " + Time.time);
    }
}
