/*
 * Offers a one-time reward for sharing: a freebie button opens a panel of share buttons, and each
 * one adds money to the saved playerMoney, records the claim in PlayerPrefs, then opens the
 * matching share page. Start loads the three claim flags and the balance once, so OnGUI works on
 * these cached copies and writes every change straight back. A flag of 0 shows its button; a click
 * sets it to 1 and the button stays hidden until resetSoc clears all three. socialB is kept only
 * in memory, so the panel starts closed on each load.
 */
using UnityEngine;

public class socialGarag : MonoBehaviour {

	private string ApplicationLink = "https://play.google.com/store/apps/details?id=com.example.neon";
	private string Title = "Neon Battle Cars Racing";
	private string Description = "Neon Battle Cars Racing";
	private string AppId = "YOUR_FACEBOOK_APP_ID";
	private string ShareUrl = "http://www.facebook.com/dialog/feed";

	private const string Address = "http://twitter.com/intent/tweet"; 
	private const string text = "Neon Battle Cars Racing";
	private const string url = "https://play.google.com/store/apps/details?id=com.example.neon";
	private const string lang = "en";

	private const string link = "https://play.google.com/store/apps/details?id=com.example.neon";
	private const string name = "Neon Battle Cars Racing";
	private const string caption = "Neon Battle Cars Racing";
	private const string description = "Neon Battle Cars Racing";

	/// <summary>
	/// 0 while that service's reward is unclaimed, 1 once it has been paid.
	/// </summary>
	private int sociaFacebook;
	private int sociaVK;
	private int sociaTwitter;

	/// <summary>
	/// Styles for the Facebook, Twitter and VK buttons at indexes 0, 1 and 2; at least three
	/// entries are needed whenever the panel is open with any flag at 0.
	/// </summary>
	public GUIStyle[] social;
	
	private bool socialB;

	public GUIStyle freebie;

	/// <summary>
	/// Amount added per claim; e.g. money 500 on a balance of 1000 gives 1500 after one share and
	/// 2500 after all three.
	/// </summary>
	public int money;
	private int playerMoney;

	// Use this for initialization
	void Start () {
		sociaFacebook = PlayerPrefs.GetInt("sociaFacebook");
		sociaVK = PlayerPrefs.GetInt("sociaVK");
		sociaTwitter = PlayerPrefs.GetInt("sociaTwitter");
		// The balance is cached here once; each claim adds to this copy and saves it.
		playerMoney = PlayerPrefs.GetInt("playerMoney");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI () {

		// Clears all three flags so every share button shows again; money already paid stays in
		// the balance.
		if (GUI.Button (new Rect (10 , Screen.height / 3f, 0, 0), "resetSoc")) {
			sociaFacebook = 0;
			PlayerPrefs.SetInt("sociaFacebook", sociaFacebook);
			sociaTwitter = 0;
			PlayerPrefs.SetInt("sociaTwitter", sociaTwitter);
			sociaVK = 0;
			PlayerPrefs.SetInt("sociaVK", sociaVK);
		
		}

		if (GUI.Button (new Rect (Screen.width / 1.14f, Screen.height / 30, Screen.width / 10, Screen.height / 25), "freebie" , freebie)) {
			socialB = true; 
		}

		// Checked before the share buttons, so clicking back closes the panel and the share
		// buttons are not drawn in that same pass.
		if (socialB) {
			if(GUI.Button (new Rect (Screen.width / 2.28f , Screen.height / 1.5f, Screen.width / 8 , Screen.height / 20) , "back" , freebie)){
				socialB = false;
			}
		}

		if(socialB){
			if(sociaFacebook == 0){
			// The three buttons sit at width / 6, / 2.5 and / 1.58, each width / 5 wide: at 1920
			// px that is 320–704, 768–1152 and about 1215–1599.
			if (GUI.Button (new Rect (Screen.width / 6, Screen.height / 3, Screen.width / 5 , Screen.height / 4), string.Empty , social[0])) {
				// The flag and balance are saved before OpenURL, so both are stored before the
				// browser opens.
				sociaFacebook = 1;
				PlayerPrefs.SetInt ("sociaFacebook", sociaFacebook);
				playerMoney += money;
				PlayerPrefs.SetInt ("playerMoney", playerMoney);
				
				Application.OpenURL (ShareUrl + "?app_id=" + AppId + 
				                     "&link=" + WWW.EscapeURL (link) + 
				                     "&name=" + WWW.EscapeURL (name) + 
				                     "&caption=" + WWW.EscapeURL (caption) + 
				                     "&description=" + WWW.EscapeURL (description) + 
				                     "&redirect_uri=" + WWW.EscapeURL ("https://www.facebook.com/"));
			}
		}
		if(sociaTwitter == 0){
			// Same claim sequence as Facebook: set and save the flag, pay and save, then open the
			// tweet intent.
			if (GUI.Button (new Rect (Screen.width / 2.5f, Screen.height / 3, Screen.width / 5 , Screen.height / 4), string.Empty , social[1])) {
				sociaTwitter = 1;
				PlayerPrefs.SetInt ("sociaTwitter", sociaTwitter);
				playerMoney += money;
				PlayerPrefs.SetInt ("playerMoney", playerMoney);
				
				Application.OpenURL (Address + 
				                     "?text=" + WWW.EscapeURL (text) +
				                     "&url=" + WWW.EscapeURL (url) +
				                     "&lang=" + WWW.EscapeURL (lang));
			}
		}
				if(sociaVK == 0){
			// Same claim sequence for VK, whose URL is built from the private fields.
			if (GUI.Button (new Rect (Screen.width / 1.58f , Screen.height / 3, Screen.width / 5 , Screen.height / 4), string.Empty , social[2])) {
				sociaVK = 1;
				PlayerPrefs.SetInt("sociaVK", sociaVK);
				playerMoney += money;
				PlayerPrefs.SetInt ("playerMoney", playerMoney);
				
				Application.OpenURL ("http://m.vk.com/share.php?url=" + ApplicationLink + "&title=" + Title + "&description=" + Description);
				}
			}
		}
	}
}
