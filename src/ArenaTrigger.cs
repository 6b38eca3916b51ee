/*
 * Raises a tBall's drag to 17 while it is inside this trigger, and sets it back to 0.7 when it
 * leaves.
 */
using UnityEngine;

public class ArenaTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "tBall"){
			other.gameObject.rigidbody.drag = 17.0f;
		}
	}
	
	void OnTriggerExit(Collider other){
		
		if(other.gameObject.tag == "tBall"){
			other.gameObject.rigidbody.drag = 0.7f;
		}
	}
}
