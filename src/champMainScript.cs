/*
 * Championship menu that sizes its textures from the screen in Start and tests each new touch
 * against them in Update. Continue writes isChampionship=1 and loads the garage. New championship
 * opens a yes/no dialog tracked by isDialogBox, which blocks continue and back until it is
 * answered. Yes wipes score, race progress and division, then loads division selection. The dialog
 * is hidden by shrinking its rects to zero rather than by disabling objects.
 */
using UnityEngine;

public class champMainScript : MonoBehaviour {	
	
	/*REFERENCIAS AUX*/
	//references
	public GUITexture newChampionship;
	public GUITexture continueChamp;
	public GUITexture buttonPrev;
	public GUITexture mainTexture;
	public GUITexture buttonNo;
	public GUITexture buttonYes;
	public GUITexture newChampSplash;
	//logic
	public bool isDialogBox;	
	
	// Use this for initialization
	void Start () {
		//references
		//mainTexture
		Vector3 tempPos = mainTexture.transform.position;
		// A z of -8 keeps the full-screen background behind the buttons, because GUITexture draws
		// larger z in front.
		tempPos.z = -8;
		mainTexture.transform.position = tempPos;
		// Insets are pixel offsets around the texture's position, so (-w/2,-h/2,w,h) covers the
		// screen when that position is the centre. Screen.width/2 is integer division.
		mainTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		newChampionship.pixelInset = new Rect(-Screen.width/2.8f, 0, Screen.width/3, Screen.height/8);
		continueChamp.pixelInset = new Rect(-Screen.width/2.8f, -Screen.height/6, Screen.width/3, Screen.height/8);
		buttonPrev.pixelInset = new Rect(-Screen.width/2.1f, -Screen.height/2.1f, Screen.width/5, Screen.height/10);
		//DialogBox
		tempPos.z = 2;
		newChampSplash.transform.position = tempPos;
		newChampSplash.pixelInset = new Rect (0,0,0,0);
		
		//buttons in dialog box
		tempPos.z = 3;
		buttonYes.transform.position = tempPos;
		buttonYes.pixelInset = new Rect (0,0,0,0);
		
		buttonNo.transform.position = tempPos;
		buttonNo.pixelInset = new Rect (0,0,0,0);
	}
	
	// Update is called once per frame
	void Update () {
		//touch logic
		
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch tempTouch = Input.touches[i];
			
			// This test runs before continue and back, so the touch that opens the dialog already
			// fails their !isDialogBox test.
			if (tempTouch.phase == TouchPhase.Began && newChampionship.HitTest(tempTouch.position))
			{	
				isDialogBox = true;				
					
			}	
			
			if (tempTouch.phase == TouchPhase.Began && continueChamp.HitTest(tempTouch.position)&& (!isDialogBox))
			{	
				// The race scene reads isChampionship=1 to decide whether results add score and
				// race progress.
				PlayerPrefs.SetInt("isChampionship",1);
				Application.LoadLevel("garage");		
					
			}	
			
			if (tempTouch.phase == TouchPhase.Began && buttonPrev.HitTest(tempTouch.position) && (!isDialogBox))
			{	
				Application.LoadLevel("mainMenu");
					
			}			
			//dialogBoxFunctions
			//if buttonYesTouched			
			if (tempTouch.phase == TouchPhase.Began && buttonYes.HitTest(tempTouch.position))
			{	
				isDialogBox = false;
				
				//reset player prefs here
				PlayerPrefs.SetInt("playerScore",0);
				PlayerPrefs.SetInt("playerRaceProgress",0);
				//reset division
				PlayerPrefs.SetString("division","c");
				PlayerPrefs.SetInt("isChampionship",1);
				
				Application.LoadLevel("selectDivision");
			}
			//if buttonNoTouched
			if (tempTouch.phase == TouchPhase.Began && buttonNo.HitTest(tempTouch.position))
			{	
				isDialogBox = false;
			}
		}
		
		//logic
		// if dialog box on
		if (isDialogBox)
		{
			buttonYes.pixelInset = new Rect (-Screen.width/4,-Screen.height/4,Screen.width/8,Screen.height/8);
			buttonNo.pixelInset = new Rect (Screen.width/4-Screen.width/8,-Screen.height/4,Screen.width/8,Screen.height/8);
			
			newChampSplash.pixelInset = new Rect (-Screen.width/3,-Screen.height/3,Screen.width/1.5f,Screen.height/1.5f);	
		}
		else
		{
			buttonYes.pixelInset = new Rect (0,0,0,0);
			buttonNo.pixelInset = new Rect (0,0,0,0);
			
			newChampSplash.pixelInset = new Rect(0,0,0,0);	
		}
	}
}
