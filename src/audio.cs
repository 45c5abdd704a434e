using UnityEngine;

public class audio : MonoBehaviour {


	private int music;

	
	// Update is called once per frame
	void Update () {
		// Read again every frame: 1 pauses all audio, 0 resumes it, and other values leave it
		// unchanged.
		music = PlayerPrefs.GetInt ("music");
	
		if (music == 0) {
				AudioListener.pause = false;
		}
		if (music == 1) {
						AudioListener.pause = true;
				}
	}
}
