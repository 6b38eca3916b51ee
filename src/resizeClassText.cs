/*
 * Places one of two rank texts by object name and picks the stored font size nearest a scaled
 * target. The final offset is kept in restPos for other code.
 */
using UnityEngine;

// Reposition and resize the Score Rank Text
// at the score summary

public class resizeClassText : MonoBehaviour {
	
	[System.NonSerialized]
	public Vector2 restPos;
	
	void Awake () {
		Vector2 v = guiText.pixelOffset;
		if (name == "ScoreClassText") {
			// Integer arithmetic truncates, so an 854-wide screen gives 120*854/480 = 213; objects
			// with other names keep their offset.
			v.x = 120*Screen.width/480;
			v.y = 120*Screen.height/320;
			changeFont(32);
		} else if (name == "ScoreClassText2") {
			v.x = 120*Screen.width/480;
			v.y = 85*Screen.height/320;
			changeFont(16);
		}
		guiText.pixelOffset = v;
		restPos = v;
	}
	
	void changeFont (int f) {
		GameObject go = GameObject.FindWithTag("MainCamera");
		GameControl g = go.GetComponent("GameControl") as GameControl;
		float s = (float)Mathf.FloorToInt(f*Screen.height/(float)320);
		int low = 0, lowDif = 1000;
		for (int i=0; i<g.sizes.Length; i++) {
			int dif = (int)Mathf.Abs(g.sizes[i]-s);
			// Strict less-than keeps the earliest of tied sizes; f 32 at height 480 targets 48.
			if (dif < lowDif) {
				lowDif = dif;
				low = i;
			}
		}
		guiText.font = Resources.Load("Fonts/arialbd"+g.sizes[low]) as Font;
	}
}
