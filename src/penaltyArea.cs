/*
 * Anything entering the trigger destroys a tBall-tagged object and opens GameControl's penalty
 * window.
 */
using UnityEngine;

public class penaltyArea : MonoBehaviour {

	void OnTriggerEnter() {
		Destroy(GameObject.FindWithTag("tBall"));
		GameObject go = GameObject.FindWithTag("MainCamera");
		GameControl gc = go.GetComponent("GameControl") as GameControl;
		gc.showPenaltyWindow();
	}
}
