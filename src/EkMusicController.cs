using UnityEngine;

/// <summary>
/// Background music on this object's AudioSource, looping. The scenes' music buttons keep
/// "appmusic" ("1" on, "2" off) and call MusicON / MusicOFF.
/// </summary>
public class EkMusicController : MonoBehaviour {

	public static EkMusicController Music;

	public AudioClip menuClip;

	private AudioSource musicSource;

	void Awake () {
		Music = this;
		DontDestroyOnLoad (gameObject);
		musicSource = GetComponent<AudioSource> ();
		musicSource.loop = true;
		musicSource.clip = menuClip;
	}

	public void MusicON () {
		musicSource.Play ();
	}

	public void MusicOFF () {
		musicSource.Stop ();
	}

	/// <summary>
	/// Starts the menu track, only while "appmusic" is "1".
	/// </summary>
	public void BG_menu () {
		musicSource.clip = menuClip;
		if (PlayerPrefs.GetString ("appmusic") == "1") {
			musicSource.Play ();
		}
	}
}
