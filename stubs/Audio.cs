// Stand-in for the Unity engine's audio: sources hold the values set and play nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public float minDistance = 1, dopplerLevel = 1;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
