using UnityEngine;

public class tankGunRay : MonoBehaviour {
	private RaycastHit[] hits;
public int CarIndex;
	public int ammunitionGun;

	bool fireGun;

	public GameObject pointBulletsL;

	public GameObject bolt;
	public Transform Exp;

	public bool human;
	
	float RateFire = 0.15f;

	float pickupTimer;
	bool pickupTaken;

	Vector2 Acc;

	public GUIStyle Text;

	public GUITexture buttonFire;

	public AudioSource sound;

	// Use this for initialization
	void Start () {
		// Only the car whose CarIndex matches the saved carIndex is controlled by the player, and
		// the rest are AI.
		if (PlayerPrefs.GetInt ("carIndex") == CarIndex) {
						human = true;
				} else {
						human = false;
				}
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame decides afresh: no ray hit, or no touch, leaves the gun silent.
		fireGun = false;

		if(!human){
			// The ray starts just below the muzzle and reaches 30 units. Since RaycastAll gives
			// hits in no set order, whichever hit comes last decides fireGun.
			hits = Physics.RaycastAll(pointBulletsL.transform.position + Vector3.down /1.8f, transform.forward, 30);
			
			for (int i = 0; i < hits.Length; i++) {
				RaycastHit hit = hits[i];
				if(hit.transform.tag == "Player"){
					if(!human)
						fireGun = true;
				}else{
					fireGun = false;
				}
			}
		}

		if (human) {

			if (ammunitionGun <= 0) {
				buttonFire.pixelInset = new Rect (0, 0, 0, 0);
			}
			if (ammunitionGun > 0) {
				buttonFire.pixelInset = new Rect ((Screen.width / 3), -Screen.height / 2.21f, Screen.width / 7.5f,	Screen.width / 7.5f);
				if (Application.platform == RuntimePlatform.Android) {	
					for (int i = 0; i < Input.touchCount; ++i) {			

						Acc = Input.GetTouch(i).position;
						
						
						// Screen y counts from the bottom, so the fire zone is the rightmost sixth
						// below the top 29 percent. The last touch in the list decides.
						if (Acc.x > Screen.width / 1.2f && Acc.y < Screen.height / 1.4f) {  
							fireGun = true;
							 
						} else {
							sound.Stop();
							fireGun = false;
						}
					}
				}
			}
		}



		if (ammunitionGun <= 0) {
			fireGun = false;
		}
		if (ammunitionGun <= 0) {
			ammunitionGun = 0;
		}
		// The first shot comes after 0.15 seconds, then 2 seconds pass between shots. The timer
		// keeps running while not firing, so a late trigger fires at once.
		if (ammunitionGun != 0) {
						RateFire -= Time.deltaTime;

						if (RateFire <= 0) {
								if (fireGun) {
										
										Vector3 pos = pointBulletsL.transform.position; 
										Quaternion rot = pointBulletsL.transform.rotation;
					
										Instantiate (bolt, pos, rot);
					
										if (Exp != null) {
						
												Instantiate (Exp, pos, rot);
				
										}
										sound.Play();
										ammunitionGun -= 1;
					
										RateFire = 2.0f;
								}
						}
				}
						
		if(pickupTimer > 0){
			pickupTimer -= Time.deltaTime;

			if(pickupTimer <= 0){
				pickupTaken = false;
			}
		}
	}
	void OnGUI(){
	}
	void OnTriggerEnter (Collider col){
		// pickupTaken blocks pickups for 1 second, so a crate that triggers twice adds 5 only once.
		if(	col.tag == "ammunition" && !pickupTaken){
			ammunitionGun += 5;
			pickupTaken = true;
			pickupTimer = 1;
		}
	}
}
