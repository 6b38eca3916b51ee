/*
 * Lets a player pick a ball color. On touch or mouse down, a color button selects its color if no
 * earlier player has taken it, and moves the blur highlight to that color's slot. The static
 * arrays built in Start hold the slot positions, names and taken flags that boton_proximo and
 * boton_continuar read.
 */
using UnityEngine;

public class ballColorChoice : touchControl {
	
	public GUITexture blur;
	public static int currColorIdx;
	public static string currColorName;
	/// <summary>
	/// colorPos, colorName and colorsActive share indexes 0 to 7; a 1 in colorsActive marks that
	/// color as taken.
	/// </summary>
	public static Vector3[] colorPos;
	public static string[] colorName;
	public static int[] colorsActive;
	
	void Awake () {
		Rect size = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
	}
	
	void Start () {
		// Start runs on each object carrying this script, so these statics are rebuilt and every
		// taken flag is cleared once per such object.
		colorPos = new Vector3[8];
		colorPos[0] = new Vector3(0.45f,0.30f,3);
		colorPos[1] = new Vector3(0.55f,0.30f,3);
		colorPos[2] = new Vector3(0.65f,0.30f,3);
		colorPos[3] = new Vector3(0.75f,0.30f,3);
		colorPos[4] = new Vector3(0.85f,0.30f,3);
		
		colorPos[5] = new Vector3(0.50f,0.15f,3);
		colorPos[6] = new Vector3(0.60f,0.15f,3);
		colorPos[7] = new Vector3(0.70f,0.15f,3);
		
		colorName = new string[8];
		colorName[0] = "white";
		colorName[1] = "orange";
		colorName[2] = "fucsia";
		colorName[3] = "coldBlue";
		colorName[4] = "lightGreen";
		colorName[5] = "yellow";
		colorName[6] = "lightBlue";
		colorName[7] = "gray";
		
		colorsActive = new int[8];
		for(int i=0;i<8;i++){
			colorsActive[i] = 0;
		}
		
		currColorIdx = 0;
		currColorName = "white";
	}
	
	// Update is called once per frame
	void Update () {
		if(OnTouchDown(gameObject.guiTexture))
		{
			chooseBallColor();
			tState = touchStates.up;
		}
	}
	
	void OnMouseDown()
	{
		chooseBallColor();
	}
	
	void chooseBallColor(){
		
		// A button whose color is taken, or whose name matches none of these, leaves currColorIdx
		// unchanged, so the highlight stays on the current choice.
		if(gameObject.name == "white" && colorsActive[0] == 0){
			currColorIdx = 0;
		}
		else if(gameObject.name == "orange" && colorsActive[1]==0){
			currColorIdx=1;
		}
		else if(gameObject.name == "fucsia" && colorsActive[2]==0){
			currColorIdx=2;
		}
		else if(gameObject.name == "coldBlue" && colorsActive[3]==0){
			currColorIdx=3;
		}
		else if(gameObject.name == "lightGreen" && colorsActive[4]==0){
			currColorIdx=4;
		}
		else if(gameObject.name == "yellow" && colorsActive[5]==0){
			currColorIdx=5;
		}
		else if(gameObject.name == "lightBlue" && colorsActive[6]==0){
			currColorIdx=6;
		}
		else if(gameObject.name == "gray" && colorsActive[7]==0){
			currColorIdx=7;
		}
		blur.transform.position = colorPos[currColorIdx];
		currColorName = colorName[currColorIdx];
	}
}
