/*
 * Race HUD and results. Start finds the human car, freezes every car and scales the HUD text.
 * Update ranks the human each frame, advances the race timer and runs a five-second countdown that
 * unfreezes the cars. It also calls GetPlayerPlace, which detects a death or a finished race, pays
 * money and, in championship mode, adds score and progress. Once isGameOver is set, timing and
 * payouts stop. Tapping a result panel then shows an ad, settles a completed season and returns to
 * the garage.
 */
using UnityEngine;

public class playerPlaceScript : MonoBehaviour {
	
	public GameObject[] cars;			
	public int humanPlace = 1;
	public int place;		
	public int laps = 1;	
	//playerGui aux
	public GUITexture playerLoose;
	public GUITexture playerWin;
	public GUITexture secondPlace;
	public GUITexture thirdPlace;
	public GUIText playerPlace;
	public GUIText playerLap;	
	public GUIText countDown;	
	
	public int humanCar;	
	public bool isGameOver;
	public Vector2 Acc;

	private float raceTime;
	//playerWinMoney
	public int place1;
	public int place2;
	public int place3;
	
	int playerMoney;
	
	public GUIStyle textInfo;
	public GUIStyle textTime;
	public GUIStyle text;
	
	
	// Use this for initialization
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
		
	// If several cars are flagged human, the last one is used. Every car stays kinematic until the
	// countdown reaches zero.
	for (int i =0;i<cars.Length;i++)
	{	
		if(cars[i].GetComponent<CarControl>().human)
		{
			humanCar = i;			
		}
		
		cars[i].rigidbody.isKinematic = true;
	}
		//playerPlace
		playerPlace.pixelOffset = new Vector2(Screen.width/3.3f,Screen.height/3.069f);
		playerPlace.fontSize = Screen.height/6;
		
		//playerLap
		playerLap.pixelOffset = new Vector2(Screen.width/2.9f,Screen.height/5);
		playerLap.fontSize = Screen.height/7;
		
		textInfo.fontSize = Screen.width/30;
		text.fontSize = Screen.width/33;
		textTime.fontSize = Screen.width/35;
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width/1.11f,Screen.height/5.8f,0,0),"pos", textInfo);
		GUI.Label(new Rect(Screen.width/1.11f,Screen.height/4.17f,0,0),"/5", textInfo);
		
		GUI.Label(new Rect(Screen.width/1.11f,Screen.height/3.3f,0,0),"lap", textInfo);
		GUI.Label(new Rect(Screen.width/1.11f,Screen.height/2.85f,0,0),"/"+laps.ToString(), textInfo);
		
		GUI.Label(new Rect(Screen.width/1.25f,Screen.height/12.5f,0,0)," ", text);
		
		// Time is shown rounded to tenths: 12.34 s becomes 123.4, rounds to 123 and shows 12.3.
		GUI.Label(new Rect(Screen.width/1.13f,Screen.height/8.5f,0,0),(Mathf.Round(raceTime*10.0f)/10.0f)+"", textTime);
	}
	
	// Update is called once per frame
	void Update () {	
		
	// This is re-read every frame so that GetPlayerPlace adds prizes to the stored total.
	playerMoney = PlayerPrefs.GetInt("playerMoney");
		
	place=0;	
	// Place counts active cars whose resultTelemetria is greater than the human's. The strict
	// comparison never counts the human car itself. With two cars ahead, place is 2 and humanPlace
	// 3. The cap holds humanPlace at 5, matching the "/5" label.
	for (int i =0;i<cars.Length;i++)
	{
		if(cars[i].activeSelf && cars[humanCar].GetComponent<CarControl>().resultTelemetria < cars[i].GetComponent<CarControl>().resultTelemetria)
		{
			place++;
		}
	}
		
	if(place>5)
	{
		humanPlace = 5;
	}
	else
	{
		humanPlace = place+1;
	}

	//getPlayerPlace
	GetPlayerPlace();
	
	//race Timer
	if(isGameOver==false)
	{
		raceTime += Time.deltaTime;			
	}
		
	//screenTapforMenu
	if(isGameOver)
	{		
		// Taps on the result panels are handled only after isGameOver is set.
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch tempTouch = Input.touches[i];
			
			if (tempTouch.phase == TouchPhase.Began)
			{
				if(playerLoose.HitTest(tempTouch.position) || playerWin.HitTest(tempTouch.position)|| secondPlace.HitTest(tempTouch.position)|| thirdPlace.HitTest(tempTouch.position) )
				{
					AdmobAd.Instance().ShowInterstitialAd();
					
					// After 10 championship races, a score of 25 or more promotes c→b→a and
					// unlocks that division; in "a" the division stays. Either way score and
					// progress go back to 0 for the next season.
					// A score under 25 resets score and progress to 0 and the division to "c".
					if(PlayerPrefs.GetInt("playerRaceProgress")==10 && PlayerPrefs.GetInt("playerScore")>24)
					{						
						if(PlayerPrefs.GetString("division")=="c")
						{
							PlayerPrefs.SetString("division","b");
							PlayerPrefs.SetInt("isLockedDivB",0);
						}
						else if(PlayerPrefs.GetString("division")=="b")
						{
							PlayerPrefs.SetString("division","a");
							PlayerPrefs.SetInt("isLockedDivA",0);
						}						
						PlayerPrefs.SetInt("playerScore",0);
						PlayerPrefs.SetInt("playerRaceProgress",0);
					}
					else if(PlayerPrefs.GetInt("playerRaceProgress")==10 && PlayerPrefs.GetInt("playerScore")<25)
					{						
						PlayerPrefs.SetInt("playerScore",0);
						PlayerPrefs.SetInt("playerRaceProgress",0);					
						PlayerPrefs.SetString("division","c");						
					}					
					
					Application.LoadLevel("garage");
					raceTime=0;
				}
			}
		}
	}
		
		// lap starts at 0, so 1 is added for display. GetPlayerPlace compares the same lap+1 with
		// laps to end the race.
		playerLap.text = (cars[humanCar].GetComponent<CarControl>().lap +1).ToString();
		
		playerPlace.text = humanPlace.ToString();
		
		// Counts down from rounded seconds since load, so at 2.6 s it shows 2. Near the fifth
		// second the value is 0, which shows GO and releases the cars on each such frame. After
		// that the text is cleared.
		float temptime = 5 - Mathf.Round(Time.timeSinceLevelLoad);			
		
		if (temptime > 0)
		{
			countDown.text = temptime.ToString();
		}		
		
		if (temptime == 0)
		{
			countDown.text = "GO!!!";
			for (int i =0;i<cars.Length;i++)
			{				
				cars[i].rigidbody.isKinematic = false;
			}			
		}
		
		if (temptime < 0)
		{
			countDown.text = "";
		}
	}
	
	/// <summary>
	/// Settles the race once. The whole body is gated by isGameOver, and every outcome sets it, so
	/// rewards are written in a single frame.
	/// </summary>
	void GetPlayerPlace()
	{
		if(isGameOver==false)
		{
			//recepción para saber que sé murió			
			if(cars[humanCar].GetComponent<CarControl>().isAlife == false)			
			{
				playerLoose.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);
				playerLoose.gameObject.SetActive(true);
				
				isGameOver = true;
			}
		
			// if die or you win confort
			if (cars[humanCar].GetComponent<CarControl>().lap + 1 > laps)
			{						
				//if you are the last player=> punish text
				if (humanPlace>3)
				{
					playerLoose.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);
					playerLoose.gameObject.SetActive(true);
					if(PlayerPrefs.GetInt("isChampionship") == 1)
						PlayerPrefs.SetInt("playerRaceProgress",PlayerPrefs.GetInt("playerRaceProgress")+1);
					//add money
					int tempMoney = 50;
					PlayerPrefs.SetInt("playerMoney", playerMoney+tempMoney);
					isGameOver=true;
				}
				
				// Podium places earn 1, 2 or 3 championship points, plus place3, place2 or place1
				// money. Finishing second with 100 stored and place2 = 40 stores 140.
				if (humanPlace==3)
				{
					thirdPlace.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);
					thirdPlace.gameObject.SetActive(true);
					if(PlayerPrefs.GetInt("isChampionship") == 1)
					{
						PlayerPrefs.SetInt("playerScore",PlayerPrefs.GetInt("playerScore")+1);
						PlayerPrefs.SetInt("playerRaceProgress",PlayerPrefs.GetInt("playerRaceProgress")+1);
					}
					PlayerPrefs.SetInt("playerMoney", playerMoney+place3);
					isGameOver=true;	
				}
				
				if (humanPlace==2)
				{
					secondPlace.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);
					secondPlace.gameObject.SetActive(true);
					if(PlayerPrefs.GetInt("isChampionship") == 1)
					{
						PlayerPrefs.SetInt("playerScore",PlayerPrefs.GetInt("playerScore")+2);
						PlayerPrefs.SetInt("playerRaceProgress",PlayerPrefs.GetInt("playerRaceProgress")+1);
					}
					PlayerPrefs.SetInt("playerMoney", playerMoney+place2);
					isGameOver=true;
				}
				
				if (humanPlace==1)
				{
					playerWin.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);
					playerWin.gameObject.SetActive(true);
					
					if(PlayerPrefs.GetInt("isChampionship") == 1)
					{
						PlayerPrefs.SetInt("playerScore",PlayerPrefs.GetInt("playerScore")+3);
						PlayerPrefs.SetInt("playerRaceProgress",PlayerPrefs.GetInt("playerRaceProgress")+1);
					}	
					
					PlayerPrefs.SetInt("playerMoney", playerMoney+place1);
					isGameOver=true;	
				}
			}			
		}
	}
}
