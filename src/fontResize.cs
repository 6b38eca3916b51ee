using UnityEngine;

// Get a correct font size from a list in the Game Control
// and place the text on here

public class fontResize : MonoBehaviour {
	
	void Awake () {
		GameObject go = GameObject.FindWithTag("MainCamera");
		GameControl g = go.GetComponent("GameControl") as GameControl;
		// The target size is 16 scaled by screen height and floored, e.g. 24 on a 480-high screen.
		float s = (float)Mathf.FloorToInt(16*Screen.height/(float)320);
		int low = 0, lowDif = 1000;
		// Keeps the first closest entry on ties, and index 0 if sizes is empty, which then fails
		// on lookup.
		for (int i=0; i<g.sizes.Length; i++) {
			int dif = (int)Mathf.Abs(g.sizes[i]-s);
			if (dif < lowDif) {
				lowDif = dif;
				low = i;
			}
		}
		guiText.font = Resources.Load("Fonts/arialbd"+g.sizes[low]) as Font;
	}
}
