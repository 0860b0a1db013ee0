// Stand-in for Unity's AudioClip and AudioSource: clips hold no sound; a source keeps its play state.
namespace UnityEngine
{
	public class AudioClip : Object { }

	// Playing from Play until Stop or Pause; clips have no length here, so playback never ends by itself.
	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Stop() { playing = false; }

		public void Pause() { playing = false; }
	}
}
