/*
 * Rescales each child text of the score window from a 480x320 layout. It gives each a bold font at
 * the stored size nearest a scaled target: 12 for the nickname child, 13 for all others.
 */
using UnityEngine;

// Resize Window with all the scores info

public class resizeScoreText : MonoBehaviour {
	
	GameControl srcControl;

	void Awake () {
		Transform t = Camera.main.transform;
		srcControl = t.gameObject.GetComponent("GameControl") as GameControl;
		int font = findFontIdx(12);
		int font2 = findFontIdx(13);
		foreach(Transform child in transform){
			Vector2 v = child.guiText.pixelOffset;
			child.guiText.pixelOffset = new Vector2(v.x*Screen.width/(float)480, v.y*Screen.height/(float)320);
			if (child.name != "nickname") {
				child.guiText.font = Resources.Load("Fonts/arialbd"+srcControl.sizes[font2]) as Font;
			} else {
				child.guiText.font = Resources.Load("Fonts/arialbd"+srcControl.sizes[font]) as Font;
			}
		}
	}
	
	int findFontIdx (int f) {
		float s = (float)Mathf.FloorToInt(f*Screen.height/(float)320);
		int low = 0, lowDif = 1000;
		// Returns the index of the first size with the smallest distance, so at height 640 the
		// target for 12 is 24; with no sizes, index 0 comes back.
		for (int i=0; i<srcControl.sizes.Length; i++) {
			int dif = (int)Mathf.Abs(srcControl.sizes[i]-s);
			if (dif < lowDif) {
				lowDif = dif;
				low = i;
			}
		}
		return low;
	}
}
