// Stand-in for the Unity engine, not the engine: sound sources that make no sound. Each clip they
// start is kept in Engine.heard so that the host can show what would have been heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			if (clip != null)
				Engine.heard.Add(clip);
		}

		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => Engine.heard.Add(clip);
	}
}
