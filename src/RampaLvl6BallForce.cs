/*
 * A tBall nearly stopped on this collider, below speed 0.025, is given velocity 1 along world +x.
 */
using UnityEngine;

public class RampaLvl6BallForce : MonoBehaviour {
	
	void OnCollisionStay(Collision collision){
		if(collision.collider.gameObject.tag == "tBall" ){
			if(collision.collider.gameObject.rigidbody.velocity.magnitude < 0.025f ){ 
				collision.collider.gameObject.rigidbody.velocity = 1.0f*Vector3.right;
				print ("hola");
			}
		}
	}
}
