/*
 * Only holds texture arrays assigned in the inspector; it has no logic.
 */
using UnityEngine;

public class VersionTextures : MonoBehaviour {

	public Texture2D[] gPlayTextures;
	
	public Texture2D [] scoreCardTex;
	
	public Texture2D [] scoreCardFinalTex;
}
