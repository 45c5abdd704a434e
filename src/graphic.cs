/*
 * Draws a settings panel with immediate-mode GUI that toggles an auto-gas flag, picks one of three
 * quality levels and toggles sound, storing each choice in PlayerPrefs. Update reloads all three
 * ints from PlayerPrefs every frame, so the saved values, not the fields, decide what OnGUI shows,
 * and every click saves its new value at once. A small radioButton box marks the active choice.
 * All rects are fractions of the screen size, so the layout scales with resolution.
 */
using UnityEngine;

public class graphic : MonoBehaviour {

	/// <summary>
	/// Read from the "music" key each frame; at 1 the audio component pauses the AudioListener, at
	/// 0 it plays.
	/// </summary>
	private int music; // music;
	
	/// <summary>
	/// 0, 1 or 2 for low, medium and high; decides which quality button gets the marker.
	/// </summary>
	private int graphics; // graphics


	public GUIStyle video;
	public GUIStyle low;
	public GUIStyle medium;
	public GUIStyle high;
	
	public GUIStyle SFX;
	public GUIStyle onOff;
	public GUIStyle radioButton;

	public GUIStyle autogas;
	
	/// <summary>
	/// Toggled between 0 and 1 by the auto-gas button; the marker box is drawn only while it is 0.
	/// </summary>
	private int gas;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		graphics = PlayerPrefs.GetInt ("graphics");
		music = PlayerPrefs.GetInt ("music");

		gas = PlayerPrefs.GetInt ("gas");
	}


	void OnGUI () {
		 
		 

			// Both branches draw the same button in the same rect, so a click always flips gas to
			// the other value and saves it.
			if(gas == 0){

		if (GUI.Button (new Rect (0 , Screen.height / 2.02f , Screen.width / 5 , Screen.height / 7.5f ), string.Empty, autogas)){
			gas = 1;
			PlayerPrefs.SetInt("gas", gas);
				}
		GUI.Box (new Rect(7 , Screen.height / 1.72f , Screen.width / 30, Screen.height / 19), string.Empty,radioButton);
			}
		if(gas == 1){
			if (GUI.Button (new Rect (0 , Screen.height / 2.02f , Screen.width / 5  , Screen.height / 7.5f), string.Empty, autogas)){
				
				gas = 0;
				PlayerPrefs.SetInt("gas", gas);
			}	
		}
		 
		// Heights divide Screen.height by a constant, e.g. on a 1080-pixel screen the low button's
		// top is 1080 / 1.475 ≈ 732 px.
		GUI.Box (new Rect(20 ,Screen.height / 1.58f , Screen.width / 8, Screen.height / 18), string.Empty, video);
	
		// low
		if (GUI.Button (new Rect (0 , Screen.height / 1.475f, Screen.width / 5, Screen.height / 16), string.Empty, low)) {
				// The quality change applies only on click; the saved int is what Update reads
				// back to place the marker.
				QualitySettings.currentLevel = QualityLevel.Fastest;
				graphics = 0;
			PlayerPrefs.SetInt("graphics", graphics);
		}
		if (graphics == 0)
				GUI.Box (new Rect(7 , Screen.height / 1.448f , Screen.width / 30, Screen.height / 19), string.Empty, radioButton);
		
		// Medium
		if (GUI.Button (new Rect (0 , Screen.height / 1.35f, Screen.width / 5, Screen.height / 16), string.Empty, medium)) {
				QualitySettings.currentLevel = QualityLevel.Fast;
				graphics = 1;
			PlayerPrefs.SetInt("graphics", graphics);
		}
		if (graphics == 1)
				GUI.Box (new Rect(7 , Screen.height / 1.33f , Screen.width / 30, Screen.height / 19), string.Empty, radioButton);
		
		
		// high
		if (GUI.Button (new Rect (0 , Screen.height / 1.245f, Screen.width / 5, Screen.height / 16), string.Empty, high)) {
				// Simple is the third of QualityLevel's levels after Fastest and Fast, so low,
				// medium and high map to the three lowest levels.
				QualitySettings.currentLevel = QualityLevel.Simple;
				graphics = 2;
			PlayerPrefs.SetInt("graphics",graphics);
		}
	
		if (graphics == 2)
				GUI.Box (new Rect(7, Screen.height / 1.234f , Screen.width / 30, Screen.height / 19), string.Empty, radioButton);

		GUI.Box (new Rect(20,  Screen.height / 1.16f , Screen.width / 12, Screen.height / 18), string.Empty, SFX);

			// Same pattern as gas: one button flips music between 0 and 1; the marker below is
			// drawn only at 0, while sound plays.
			if(music==1){
				if (GUI.Button (new Rect (0 , Screen.height / 1.1f , Screen.width / 5  , Screen.height / 16), string.Empty, onOff)){
					music = 0;
				
				PlayerPrefs.SetInt("music", music);
				}
		}

		if(music==0){
			if (GUI.Button (new Rect (0 , Screen.height / 1.1f , Screen.width / 5  , Screen.height / 16), string.Empty, onOff)){
				music = 1;
				PlayerPrefs.SetInt("music", music);
			}
		}
	if (music == 0) {
			GUI.Box (new Rect(7 , Screen.height / 1.086f , Screen.width / 30, Screen.height / 19), string.Empty, radioButton);
				}
}
}
