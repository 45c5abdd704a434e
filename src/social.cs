using UnityEngine;

public class social : MonoBehaviour {

private string ApplicationLink = "https://play.google.com/store/apps/details?id=com.example.traffic";
private string Title = "Traffic Racing Revolution 4x4";
private string Description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
private string AppId = "YOUR_FACEBOOK_APP_ID";
public GUIStyle facebook;
public GUIStyle vk;
public GUIStyle twit;


/// <summary>
/// Base of the Facebook dialog URL; the query string is appended to it on click.
/// </summary>
private string ShareUrl = "http://www.facebook.com/dialog/feed";
	

	private const string link = "https://play.google.com/store/apps/details?id=com.example.racing";
	private const string name = "Traffic Racing Revolution 4x4";
	private const string caption = "Traffic Racing Revolution 4x4";
	private const string description = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
	private const string Address = "http://twitter.com/intent/tweet"; 
	private const string text = "The best way to spend time. Chase on the highway to make money on the car. Receives award for madness.";
	private const string url = "https://play.google.com/store/apps/details?id=com.example.racing";
	private const string lang = "en";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI () {

		// The x positions width / 1.1, / 1.2 and / 1.32 put the buttons side by side: at 1920 px
		// they start at about 1745, 1600 and 1455, each 120 wide, with gaps of about 25.
		if (GUI.Button (new Rect (Screen.width / 1.1f, Screen.height / 1.15f,Screen.width / 16, Screen.height / 10), string.Empty, facebook)) {	
						Application.OpenURL (ShareUrl + "?app_id=" + AppId + 
		                     "&link="       + WWW.EscapeURL(link) + 
		                     "&name="       + WWW.EscapeURL(name) + 
		                     "&caption="    + WWW.EscapeURL(caption) + 
		                     "&description="+ WWW.EscapeURL(description) + 
		                     "&redirect_uri="+ WWW.EscapeURL("https://www.facebook.com/"));
				}
		if (GUI.Button (new Rect (Screen.width / 1.2f, Screen.height / 1.15f,Screen.width / 16, Screen.height / 10), string.Empty, vk)) {	
			// Uses the private fields ApplicationLink, Title and Description rather than the
			// consts the other two buttons read.
			Application.OpenURL("http://m.vk.com/share.php?url=" + ApplicationLink + "&title=" + Title + "&description=" + Description);
		} 
		if (GUI.Button (new Rect (Screen.width / 1.32f, Screen.height / 1.15f,Screen.width / 16, Screen.height / 10), string.Empty, twit)) {	
			Application.OpenURL(Address + 
			                    "?text="       + WWW.EscapeURL(text) +
			                    "&url="        + WWW.EscapeURL(url) +
			                    "&lang="       + WWW.EscapeURL(lang) );
		} 
	}
}
