/*
 * Handles the next button on a player config screen. On release it stores the current player's
 * data, marks that ball color as taken and moves the highlight to the first free color. It then
 * slides the current config screen out and the next one in with a default nickname, and passes the
 * next player number to GameControl.
 */
using UnityEngine;

public class boton_proximo : touchControl {

	void Awake () {
		Rect size = guiTexture.pixelInset;		
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
		
		Transform aux = transform.parent.FindChild("boton_proximo");
		size = aux.gameObject.guiTexture.pixelInset;
		aux.gameObject.guiTexture.pixelInset = new Rect(0,0,
															size.width*Screen.width/480.0f,
															size.height*Screen.height/320.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(OnTouchDown(gameObject.guiTexture))
		{
			changeToOverColor();
		}
		else if(OnTouchUp())
		{
			changeToNormalColor();
			nextPlayerConfig();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		nextPlayerConfig();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void nextPlayerConfig(){

		//Set Current Player Data
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		// Saves before the color is marked taken, using the still-current selection.
		gc.setPlayer(PlayerKeyboardInput.nickname,ballColorChoice.currColorIdx);
		
		//Marcate ColorBall as used
		GameObject colorButton = GameObject.FindWithTag("tBallColorButtons");
		// Greys out the button whose name matches the chosen color and flags its index as taken,
		// so ballColorChoice refuses it for later players.
		foreach(Transform ch1 in colorButton.transform){
			if(ch1.gameObject.name == ballColorChoice.currColorName){
				ch1.gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);
				ballColorChoice.colorsActive[ballColorChoice.currColorIdx]=1;
				break;
			}		
		}
		
		//Marcate first new avaiable color
		foreach(Transform ch1 in colorButton.transform){
			if(ch1.gameObject.name == "colorChoiceblurbola"){
				// Scans indexes 0 to 7 for the first untaken color; e.g. with white and orange
				// taken it lands on fucsia at index 2. If all colors are taken, the highlight and
				// selection stay unchanged.
				for(int i=0;i<8;i++){
					if(ballColorChoice.colorsActive[i]==0){
						ch1.position = ballColorChoice.colorPos[i]; 
						ballColorChoice.currColorIdx = i;
						ballColorChoice.currColorName = ballColorChoice.colorName[i];
						break;
					}
				}
				break;
			}
		}
		colorButton.GetComponent<Animation>().Play("allColorBallsToLeftIn");
		
		
		//Turn off (desactive) current playerConfig
		int currPlayer = gc.getCurrPlayer();
		
		// Only players 1 to 3 advance to another screen. For player 4 or any other value no screen
		// changes, though PlayerConfig still receives currPlayer+1.
		switch(currPlayer){
			
			case 1: GameObject ant1 = GameObject.FindWithTag("tPlayerConfig");
					ant1.GetComponent<Animation>().Play("moveToLeftOut");
					ant1.GetComponent<PlayerKeyboardInput>().enabled = false;
					
					GameObject curr1 = GameObject.FindWithTag("tPlayerConfig2");
					curr1.GetComponent<Animation>().Play("moveToLeftIn");
					curr1.GetComponent<PlayerKeyboardInput>().enabled = true;
					// Overwrites the shared static nickname so the next screen's field starts with
					// the default name for player 2 rather than the previous player's text.
					PlayerKeyboardInput.nickname = gc.getDefaultPlayerName()+" 2";
					break;
					
			case 2: GameObject ant2 = GameObject.FindWithTag("tPlayerConfig2");
					ant2.GetComponent<Animation>().Play("moveToLeftOut");
					ant2.GetComponent<PlayerKeyboardInput>().enabled = false;
					
					GameObject curr2 = GameObject.FindWithTag("tPlayerConfig3");
					curr2.GetComponent<Animation>().Play("moveToLeftIn");
					curr2.GetComponent<PlayerKeyboardInput>().enabled = true;
					PlayerKeyboardInput.nickname = gc.getDefaultPlayerName()+" 3";
					break;
					
			case 3: GameObject ant3 = GameObject.FindWithTag("tPlayerConfig3");
					ant3.GetComponent<Animation>().Play("moveToLeftOut");
					ant3.GetComponent<PlayerKeyboardInput>().enabled = false;
					
					GameObject curr3 = GameObject.FindWithTag("tPlayerConfig4");
					curr3.GetComponent<Animation>().Play("moveToLeftIn");
					curr3.GetComponent<PlayerKeyboardInput>().enabled = true;
					PlayerKeyboardInput.nickname = gc.getDefaultPlayerName()+" 4";
					break;
			default:
					break;
		}
		
		gc.PlayerConfig((currPlayer+1),transform.parent);	
	}
}
