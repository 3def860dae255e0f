/*
 * Plays one-shot sound effects through this object's AudioSource. Awake stores the instance in the
 * static Sound and keeps the object across scene loads, so other code reaches every effect through
 * Sound; PlayOneShot lets effects overlap.
 */
using UnityEngine;

/// <summary>
/// Sound effects. Each effect plays its own clip once through this object's AudioSource.
/// </summary>
public class EkSoundController : MonoBehaviour {

	public static EkSoundController Sound;

	public AudioClip clickClip;
	public AudioClip mainClickClip;
	public AudioClip coinClip;
	public AudioClip winClip;
	public AudioClip failClip;
	public AudioClip gunClip;
	public AudioClip boomClip;
	public AudioClip unlockClip;

	private AudioSource soundSource;

	void Awake () {
		Sound = this;
		DontDestroyOnLoad (gameObject);
		// Read once in Awake, so the AudioSource must be added before this component, as the
		// launch code does.
		soundSource = GetComponent<AudioSource> ();
	}

	public void Click () {
		soundSource.PlayOneShot (clickClip);
	}

	public void mainClick () {
		soundSource.PlayOneShot (mainClickClip);
	}

	public void Coin () {
		soundSource.PlayOneShot (coinClip);
	}

	public void Win () {
		soundSource.PlayOneShot (winClip);
	}

	public void Fail () {
		soundSource.PlayOneShot (failClip);
	}

	public void Gun () {
		soundSource.PlayOneShot (gunClip);
	}

	public void Boom () {
		soundSource.PlayOneShot (boomClip);
	}

	public void Unlock () {
		soundSource.PlayOneShot (unlockClip);
	}
}
