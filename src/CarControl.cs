/*
 * Drives one race car, either the player's or an AI car, from Unity's frame and physics callbacks.
 * Start reads saved upgrade levels from PlayerPrefs, switches off cars outside the player's group,
 * and lays out the touch controls for the human car. Update handles pause, input, the pickup
 * cooldown, health and a race-progress score. FixedUpdate optionally steers toward waypoints, then
 * calls ShiftGears, CalculateStiffness, SetPoVOrientation and SetValuesToColliders in that order,
 * so the torque and friction written to the wheels come from the engine RPM computed in the same
 * physics step. Triggers and collisions change hitPoints, the waypoint and the lap, and ifAlife
 * turns the car into a wreck once hitPoints drops below zero.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
	public GUITexture healthBar;
	public GUITexture healthBarColor = new GUITexture ();
	public GUITexture buttonGo;
	public GUITexture buttonUp;
	public GUITexture buttonDown;
	public GUITexture buttonLeft;
	public GUITexture buttonRight;
	public GUITexture buttonPause;
	public GUITexture pausedMenu;
	public GUITexture pauseExitButton;
	public GUITexture pausePlayButton;
	public GUITexture buttonNitro;
	public GUITexture net;
	public GUITexture speedometr;
	public GameObject pricel;
	public MeshCollider carCollider;
		/// <summary>
		/// Compared with the saved "carIndex" to decide whether this car is the human one and
		/// whether it belongs to the active group of five.
		/// </summary>
		public int carIndex;
		public bool human;
		public GameObject playerPlace;
		public GameObject sparks;
		public WheelCollider[] wColDrive;
		public WheelCollider[] wColSteer;
		public WheelCollider[] wColAll;
		/// <summary>
		/// Engine torque is interpolated between minEngineTorque and maxEngineTorque as RPM goes
		/// from xxEngineRPM up to maxEngineRPM; above maxEngineRPM an upshift is attempted, and
		/// below minEngineRPM a downshift.
		/// </summary>
		public float maxEngineTorque = 500f;
		public float minEngineTorque = 250f;
		public float maxEngineRPM = 5000f;
		public float minEngineRPM = 2850f;
		public float xxEngineRPM = 700f;
		public float maxSteer = 40f;
		public float minSteer = 10f;
		public float maxBrake = 5000f;
		public float minBrake = 50f;
		public bool randomTargets = true;
		public float frictionForwardExtremumValue = 300f;
		public float frictionForwardMinValue = 100f;
		public float frictionSidewaysExtremumValue = 300f;
		public float frictionSidewaysMinValue = 100f;
		public float sqrVelx;
		public float sqrvelz;
		public float deltaRPM = 0.005f;
		private float deltaTimeForRPM = 0.0005f;
		/// <summary>
		/// Seconds after a shift during which isNeutral holds engine torque at 0.01.
		/// </summary>
		public float shiftDelay = 0.01f;
		/// <summary>
		/// Cooldown after a shift before a shift in the opposite direction is allowed.
		/// </summary>
		private float deltaTimeShift = 1f;
		/// <summary>
		/// Indexed by currentGear, which ShiftGears keeps between 0 and Length - 1, so the array
		/// must not be empty.
		/// </summary>
		public float[] gearRatio;
		public int currentGear;
		public float engineTorque;
		public float startRPM;
		public float engineRPM;
		public float carSpeedKPH;
		public float steer;
		public float inputSteer;
		public float inputTorque;
		public Vector2 Acc;
		public Transform COM;
		public Transform PoV;
		/// <summary>
		/// Waypoints in driving order; OnTriggerEnter matches them by object name.
		/// </summary>
		public GameObject[] target;
		public int currentWaypoint;
		public Vector3 RelativeWaypointPosition;
		private float averageWheelRPM;
		private int wheelDriveCount;
		private WheelFrictionCurve wfcF;
		private WheelFrictionCurve wfcS;
		public float testSQRVel;
		private bool isBrakeRelease;
		private float startTimeRPM;
		private bool isNeutral;
		private bool isOverRPM;
		private bool canShiftUp = true;
		private bool canShiftDown = true;
		private float startTimeShiftUp;
		private float startTimeShiftDown;
		private float startTimeShiftDelay;
		public float startSpeedKPH;
		public Vector3 contPointCoord;
		public int lap;
		public float hitPoints =1000f;

		public bool isAlife = true;
		
		public GameObject fire;
		public GameObject smoke;
		public bool isPaused;
		public float resultTelemetria;
		public Vector3 point;
		public bool isStop;
		public bool isRear;
		public float waypointDistance;
		public float stopTime;
		/// <summary>
		/// Seconds an AI car may stay slow before it reverses; rearCount is how long it then
		/// reverses.
		/// </summary>
		public float stopCount = 2f;
		private float rearTime;
		public float rearCount = 1f;
		private float maxHitPoints;
		/// <summary>
		/// Nitro reserve in seconds of boost, drained by Time.deltaTime while the nitro zone is
		/// held.
		/// </summary>
		public float CO2;
		private bool pickupTaken;
		private float pickupTimer;
		private float HealthBarLen;
		
		public GUISkin mySkin;
		/// <summary>
		/// Pixel offsets that place an AI car's floating health bar relative to its screen
		/// position.
		/// </summary>
		public int width;
		public int height;
		private float nitroLevel;
		private float damageLevel;
		private float hpLevel;
		private int gas;
		private Rect buttonUpInset;
		public GUIStyle TextInfo;
		void Start ()
		{
		
			// Upgrade levels are read per car index, but the damage level is the player's car's, as
			// the player's shots use it; a key that was never saved yields 0, so an unupgraded car
			// keeps 1000 hit points and gets no nitro from pickups.
			hpLevel = PlayerPrefs.GetFloat ("HP_" + carIndex);
			nitroLevel = PlayerPrefs.GetFloat ("Nitro_" + carIndex);
			damageLevel = PlayerPrefs.GetFloat ("Damag_" + PlayerPrefs.GetInt ("carIndex"));
			gas = PlayerPrefs.GetInt ("gas");
			// Each HP upgrade level adds 100, so level 3 starts at 1300 hit points.
			hitPoints = 1000f + hpLevel * 100f;
			TextInfo.fontSize = Screen.width / 30;
			

		
			AdmobAd.Instance().LoadInterstitialAd(true);

			if (PlayerPrefs.GetInt ("carIndex") == carIndex)
			{
				human = true;
			}
			else
			{
				human = false;
			}
			// Cars come in groups of five and only the player's group stays active: a player on
			// index 0–4 keeps cars 0–4, 5–9 keeps 5–9, and 10 and up keeps 10 and up. For example,
			// with player car 7, car 3 is deactivated.
			if(PlayerPrefs.GetInt ("carIndex") < 5 && carIndex > 4){
				this.gameObject.SetActive (false);
			}
			if(PlayerPrefs.GetInt ("carIndex") > 4 && PlayerPrefs.GetInt ("carIndex") < 10){
				if(carIndex < 5 || carIndex > 9){
					this.gameObject.SetActive (false);
				}
			}
			if(PlayerPrefs.GetInt ("carIndex") > 9 && carIndex < 10){
				this.gameObject.SetActive (false);
			}
			if (human == true){
				pricel.renderer.enabled = true;
				buttonGo.pixelInset = new Rect(-Screen.width/4,-Screen.height/4,Screen.width/2,Screen.height/2);	

				// With gas off the up button is shrunk to nothing; Update then holds the throttle
				// at full.
				if( gas == 0 ){
					buttonUp.pixelInset = new Rect(0,0,0,0);
				}
				// Saved so that leaving the pause menu restores the up button, whether it was
				// hidden or shown.
				buttonUpInset = buttonUp.pixelInset;
				buttonDown.pixelInset = new Rect(Screen.width/2.6f, -Screen.height/6, Screen.width/10, Screen.width/10);
				buttonLeft.pixelInset = new Rect(-Screen.width/2 + Screen.width/20, -Screen.height/2 + Screen.width/40, Screen.width/7, Screen.width/7);
				buttonRight.pixelInset = new Rect(-Screen.width/2 + Screen.width/20 + Screen.width/7, -Screen.height/2 + Screen.width/40, Screen.width/7, Screen.width/7);
				buttonPause.pixelInset = new Rect(Screen.width/2 - 100, Screen.height/2 - 60, 50, 50);
				Vector3 tmp = healthBar.transform.position;
				tmp.z = -1;
				healthBar.transform.position = tmp;
				healthBar.pixelInset = new Rect(Screen.width/2 - 400, Screen.height/2 - 60, 290, 50);
				healthBarColor.pixelInset = new Rect(Screen.width/2 - 380, Screen.height/2 - 50, 1, 30);
				// A zero-size inset hides the pause menu and its buttons until a pause opens them.
				pausedMenu.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
				pausePlayButton.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
				pauseExitButton.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
			}
			rigidbody.centerOfMass = COM.localPosition;
			Screen.sleepTimeout = 0;
			SetupWheelFrictionCurve ();
			startRPM = minEngineRPM;

			startSpeedKPH = 0;
			if (target.Length > 0 && !human && (randomTargets == true))
			{
				// The int overload of Random.Range excludes its upper bound, so the starting
				// waypoint is picked from 0 to Length - 2.
				currentWaypoint = Random.Range (0, target.Length - 1);
			}
			// maxHitPoints keeps the upgraded maximum; Update clamps hitPoints to it, so pickups
			// cannot overheal.
			maxHitPoints = hitPoints;
		}
		private void Update(){
			PauseMenu ();
			GetInput ();
			ifAlife ();
			// Lap outweighs waypoint, and waypoint outweighs distance, so a larger value means
			// further ahead. For example, lap 2, waypoint 5 and 40 m to go give 20,049,960.
			resultTelemetria = lap * 10000000 + currentWaypoint * 10000 - waypointDistance;
			HealthBarLen = hitPoints / maxHitPoints;
			if(hitPoints >= maxHitPoints){
				hitPoints = maxHitPoints;
			}
			
			
			
			
			// Counts down the one-second lock set by a pickup, then allows the next pickup.
			if (pickupTimer > 0) {
				pickupTimer -= Time.deltaTime;
				if (pickupTimer <= 0) {
					pickupTaken = false;
				}
			}
			if (human == true) {
				
				
				
				
				if (CO2 <= 0) {
					CO2 = 0;
					buttonNitro.pixelInset = new Rect(0, 0, 0, 0);
				}
					
				
				// Without gas every non-negative input becomes full throttle, while a negative
				// input (braking or reversing) still passes through.
				if (gas == 0 && inputTorque >= 0){
					inputTorque = 1;
				}
				
				net.pixelInset = new Rect(Screen.width/-2 , -Screen.height / 2, Screen.width + 2, Screen.width/5);				
				speedometr.pixelInset = new Rect(Screen.width/-11 , -Screen.height / 2, Screen.width/5, Screen.height/3.2f);
				if (CO2 > 0) {
					buttonNitro.pixelInset = new Rect(Screen.width/2 - Screen.width/7 - Screen.width/6, -Screen.height/2 + Screen.width/35 , Screen.width/7.5f, Screen.width/7.5f);
					if (	Application.platform == RuntimePlatform.Android) {
						for (int i=0; i< Input.touchCount; i++) {
							Acc = Input.GetTouch (i).position;
							
							// The nitro zone sits on the right of the screen. Each touch inside it
							// sets torque input to 5, five times full throttle, and drains CO2 for
							// that frame.
							if (Acc.x > Screen.width/1.45f && Acc.x < Screen.width/1.2f && Acc.y < Screen.height/1.4f) {
								inputTorque = 5;
								CO2 -= Time.deltaTime;
								

								
								
							}
							
						
								
						}
					
					}


				}
				// Width is 200 - (hitPoints - 100·hpLevel)/5, so the bar grows as damage is taken:
				// with hpLevel 0, 1000 hit points give 0 and 500 give 100; with hpLevel 3, 1300
				// also gives 0.
				healthBarColor.pixelInset  = new Rect(Screen.width/2 - 380, Screen.height/2 - 50, Mathf.Round(200f-  (hitPoints -(100f* hpLevel))/5f ), 30);

			}
		}
		void OnGUI() {
			
			GUI.skin = mySkin;
			Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
			
			// A positive z in camera space means the car is in front of the camera, so bars are
			// not drawn for cars behind it.
			Vector3 relativePos = Camera.main.transform.InverseTransformPoint( transform.position );
			
			if (human == true){
				
				GUI.Label(new Rect(Screen.width/2.12f, Screen.height/1.28f, 100, 100), Mathf.Round( carSpeedKPH )+ string.Empty, TextInfo);
			}
			
			if (human == false ) {
				if ( relativePos.z > 0){
					
					// WorldToScreenPoint measures y from the bottom of the screen and GUI measures
					// from the top, hence Screen.height - screenPos.y.
					Rect bar= new Rect(screenPos.x-width, Screen.height - screenPos.y-height, 50, 5);
					
					
					
					
					// The "fon" box is scaled by the health fraction and drawn first; the
					// full-width "Bar" box is drawn over it.
					GUI.Box( new Rect(screenPos.x-width, Screen.height - screenPos.y-height, 50*HealthBarLen, 6), " ", GUI.skin.GetStyle("fon"));
					GUI.Box ( bar, " ", GUI.skin.GetStyle("Bar"));
				}
				

			}
		}


		void FixedUpdate ()
		{
			// Waypoint steering runs only when random targets are off; its distance also feeds the
			// progress score in Update.
			if (randomTargets == false)
			{
				NavigateTowardsWaypoint ();
			}

			// ShiftGears must come first: CalculateStiffness derives speed from the engineRPM it
			// sets, and SetValuesToColliders uses both.
			ShiftGears ();
			CalculateStiffness ();
			SetPoVOrientation ();
			SetValuesToColliders ();



		}
		public void PauseMenu (){
			if (human == true){
				
				if (Input.GetKeyDown(KeyCode.Escape)) {
					
					if (isPaused == false) {
						// A timeScale of 0 stops physics steps and makes Time.deltaTime zero,
						// which freezes driving, nitro drain and the pickup timer.
						Time.timeScale = 0f;
						Vector3 temp = pausedMenu.transform.position;
						temp.z = -1;
						pausedMenu.transform.position = temp;
						
						pausedMenu.pixelInset = new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
						pausePlayButton.pixelInset = new Rect(Screen.width/5 - Screen.width/7, -Screen.height/5, Screen.width/7, Screen.height/7);
						pauseExitButton.pixelInset = new Rect(-Screen.width/5 , -Screen.height/5, Screen.width/7, Screen.height/7);
						
						buttonUp.pixelInset = new Rect(0,0,0,0);
						buttonDown.pixelInset = new Rect(0,0,0,0);
						buttonLeft.pixelInset  = new Rect(0,0,0,0);
						buttonRight.pixelInset = new Rect(0,0,0,0);
						
						
						isPaused = true;
						
						
						
					}
					else if(isPaused == true) {
						Time.timeScale = 1f;

						// Resuming shows an interstitial ad, the same as the touch resume and exit
						// paths in GetInput.
						AdmobAd.Instance().ShowInterstitialAd();

						pausedMenu.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
						pausePlayButton.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
						pauseExitButton.pixelInset = new Rect(Screen.width/2, Screen.height/2, 0, 0);
						
						
						buttonUp.pixelInset = buttonUpInset;
						buttonDown.pixelInset = new Rect(Screen.width/2.6f, -Screen.height/6, Screen.width/10, Screen.width/10);
						buttonLeft.pixelInset = new Rect(-Screen.width/2 + Screen.width/20, -Screen.height/2 + Screen.width/40, Screen.width/7, Screen.width/7);
						buttonRight.pixelInset = new Rect(-Screen.width/2 + Screen.width/20 + Screen.width/7, -Screen.height/2 + Screen.width/40, Screen.width/7, Screen.width/7);
						
						isPaused = false;
						
						
					}
				}
			}
		}
		void OnTriggerEnter(Collider col) {

			// pickupTaken with pickupTimer blocks a second pickup for one second, so overlapping
			// triggers grant only one.
			if (col.tag == "HP" && !pickupTaken) {
				// Can overshoot the maximum; Update clamps it back to maxHitPoints on the next
				// frame.
				hitPoints += 300;
				pickupTaken = true;
				pickupTimer = 1;
			}
			if (col.tag == "CO2" && !pickupTaken) {
				// Two seconds of nitro per nitro upgrade level, so a car with level 0 gains
				// nothing.
				CO2 += nitroLevel*2f;
				pickupTaken = true;
				pickupTimer = 1;
			}
			// The player takes a flat 10 per bolt. AI cars take extra damage scaled by the
			// player's damage upgrade: at level 4, 10 + 6 = 16.
			if (col.tag == "bolt"){
				if(human == true){
				hitPoints -= 10;
				}
				if(human == false){
					hitPoints -= 10f + 1.5f*damageLevel ;
				}
			}
			// Same rule at tank scale: at level 4 an AI car loses 100 + 40 = 140.
			if (col.tag == "boltTank"){
				if(human == true){
					hitPoints -= 100;
				}
				if(human == false){
					hitPoints -= 100 + 10*damageLevel;
				}
			}

			// Only the current waypoint counts, so waypoints are passed in order. Wrapping past
			// the last one starts a new lap.
			if ((col.name == target[currentWaypoint].name))
			{

				currentWaypoint++;
					
				if (currentWaypoint >= target.Length)
				{
					currentWaypoint = 0;
					lap += 1;
					
					
					
				}



				
				
			}
			

		}
		public void OnCollisionEnter (Collision col)
		{
			
			// Bumps slower than 2 m/s relative do no damage.
			if (col.relativeVelocity.magnitude > 2) {
				
				// Only the last contact point is kept for the damage and spark position.
				foreach (ContactPoint contact in col.contacts)
				{
					contPointCoord = transform.InverseTransformPoint(contact.point);
					point = contact.point;
				}
				// Contacts at or below -0.4 in local y do no damage.
				if (contPointCoord.y > -0.4f) {
					// Damage grows with the distance from local z = 2: a hit at z = -1.5 costs 35,
					// and one at z = 2 costs nothing.
					hitPoints -= Mathf.Abs (contPointCoord.z - 2) * 10;
					//ADD BURST
					
					Instantiate(sparks, point, transform.rotation);
					
				}
			}
		}
		public void ifAlife(){
			if (hitPoints < 0){
				
				// isAlife is still true only on the first dead frame, so an AI car lowers the
				// place counter exactly once.
				if (isAlife == true && human == false){
					playerPlace.GetComponent<playerPlaceScript>().place -= 1;
				}
				isAlife = false;
				fire.SetActive(true);
				smoke.SetActive(false);
				// Pinned at -1 so the car stays dead; later frames repeat only the effect toggles.
				hitPoints = -1;
			}
			else if (hitPoints < 200){
				smoke.SetActive(true);
			}
		}		
		public void SetValuesToColliders(){

			if (isAlife == true){

				foreach (WheelCollider Wheel in wColSteer)
				{
					// steer is the speed-limited angle from CalculateStiffness; the input in -1..1
					// picks the side.
					Wheel.steerAngle = steer * inputSteer;
				}
				foreach (WheelCollider Wheel in wColDrive)
				{
					// Drive torque is split evenly across the driven wheels: torque 400, ratio 3,
					// full throttle and 2 wheels give 600 each; nitro input 5 gives 3000.
					Wheel.motorTorque = engineTorque * gearRatio[currentGear] * inputTorque / wColDrive.Length;
					Wheel.brakeTorque = minBrake;
					
					// Wheel-speed governor: with max RPM 5000 and ratio 2.5, a wheel above 2500
					// rpm is braked hard.
					if (Wheel.rpm > maxEngineRPM / gearRatio[currentGear] + 500){
						Wheel.brakeTorque = 1000000000f;
					}
					else{
						Wheel.brakeTorque = minBrake;
					}
					
				
				}
				// Runs after the drive loop, so for wheels in both lists these direction rules
				// override the brake set above.
				foreach (WheelCollider Wheel in wColAll)
				{
					if (inputTorque < 0)
					{
						// Pressing back while moving forward brakes; once speed is not positive
						// the brake is released and the negative torque reverses the car.
						if (carSpeedKPH > 0)
						{
							Wheel.motorTorque = 0;
							Wheel.brakeTorque = maxBrake;
							isBrakeRelease = true;
						}
						else
						{
							Wheel.brakeTorque = 0;
						}
					}
					
					if (inputTorque > 0)
					{
						
						// Throttle while rolling backward brakes first, then drives once speed is
						// zero or positive.
						if(carSpeedKPH < 0)
						{
							Wheel.motorTorque = 0;
							Wheel.brakeTorque = maxBrake;
						}
						else
						{
							Wheel.brakeTorque = 0;
							isBrakeRelease = false;
						}
					}
					if (inputTorque == 0)
					{
						Wheel.brakeTorque = minBrake;
						
						if (isBrakeRelease == true)
						{
							isBrakeRelease = false;
						}
					}
					
				}
				
			}
		}
		public void SetPoVOrientation(){
			// Speed takes its sign from engine RPM, so the view point turns around while
			// reversing.
			if (carSpeedKPH < 0) {
				
				PoV.transform.localRotation = Quaternion.Euler (0, 180, 0);
			} else {
				
				PoV.transform.localRotation = Quaternion.Euler (0, 0, 0);	
			}
		}
		public void GetInput ()
		{



			if (isAlife == true) {
				
				
				if (human == true) {
					// Axis input is read first, so keyboard and gamepad work; any touches in the
					// zones below override it.
					inputTorque = Input.GetAxis ("Vertical");
					inputSteer = Input.GetAxis ("Horizontal");

					if (Application.platform == RuntimePlatform.Android) {
						for (int i=0; i< Input.touchCount; i++) {
							
							
							Touch touch = Input.touches [i];
							Acc = Input.GetTouch (i).position;
							if (isPaused == false) {
								
								// Touch coordinates start at the bottom-left; this zone matches
								// the left button's layout from Start, and the next matches the
								// right button's.
								if (Acc.x < Screen.width / 7 + Screen.width / 20
								    && Acc.y < Screen.width / 7 + Screen.width / 20) {
									inputSteer = -1;
								}
								
								if (Acc.x > Screen.width / 7 + Screen.width / 20 * 2 && Acc.x < Screen.width / 7 * 2 + Screen.width / 20 * 2 
								    && Acc.y < Screen.width / 7 + Screen.width / 20) {
									inputSteer = 1;
								}
								// A touch on the right edge at a middle height brakes or reverses.
								if (Acc.x > Screen.width / 1.2f && Acc.y > Screen.height / 4 && Acc.y < Screen.height / 2) {
									inputTorque = -1;
								}
								// Pausing by touch reacts to a held (Stationary) touch on the
								// pause button, not to the first tap.
								if (touch.phase == TouchPhase.Stationary && buttonPause.HitTest (touch.position) && (isPaused == false)) {
									Time.timeScale = 0f;
									Vector3 temp = pausedMenu.transform.position;
									temp.z = -1;
									pausedMenu.transform.position = temp;
									pausedMenu.pixelInset = new Rect (-Screen.width / 4, -Screen.height / 4, Screen.width / 2, Screen.height / 2);
									pausePlayButton.pixelInset = new Rect (Screen.width / 5 - Screen.width / 7, -Screen.height / 5, Screen.width / 7, Screen.height / 7);
									pauseExitButton.pixelInset = new Rect (-Screen.width / 5, -Screen.height / 5, Screen.width / 7, Screen.height / 7);
									buttonUp.pixelInset = new Rect (0, 0, 0, 0);
									buttonDown.pixelInset = new Rect (0, 0, 0, 0);
									buttonLeft.pixelInset = new Rect (0, 0, 0, 0);
									buttonRight.pixelInset = new Rect (0, 0, 0, 0);
									
									isPaused = true;
								}
								// Tapping the start overlay sets normal time and hides it.
								if (touch.phase == TouchPhase.Began && buttonGo.HitTest (touch.position)) {
									Time.timeScale = 1f;
									buttonGo.pixelInset = new Rect (0, 0, 0, 0);

								}
							}
							else if(isPaused == true) {
								if (touch.phase == TouchPhase.Began && pausePlayButton.HitTest (touch.position)) {
									Time.timeScale = 1f;

									AdmobAd.Instance().ShowInterstitialAd();

									pausedMenu.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									pausePlayButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									pauseExitButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);
									
																
									buttonUp.pixelInset = buttonUpInset;
									buttonDown.pixelInset = new Rect (Screen.width / 2.6f, -Screen.height / 6, Screen.width / 10, Screen.width / 10);
									buttonLeft.pixelInset = new Rect (-Screen.width / 2 + Screen.width / 20, -Screen.height / 2 + Screen.width / 40, Screen.width / 7, Screen.width / 7);
									buttonRight.pixelInset = new Rect (-Screen.width / 2 + Screen.width / 20 + Screen.width / 7, -Screen.height / 2 + Screen.width / 40, Screen.width / 7, Screen.width / 7);
									
									isPaused = false;
								}
								
								if (touch.phase == TouchPhase.Began && pauseExitButton.HitTest (touch.position)) {
									// timeScale is global and survives scene loads, so it is reset
									// before loading the garage.
									Time.timeScale = 1f;

									AdmobAd.Instance().ShowInterstitialAd();

									Application.LoadLevel ("garage");
									
								}
							}
							
						}
					}

				}
			} else {
				// A dead car gets no input, and SetValuesToColliders also stops updating its
				// wheels.
				inputSteer = 0;
				inputTorque = 0;
			}
		}
		public void CalculateStiffness ()
		{
			
			Vector3 localVel = transform.InverseTransformDirection (rigidbody.velocity);
			
			
			// Speed is wheel rpm × circumference × 60 / 1000. With a radius of 0.35 m, 500 wheel
			// rpm gives 0.35·2·3.14·500·60/1000 ≈ 65.9 km/h.
			carSpeedKPH = (engineRPM / gearRatio [currentGear]) * wColDrive [0].radius * 2 * 3.14f * 60 / 1000;
			sqrVelx = localVel.x * localVel.x;
			sqrvelz = localVel.z * localVel.z ;
			if (Mathf.Abs (carSpeedKPH) > 10) {
					// Steering narrows with speed: at 60 km/h the limit is 40 - 20 = 20°, and at
					// 100 km/h it would be 6.7°, which is raised to minSteer (10).
					steer = maxSteer - Mathf.Abs (carSpeedKPH / 3 );
				
			} else {
				steer = maxSteer ;
			}

			if (steer < minSteer) {
				steer = minSteer;
			}

			if (Mathf.Abs (carSpeedKPH) < 5 && inputTorque == 0) {						//Если скорость машины менее 5 км/ч и нет инпута
				wfcS.extremumValue = 1500;													//то бороздку не гнем
				wfcS.asymptoteValue = 750;
			} else {
				// Sideways grip falls with the square of lateral speed: sliding at 5 m/s gives 300
				// - 25 = 275.
				wfcS.extremumValue = Mathf.Clamp (frictionSidewaysExtremumValue - this.sqrVelx,0,frictionSidewaysExtremumValue);
			wfcS.asymptoteValue = Mathf.Clamp(frictionSidewaysExtremumValue / 2 - this.sqrVelx / 2,0,frictionSidewaysExtremumValue / 2 );
				
				
			}




			if (Mathf.Abs (this.sqrvelz) < 1 && inputTorque == 0) {						//Если машина стоит и не едет
				wfcF.extremumValue = 2500;													
				wfcF.asymptoteValue = 1250;
			} else {
				// Forward grip falls three times as fast with forward speed squared: at 10 m/s,
				// 300 - 300 = 0, which is clamped to the minimum of 100.
				wfcF.extremumValue = Mathf.Clamp (frictionForwardExtremumValue - this.sqrvelz*3f, frictionForwardMinValue, frictionForwardExtremumValue);
				wfcF.asymptoteValue = Mathf.Clamp (frictionForwardExtremumValue / 2 - this.sqrvelz* 3 / 2, frictionForwardMinValue / 2,frictionForwardExtremumValue/2);
			}

			// The sideways values only have a floor of 0 above, so the configured minimum is
			// applied here.
			if (wfcS.extremumValue < frictionSidewaysMinValue) {
				wfcS.extremumValue = frictionSidewaysMinValue;
			}
			
			if (wfcS.asymptoteValue < frictionSidewaysMinValue / 2) {
				wfcS.asymptoteValue = frictionSidewaysMinValue / 2;
			}
			
			// Driven and steered wheels get the same curves; wheels in neither list keep their
			// own.
			foreach (WheelCollider Wheel in wColDrive) {
				Wheel.forwardFriction = wfcF;
				Wheel.sidewaysFriction = wfcS;
			}
			foreach (WheelCollider Wheel in wColSteer) {
				Wheel.sidewaysFriction = wfcS;
				Wheel.forwardFriction = wfcF;
			}
			
		
		}
		/// <summary>
		/// Slip points and stiffness set here persist; CalculateStiffness rewrites only the
		/// extremum and asymptote values each step.
		/// </summary>
		public void SetupWheelFrictionCurve ()
		{
			wfcF = new WheelFrictionCurve();
			wfcF.extremumSlip = 1;
			wfcF.extremumValue = 300;
			wfcF.asymptoteSlip = 2;
			wfcF.asymptoteValue = 150;
			wfcF.stiffness = 0.99f;
			
			wfcS = new WheelFrictionCurve();
			wfcS.extremumSlip = 1;
			wfcS.extremumValue = 300;
			wfcS.asymptoteSlip = 2;
			wfcS.asymptoteValue = 150;
			wfcS.stiffness = 1f;
		}
		public void ShiftGears ()
		{
			averageWheelRPM = 0;
			wheelDriveCount = 0;
			
			foreach (WheelCollider Wheel in wColDrive)
			{
				averageWheelRPM += Wheel.rpm;
				wheelDriveCount += 1;
			}
			
			// Engine RPM is the average driven-wheel rpm times the current gear ratio.
			engineRPM = (averageWheelRPM / wheelDriveCount) * gearRatio [currentGear];
			
			
			if (Mathf.Abs (engineRPM) < xxEngineRPM) {
				audio.pitch = 0.3f;
				
			}else{
				// Pitch follows RPM as a fraction of the maximum: 2500 of 5000 gives 0.5. Below
				// idle, the pitch is held at 0.3.
				audio.pitch = Mathf.Abs (engineRPM / maxEngineRPM);
			}
			if (engineRPM > maxEngineRPM)
			{
				if (currentGear < gearRatio.Length - 1)
				{
					if (canShiftUp == true)
					{
						// An upshift idles the engine for shiftDelay and blocks downshifts for
						// deltaTimeShift, so the RPM drop that follows cannot shift straight back.
						currentGear++;
						isNeutral = true;
						canShiftDown = false;
						startTimeShiftDown = Time.time;
						startTimeShiftDelay = Time.time;
					}
				}
				else
				{ // Если машина на последней передаче и обороты двигателя больше допустимых, то тормозим
					// At top gear and over the limit the engine gives almost no torque, and the
					// early return skips the timers and startRPM for this step.
					engineTorque = 0.01f;
					isOverRPM = true;					
					return;
				}
			}
			else if (engineRPM < minEngineRPM)
			{
				isOverRPM = false;
				if (currentGear > 0 && canShiftDown == true)
				{
					// The mirror of an upshift: upshifts are blocked for the cooldown.
					currentGear--;
					isNeutral = true;
					canShiftUp = false;
					startTimeShiftUp = Time.time;
					startTimeShiftDelay = Time.time;
					engineTorque = 0.01f;
				}
			}
			
			if (engineRPM > xxEngineRPM && Mathf.Abs (engineRPM) < maxEngineRPM)
			{
				
				isOverRPM = false;
				
				if (isNeutral == false)
				{
					
					// Linear torque curve: at 2850 RPM with idle 700 and max 5000, torque is
					// 250·2150/4300 + 250 = 375.
					engineTorque = (maxEngineTorque - minEngineTorque) * (engineRPM - xxEngineRPM) / (maxEngineRPM - xxEngineRPM) + minEngineTorque;
					
					startRPM += engineRPM - startRPM ;
					
					
					isOverRPM = false;
					
				}
				else
				{
					engineTorque = 0.01f;
					startRPM = engineRPM;
				}
				
			}
			else if (engineRPM < xxEngineRPM)
			{//Двигатель провалился ниже минимальных оборотов
				engineTorque = minEngineTorque;
				
			}
			else
			{
				engineTorque = minEngineTorque;
			}

			// Caps reverse speed at 40 km/h by cutting drive torque.
			if (carSpeedKPH < -40 ) {
				engineTorque = 0;

			}

			// Cooldowns end here, after the torque choice, so a shift affects this step's torque
			// first.
			if (Time.time > startTimeShiftUp + deltaTimeShift)
			{
				canShiftUp = true;
			}
			if (Time.time > startTimeShiftDown + deltaTimeShift)
			{
				canShiftDown = true;
			}
			if (Time.time > startTimeShiftDelay + shiftDelay)
			{
				isNeutral = false;
			}

			// Also cuts torque when a negative RPM exceeds the limit in size, which the upshift
			// test above does not catch.
			if (Mathf.Abs (engineRPM) > maxEngineRPM) {
				engineTorque = 0.01f;
			}
			
			startRPM = engineRPM;




		}
		private void NavigateTowardsWaypoint ()
		{
			
			if (target.Length > 0)
			{	
				if (isRear == false){
					// The target is flattened to the car's own height, so slopes do not affect
					// steering.
					RelativeWaypointPosition = transform.InverseTransformPoint (new Vector3 (target [currentWaypoint].transform.position.x, transform.position.y, target [currentWaypoint].transform.position.z));
					
					if (human == false){
						// Steering is the sine of the angle to the target: a waypoint at local (3,
						// 0, 4) gives 0.6.
						inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
						// Full throttle unless the waypoint is exactly to the side.
						if(Mathf.Abs(inputSteer) < 1f){
							inputTorque = 1;
						}else{
							inputTorque = 0;
						}
					}
				}
				
				// Forward speed below about 3.16 m/s (squared speed 10) counts as stuck.
				if (sqrvelz < 10) {

					if (isStop == false){
						isStop = true;
						stopTime = Time.time;
					}
					else if (((Time.time - stopTime) > stopCount) && isRear == false){
						
						inputTorque = -1;
						// When stuck for stopCount seconds, the car reverses with opposite
						// steering. While isRear is set, the block above is skipped, so this input
						// holds for rearCount seconds.
						inputSteer = -RelativeWaypointPosition.x/RelativeWaypointPosition.magnitude;
						isRear = true;
						rearTime = Time.time;
					}
					
				} else {
					stopTime = Time.time;
					isStop = false;
				}
				if (isRear == true && (Time.time - rearTime) > rearCount){
					isRear = false;
					isStop = false;
				}

				// The distance is measured in 3D, unlike the flattened steering target, and lowers
				// the progress score in Update.
				waypointDistance = Vector3.Distance (transform.position,target[currentWaypoint].transform.position);
			}
		}
	}
