/*
 * Plays a random clip from musicClips at start and again whenever playback stops, so the same clip
 * may repeat.
 */
using UnityEngine;

public class musicScript : MonoBehaviour {	
	public	AudioClip[]	musicClips;
	public  AudioSource musicPlaying;
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its max, giving indexes 0 to Length-1, so at least one
		// clip is needed.
		this.GetComponent<AudioSource>().clip = musicClips[Random.Range(0,musicClips.Length)];	
		this.GetComponent<AudioSource>().Play();	
	}
	
	// Update is called once per frame
	void Update () {		
		if (this.GetComponent<AudioSource>().isPlaying == false)
		{
			this.GetComponent<AudioSource>().clip = musicClips[Random.Range(0,musicClips.Length)];	
			this.GetComponent<AudioSource>().Play();
		}
	}
}
