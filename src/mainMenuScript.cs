/*
 * Main menu that sizes its textures from the screen in Start and handles new touches in Update.
 * Quick race sets isChampionship to 0 and loads the garage. Exit shows an interstitial ad, then
 * quits. Each of the two promo buttons shows until it is tapped once. The tap hides it, opens a
 * store page, stores a flag key so Start hides it on later visits, and adds 10 to playerScore.
 */
using UnityEngine;

public class mainMenuScript : MonoBehaviour {
	
	/*Referencias auxiliares*/
	//references aux
	public	GUITexture mainTexture;
	public	GUITexture quickRaceButton;
	public	GUITexture optionsButton;
	public	GUITexture exitButton;
	
	public	GUITexture button4x4Download;
	public	GUITexture buttonDerbyDownload;
	
	/*lógica aux*/
	
	public	Vector2 touchCoord;
	public	bool isTouched;
	
	public string lockedCars;
		
	// Use this for initialization
	void Start () {
		//main texture
		Vector3 tempPos = mainTexture.transform.position;
		tempPos.z = -8;
		mainTexture.transform.position = tempPos;
		mainTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		//other buttons		
		quickRaceButton.pixelInset = new Rect(Screen.width/5.3f, 0, Screen.width/3, Screen.height/7);
		optionsButton.pixelInset = new Rect(-Screen.width/2.2f, -Screen.height/2.5f, Screen.width/4, Screen.height/12);
		exitButton.pixelInset = new Rect( Screen.width/2-120, Screen.height/2-120, 100, 100);
		
		//download buttons
		if (!PlayerPrefs.HasKey("4x4Download"))
		{
			button4x4Download.pixelInset = new Rect(-Screen.width/2.8f, -Screen.height/2.1f, Screen.height/6, Screen.height/4);
		}
		else
		{
			button4x4Download.pixelInset = new Rect(0,0,0,0);
		}
		
		if (!PlayerPrefs.HasKey("derbyDownload"))
		{
			buttonDerbyDownload.pixelInset = new Rect(-Screen.width/6.8f, -Screen.height/2.1f, Screen.height/6, Screen.height/4);
		}
		else
		{
			buttonDerbyDownload.pixelInset = new Rect(0,0,0,0);
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		// Keyboard shortcut to the garage. Unlike quick race, it leaves isChampionship as it was
		// stored.
		if (Input.GetKeyDown("q"))
		{
			Application.LoadLevel("garage");
		}
		
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch tempTouch = Input.touches[i];
			
			if (tempTouch.phase == TouchPhase.Began && quickRaceButton.HitTest(tempTouch.position))
			{
				// With 0, race results still pay money but skip championship score and progress.
				PlayerPrefs.SetInt("isChampionship",0);
				Application.LoadLevel("garage");
			}						
			
			if (tempTouch.phase == TouchPhase.Began && exitButton.HitTest(tempTouch.position))
			{
				AdmobAd.Instance().ShowInterstitialAd();
				Application.Quit();
			}
			if (tempTouch.phase == TouchPhase.Began && button4x4Download.HitTest(tempTouch.position))
			{
				button4x4Download.pixelInset = new Rect(0,0,0,0);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObreRen.Derby2");
				PlayerPrefs.SetInt("4x4Download",1);
				// Adds 10 to an existing score, so 7 becomes 17. A missing key starts the score at
				// 10.
				if (PlayerPrefs.HasKey("playerScore"))
				{
					PlayerPrefs.SetInt("playerScore",PlayerPrefs.GetInt("playerScore")+10);
				}
				else
					PlayerPrefs.SetInt("playerScore",10);
			}
			if (tempTouch.phase == TouchPhase.Began && buttonDerbyDownload.HitTest(tempTouch.position))
			{
				buttonDerbyDownload.pixelInset = new Rect(0,0,0,0);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObreRen.MaximumDestruction");
				PlayerPrefs.SetInt("derbyDownload",1);
				if (PlayerPrefs.HasKey("playerScore"))
				{
					PlayerPrefs.SetInt("playerScore",PlayerPrefs.GetInt("playerScore")+10);
				}
				else
					PlayerPrefs.SetInt("playerScore",10);
			}
			
			
		}
	}
}
