/*
 * Anything entering this trigger is destroyed, after a splash sound plays at the camera and a
 * splash plane spawns at its position.
 */
using UnityEngine;

public class AguaTrigger : MonoBehaviour {
	
	public GameObject splashPlane;
	public AudioClip splash;
	
	void OnTriggerEnter(Collider other){
		AudioSource.PlayClipAtPoint(splash, Camera.main.transform.position);
		Instantiate(splashPlane,other.transform.position,Quaternion.Euler(0, 180, 0));
		Destroy (other.gameObject);	
	}
}
