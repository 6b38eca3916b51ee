/*
 * Handles the continue button on a player config screen. On release it stores the current player's
 * nickname and ball color in GameControl. It then slides that player's config screen out and the
 * how-many-holes screen in, and swaps which button sets are visible.
 */
using UnityEngine;

public class boton_continuar : touchControl {

	// Use this for initialization
	void Awake () {
		Rect size = guiTexture.pixelInset;		
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
		
		// Also rescales the sibling named boton_continuar under the same parent.
		Transform aux = transform.parent.FindChild("boton_continuar");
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
			goToHowManyHoles();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		goToHowManyHoles();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void goToHowManyHoles(){

		//Set Current Player Data
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		int currPlayer = gc.getCurrPlayer();
		
		//Get PlayerConfig screen currpPlayer
		GameObject screenPlayerConfig;
		
		
		// Selects the config screen tagged for players 1 to 4 and slides it out. Any other number
		// falls back to the player 1 screen without animating it; that screen is still needed
		// below to disable its input.
		switch(currPlayer){
			
			case 1: screenPlayerConfig = GameObject.FindWithTag("tPlayerConfig");
					screenPlayerConfig.GetComponent<Animation>().Play("moveToLeftOut");
					break;
					
			case 2: screenPlayerConfig = GameObject.FindWithTag("tPlayerConfig2");
					screenPlayerConfig.GetComponent<Animation>().Play("moveToLeftOut");
					break;
					
			case 3: screenPlayerConfig = GameObject.FindWithTag("tPlayerConfig3");
					screenPlayerConfig.GetComponent<Animation>().Play("moveToLeftOut");
					break;
					
			case 4: screenPlayerConfig = GameObject.FindWithTag("tPlayerConfig4");
					screenPlayerConfig.GetComponent<Animation>().Play("moveToLeftOut");
					break;
			default:
					screenPlayerConfig = GameObject.FindWithTag("tPlayerConfig");
					break;
		}
		
		GameObject HowManyHoles = GameObject.FindWithTag("tHowManyHolesScreen");
		Animation myAnim = HowManyHoles.GetComponent("Animation") as Animation;
		myAnim.Play("moveToLeftIn");
		
		Transform aux = transform.parent;
		// Deactivates the parent recursively, then reactivates only the parent itself, hiding this
		// button and its siblings.
		aux.gameObject.SetActiveRecursively(false);
		aux.gameObject.active = true;
				
		//Reactive BallColor, NixView buttons
		GameObject colorButton = GameObject.FindWithTag("tBallColorButtons");
		// Same pattern for the color buttons: the container stays active while its children are
		// hidden.
		colorButton.SetActiveRecursively(false);
		colorButton.active = true;
		screenPlayerConfig.GetComponent<PlayerKeyboardInput>().enabled = false;
		
		//User HOWMnayHOLES buttons
		GameObject howManyButtons = GameObject.FindWithTag("tHowManyHolesButtons");
		howManyButtons.SetActiveRecursively(true);
		
		// Saves the player last, using the static nickname and selected color index shared with
		// PlayerKeyboardInput and ballColorChoice.
		gc.setPlayer(PlayerKeyboardInput.nickname,ballColorChoice.currColorIdx);
		
	}
}
