using UnityEngine;

/// <summary>
/// Division picker that places the buttons and lock overlays from the screen size. An overlay is
/// hidden when its isLockedDiv key holds 0. A touch stores the chosen division, shows the loading
/// effect and loads the garage. Division C always responds. A and B respond only when their key
/// exists and equals 0, which race results write on promotion. Back shows the effect and returns to
/// the main menu.
/// </summary>
public class selectDivisionScript : MonoBehaviour {	
	
	/*REFERENCIAS AUX*/
	//references
	public GUITexture buttonDivisionA;
	public GUITexture buttonDivisionB;
	public GUITexture buttonDivisionC;
	public GUITexture buttonPrev;
	public GUITexture mainTexture;
	
	public GUITexture lockedDivA;
	public GUITexture lockedDivB;
	
	public GameObject loadingEffect;
	
	public int islockedDivA;
	public int islockedDivB;
	
	// Use this for initialization
	void Start () {
		//references
		//mainTexture
		Vector3 tempPos = mainTexture.transform.position;
		tempPos.z = -8;
		mainTexture.transform.position = tempPos;
		mainTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		buttonDivisionA.pixelInset = new Rect(Screen.width/6.7f, -Screen.height/2.7f, Screen.width/3.1f, Screen.height/1.7f);
		buttonDivisionB.pixelInset = new Rect(-Screen.width/6, -Screen.height/2.7f, Screen.width/3.1f, Screen.height/1.7f);
		buttonDivisionC.pixelInset = new Rect(-Screen.width/2.1f, -Screen.height/2.7f, Screen.width/3.1f, Screen.height/1.7f);
		buttonPrev.pixelInset = new Rect(-Screen.width/2.05f, -Screen.height/2.05f, Screen.width/5, Screen.height/10);
		
		//locked stuff
			
		tempPos.z = 3;
		lockedDivB.transform.position = tempPos;
		lockedDivB.pixelInset = new Rect(-Screen.width/7, -Screen.height/2.7f, Screen.width/3.5f, Screen.height/12);
		
		lockedDivA.transform.position = tempPos;
		lockedDivA.pixelInset = new Rect(Screen.width/5.8f, -Screen.height/2.7f, Screen.width/3.5f, Screen.height/12);
		
		// A missing key leaves the overlay visible, so A and B start locked until results write
		// the key.
		if (PlayerPrefs.HasKey("isLockedDivA"))
		{
			if(PlayerPrefs.GetInt("isLockedDivA")==0)
			{
				lockedDivA.gameObject.SetActive(false);
			}
		}
		if (PlayerPrefs.HasKey("isLockedDivB"))
		{
			if(PlayerPrefs.GetInt("isLockedDivB")==0)
			{
				lockedDivB.gameObject.SetActive(false);
			}
		}		
			
	}
	
	// Update is called once per frame
	void Update () {
		//touch logic
		if (Input.GetKeyDown("q"))
		{
			PlayerPrefs.SetString("division","c");
			loadingEffect.SetActive(true);
			Application.LoadLevel("garage");
		}
		
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch tempTouch = Input.touches[i];
			
			// Both checks are needed: without the key, the button shows but division A stays
			// locked.
			if (tempTouch.phase == TouchPhase.Began && buttonDivisionA.HitTest(tempTouch.position) && PlayerPrefs.HasKey("isLockedDivA") && PlayerPrefs.GetInt("isLockedDivA")==0)
			{
				PlayerPrefs.SetString("division","a");
				loadingEffect.SetActive(true);	
				Application.LoadLevel("garage");					
			}			
			
			if (tempTouch.phase == TouchPhase.Began && buttonDivisionB.HitTest(tempTouch.position) && PlayerPrefs.HasKey("isLockedDivB") && PlayerPrefs.GetInt("isLockedDivB")==0)
			{	
				PlayerPrefs.SetString("division","b");
				loadingEffect.SetActive(true);
				Application.LoadLevel("garage");			
			}
			
			if (tempTouch.phase == TouchPhase.Began && buttonDivisionC.HitTest(tempTouch.position))
			{	
				PlayerPrefs.SetString("division","c");
				loadingEffect.SetActive(true);
				Application.LoadLevel("garage");				
			}				
				
			if (tempTouch.phase == TouchPhase.Began && buttonPrev.HitTest(tempTouch.position))
			{
				loadingEffect.SetActive(true);
				Application.LoadLevel("mainMenu");
			}
		}
	}
}
