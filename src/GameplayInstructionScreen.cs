using UnityEngine;

/// <summary>
/// The in-game instruction pages: 0 to 2 before the first ball placement of a match, 3 after it.
/// </summary>
public class GameplayInstructionScreen : MonoBehaviour {
	
	public Texture2D[] screens;
	
	public void changeScreen(int k) {
		guiTexture.texture = screens[k];
	}
}
