// Stand-in for the Unity engine: sound, art, animation and navigation components. They play, draw
// and move nothing; ToString tells their state, for the screen the example prints.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip lastOneShot;
		public int oneShots;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip shot)
		{
			lastOneShot = shot;
			oneShots++;
		}

		public override string ToString()
		{
			return "AudioSource " + (clip == null ? "" : clip.name + " ") + (isPlaying ? "playing" : "stopped")
				+ (lastOneShot == null ? "" : ", " + oneShots + " one-shots, last " + lastOneShot.name);
		}
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material[] materials;

		public override string ToString()
		{
			return "SkinnedMeshRenderer [" + string.Join(", ", materials.Select(m => m.mainTexture == null ? "-" : m.mainTexture.name)) + "]";
		}
	}

	public class Animator : Behaviour
	{
		public readonly HashSet<string> triggers = new HashSet<string>();

		/// <summary>
		/// Triggers stay set here; Unity clears a trigger once a transition consumes it.
		/// </summary>
		public void SetTrigger(string trigger) { triggers.Add(trigger); }

		public override string ToString() { return "Animator [" + string.Join(", ", triggers) + "]"; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public bool hasPath;

		/// <summary>
		/// Always returns true and sets hasPath at once; Unity computes the path over later frames.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}

		public override string ToString() { return "NavMeshAgent " + (hasPath ? "to " + destination : "idle"); }
	}
}
