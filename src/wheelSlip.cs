/*
 * Sizes a wheel's slip particles from its WheelCollider ground contact every physics step.
 * Sideways slip above 1.5 sets the emitter's maxSize to half of it, then forward slip above 1.5
 * overrides that with half of its own; with both at or below 1.5 maxSize becomes 0.
 */
using UnityEngine;
 
public class wheelSlip : MonoBehaviour {
	
	
public WheelCollider CorrespondingCollider;
public GameObject SlipPrefab;

bool isPlayingSideways = false;
bool isPlayingForward  = false;
private RaycastHit hit;
private Vector3 ColliderCenterPoint;
private WheelHit CorrespondingGroundHit;
private float emitSize = 0;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
	
		//  Car is skidding sideways
		emitSize = Mathf.Abs(CorrespondingGroundHit.sidewaysSlip);
		if( emitSize > 1.5f){
			if(SlipPrefab){
                SlipPrefab.particleEmitter.maxSize = emitSize / 2;
			}
		}else if(SlipPrefab){
            SlipPrefab.particleEmitter.maxSize = 0;
		}
		
		//  car is skiddings forward/backward
		emitSize = Mathf.Abs(CorrespondingGroundHit.forwardSlip);
		if(emitSize > 1.5f){
			if(SlipPrefab){
				SlipPrefab.particleEmitter.maxSize = emitSize / 2;

				SkidMesh();
			}
		}else if(SlipPrefab && Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) <= 1.5f){
						SlipPrefab.particleEmitter.maxSize = 0;
		}
	}
	void SkidMesh(){
		

	}
}
