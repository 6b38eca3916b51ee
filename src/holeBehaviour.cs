/*
 * When a tBall enters the trigger, plays a sink sound, destroys the ball, swaps in the current
 * player's hole material, then has GameControl hide its banner and check scores.
 */
using UnityEngine;

public class holeBehaviour : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag != "tBall") {
			return;
		}
		GameObject go = GameObject.FindWithTag("MainCamera");
		GameControl gc = go.GetComponent("GameControl") as GameControl;

		AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("Audio/sink"), Camera.main.transform.position);
		Destroy(other.gameObject);
		renderer.material = (Material)Resources.Load("Materials/hole" + gc.getCurrPlayerMat());
		Resources.UnloadUnusedAssets();
		gc.deactivateBanner();
		gc.checkScoreClass();
	}
}
