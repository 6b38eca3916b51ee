using UnityEngine;

// Stretch screen GuiTextures over the whole screen
// and reposition the version text on the main menu

public class ResizeScreens : MonoBehaviour {
	
	void Awake () {
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		if (gameObject.name == "ScreenMainMenu") {
			Transform vText = transform.FindChild("VersionText");
			Vector2 v = vText.guiText.pixelOffset;
			// The offset is authored for a 480x320 layout; an offset of (10, 8) becomes (20, 16)
			// on 960x640.
			vText.guiText.pixelOffset = new Vector2(v.x*Screen.width/(float)480, v.y*Screen.height/(float)320);
		}
	}
}
