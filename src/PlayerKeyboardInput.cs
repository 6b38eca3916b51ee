/*
 * Shows an editable nickname field for one player's config screen, prefilled with the default name
 * plus a player number taken from the object's name. The nickname is static, so every instance
 * shares one value.
 */
using UnityEngine;

public class PlayerKeyboardInput : MonoBehaviour {
	public static string nickname;
    public Rect pos;
    // Store a GUIStyle
    private GUIStyle myStyle;
	// Use this for initialization
	private float x = 500.0f;
    private float y = 160.0f;
	void Start () {
		
		int currPlayer;
		// Any object name other than the first three config screens counts as player 4.
		if(gameObject.name == "ScreenPlayerConfig"){
			currPlayer = 1;
		}
		else if(gameObject.name == "ScreenPlayer2Config"){
			currPlayer=2;
		}
		else if(gameObject.name == "ScreenPlayer3Config"){
			currPlayer=3;
		}
		else{
			currPlayer=4;
		}
		GameControl gc = Camera.main.GetComponent("GameControl") as GameControl;
		nickname = gc.getDefaultPlayerName()+" "+currPlayer;
		
        pos = new Rect(x, y*Screen.height/320.0f, 138*Screen.width/480, 22*Screen.height/320);
		
		// Picks the gc.sizes entry nearest the scaled height; e.g. on a 640-high screen realH is
		// 24, so a size of 24 wins with diff 0.
		float realH = Mathf.FloorToInt(12*Screen.height/320);
		int idx = 0;
		int diff = 1000;
		
		for(int i=0;i<gc.sizes.Length;i++){
			int aux = (int)Mathf.Abs(gc.sizes[i] - realH);
			if(aux<diff){
				diff = aux;
				idx = i;
			}
		}
		
		//Create a new GUIStyle
		myStyle = new GUIStyle();
		
		//Set the font of the GUIStyle
		myStyle.font = (Font)Resources.Load ("Fonts/arialbd"+(gc.sizes[idx]));
		
		myStyle.font.material.color = new Color(1,1,1);
	}
	
	void OnGUI () 
	{
        nickname = GUI.TextField(pos,nickname, 12, myStyle);
	}
	
	// Update is called once per frame
	void Update () {
	
        // Slides the field left by 30 pixels each frame until it is within 30/480 of the screen
        // width, then pins it at 15/480.
        if (pos.x > 30*Screen.width/480)
        {
            pos.x -= 30;            //Left
        }
        else 
        {
            pos.x = 15*Screen.width/480;
        }
	}
}
