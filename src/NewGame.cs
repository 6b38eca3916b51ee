/*
 * A start-screen button that dims while pressed and, on touch or mouse release, resets the screens
 * for a new game. On release it hides the stats and button groups, rearranges the screens, then
 * starts the GameControl wait coroutine on the main camera.
 */
using UnityEngine;

// New Game Button on Starting Screen

public class NewGame : touchControl {
	
	void Awake () {
		Rect currPos = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0, 0, currPos.width*Screen.width/(float)480, currPos.height*Screen.height/(float)320);
	}
	
	void Update () {
		if (OnTouchDown(gameObject.guiTexture)) {
			changeToOverColor();
		} else if (OnTouchUp()) {
			changeToNormalColor();
			goToMainMenuNewGame();
		}
	}
	
	void OnMouseDown () {
		changeToOverColor();
	}
	
	void OnMouseUp () {
		changeToNormalColor();
		goToMainMenuNewGame();
	}
	
	void changeToOverColor () {
		// The pressed tint raises alpha to 0.2 from the normal 0.
		gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
	}
	
	void changeToNormalColor () {
		gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
	}
	
	void goToMainMenuNewGame () {
		GameObject gs = GameObject.FindWithTag("tStats");
		// Deactivating recursively and then reactivating only the root leaves tStats active with
		// all its descendants inactive; the same is then done to this button's parent.
		gs.SetActiveRecursively(false);
		gs.active = true;
		Transform parent = transform.parent;
		parent.gameObject.SetActiveRecursively(false);
		parent.gameObject.active = true;
		GameObject go = GameObject.FindWithTag("tScreens");
		foreach (Transform child in go.transform) {
			// Only the starting screen stays active. The main menu is parked at x 0 and the other
			// listed screens at x 2, all inactive, while children with any other tag are left
			// untouched.
			if (child.tag == "tStartingScreen") {child.position = new Vector3(0,0,1); child.gameObject.active=true;}
			else if (child.tag == "tGroupPlay") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
			else if (child.tag == "tMainMenu") {child.position = new Vector3(0,0,1); child.gameObject.active=false;}
			else if (child.tag == "tPlayerConfig") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
			else if (child.tag == "tPlayerConfig2") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
			else if (child.tag == "tPlayerConfig3") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
			else if (child.tag == "tPlayerConfig4") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
			else if (child.tag == "tHowManyHolesScreen") {child.position = new Vector3(2,0,1); child.gameObject.active=false;}
		}
		GameObject go2 = GameObject.FindWithTag("MainCamera");
		GameControl gc = go2.GetComponent("GameControl") as GameControl;
		gc.StartCoroutine(gc.newGameWaiting());
	}
	
}
