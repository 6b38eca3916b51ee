/*
 * Mouse aiming at a fixed speed. A press records the start, and a drag sets the direction as start
 * minus current, with screen y as world z. A release after a drag longer than 0.01 has the next
 * Update set the velocity to 2 along that direction. On wall hits the velocity is mirrored about
 * the first contact normal, and the values are logged.
 */
using UnityEngine;

public class BallWithInnerPhysics : MonoBehaviour {

	private Vector3 dirDisparo;
	private Vector3 posIni;
	
	private bool ajDisparo;
	private bool moving;
	
	private float ForceScale = 2.0f;
	
	// Update is called once per frame
	void Update () {
		if(moving){
			// Speed is 2 whatever the drag length, since the direction is normalized.
			rigidbody.velocity = ForceScale*dirDisparo.normalized;
			moving = false;
		}
	}
	
	void OnMouseDown(){
		iniciarDisparo();
	}
	
	void OnMouseDrag(){
		if(ajDisparo){
			ajustarDisparo();
		}
	}
	
	void OnMouseUp(){
		if(ajDisparo && dirDisparo.magnitude>0.01f){
			finalizarDisparo();
		}
	}
	
	void iniciarDisparo(){
		posIni.x = Input.mousePosition.x;
		posIni.z = Input.mousePosition.y;
		dirDisparo = Vector3.zero;
		
		ajDisparo = true;
	}
	
	void ajustarDisparo(){
		dirDisparo = posIni - new Vector3(Input.mousePosition.x,0,Input.mousePosition.y);
	}
	
	void finalizarDisparo(){
		ajDisparo = false;
		moving = true;
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.collider.gameObject.tag == "tWall"){
			foreach(ContactPoint contact in collision.contacts){
				print(collision.relativeVelocity);
				Vector3 reflectedV = Vector3.Reflect(rigidbody.velocity, contact.normal);
				print("before=" + rigidbody.velocity.magnitude);
				print("after =" + reflectedV.magnitude);
				rigidbody.velocity = reflectedV;
				print(reflectedV);
				break;
			}
		}
	}
}
