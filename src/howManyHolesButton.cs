using UnityEngine;

/// <summary>
/// Holes18 (mode 0) or Holes9 (mode 2, holes 10 to 18): sets the game mode and starts the match
/// after the starting screen.
/// </summary>
public class howManyHolesButton : touchControl {
	
	public int mode;
	
	void Awake () {
		Rect size = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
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
			startGame();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		startGame();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void startGame()
	{
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		gc.GameMode = mode;
		
		Transform aux = transform.parent;
		aux.gameObject.SetActiveRecursively(false);
		aux.gameObject.active = true;
		
		//Activate starting screen
		GameObject screens = GameObject.FindWithTag("tScreens");
		foreach(Transform ch3 in screens.transform)
		{
			if(ch3.tag == "tStartingScreen"){
				ch3.gameObject.active = true;
				ch3.position = new Vector3(0,0,1.0f);
			}
			else if(ch3.tag=="tMainMenu"){
				ch3.gameObject.SetActiveRecursively(false);
			}
			else{
				ch3.gameObject.active = false;
			}
		}
		
		// Run on GameControl so the coroutine outlives these hidden buttons.
		gc.StartCoroutine(gc.waitStartingScreen());
	}
}
