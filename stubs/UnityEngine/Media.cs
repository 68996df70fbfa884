// Stand-in for the Unity engine (not the engine): animation and sound, recorded in the engine's log.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public int layer;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new state here; Unity gives null.
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play(string animation, PlayMode mode)
		{
			// This stub always returns true and ignores mode; Unity returns false when no clip has
			// that name.
			Engine.Log.Add("play " + gameObject.name + " " + animation);
			return true;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;

		public void Pause() { }

		// A disabled source plays nothing.
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && clip != null) Engine.Log.Add("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
