using UnityEngine;

public class RocketGunRay : MonoBehaviour {

	// The rockets' shared target: the player last seen ahead, until a rocket's contact clears it.
	public static Transform myTransform;

	private RaycastHit[] hits;

	// Update is called once per frame
	void Update () {
		hits = Physics.RaycastAll(transform.position, transform.forward, 30);

		for (int i = 0; i < hits.Length; i++) {
			if(hits[i].transform.tag == "Player"){
				myTransform = hits[i].transform;
			}
		}
	}
}
