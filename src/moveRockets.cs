/*
 * Steers a spawned rocket each frame toward the transform RocketGunRay shares statically and, on a
 * trigger contact after its 0.2-second arming delay, spawns an explosion and removes itself.
 */
using UnityEngine;

public class moveRockets : MonoBehaviour {

	public float speedBolt;

	private Transform target;

	public GameObject exp;

	float timer = 0.2f;

	// Use this for initialization
	void Start () {
		
		target = RocketGunRay.myTransform;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(target);

		Destroy(gameObject, 3.0f);

		timer -= Time.deltaTime;

			
		rigidbody.velocity = transform.forward * speedBolt;
	}
	void OnTriggerEnter(Collider col){
		RocketGunRay.myTransform = null;
		if(timer <= 0){
			
			Instantiate(exp, transform.position , transform.rotation);
			Destroy (gameObject);
		}
	}
}
