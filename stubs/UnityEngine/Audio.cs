// Stand-in for the Unity engine: sound, with nothing played.
namespace UnityEngine {
	public static class AudioListener {
		public static bool pause;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object {
	}
}
