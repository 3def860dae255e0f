// Stand-in for the Unity engine: assets and media (Resources, Sprite, Texture2D, AudioClip,
// AudioSource, Animation, AnimationClip). Art is a blank placeholder named by its path or URL;
// sound is recorded, not played; an animation only takes its clip's length in simulated time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		// Never null: the asset is a blank placeholder of the asked type, named by its path.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;
		internal byte[] data = new byte[0];

		// Returns the bytes the texture was loaded from (not re-encoded).
		public byte[] EncodeToPNG()
		{
			return data;
		}
	}

	public class Sprite : Object
	{
		internal Rect rect;

		// Takes the texture's name, so the picture shown can be told by its URL.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite sprite = new Sprite();
			sprite.name = texture.name;
			sprite.rect = rect;
			return sprite;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// Names of the clips played, in order, for the tests.
		public static List<string> played = new List<string>();

		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		// With no clip Unity plays nothing.
		public void Play()
		{
			if (clip == null) {
				return;
			}
			isPlaying = true;
			played.Add(clip.name);
			Debug.Log("AudioSource.Play(" + clip.name + (loop ? ", loop" : "") + ")");
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("AudioSource.Stop()");
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) {
				Debug.LogError("PlayOneShot was called with a null AudioClip.");
				return;
			}
			played.Add(clip.name);
			Debug.Log("AudioSource.PlayOneShot(" + clip.name + ")");
		}
	}

	public class AnimationClip : Object
	{
		public float length { get { return 0.5f; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		float endTime;

		public AnimationClip clip;

		// Playing until the clip (and any queued clip) has run its length in Time.time.
		public bool isPlaying { get { return Time.time < endTime; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		// A clip the scene would hold: a blank placeholder of that name when not added here.
		public AnimationClip GetClip(string name)
		{
			AnimationClip found;
			if (!clips.TryGetValue(name, out found)) {
				found = new AnimationClip();
				found.name = name;
				clips[name] = found;
			}
			return found;
		}

		// Plays the default clip (a placeholder when none is set, as the scene would give one).
		public void Play()
		{
			if (clip == null) {
				clip = GetClip("default");
			}
			endTime = Time.time + clip.length;
		}

		// Starts when the clips playing now end.
		public void PlayQueued(string animation)
		{
			endTime = Math.Max(endTime, Time.time) + GetClip(animation).length;
		}

		protected internal override void OnCloned(Component original)
		{
			clips = new Dictionary<string, AnimationClip>(clips);
		}
	}
}
