/*
 * Runs a Unity mini-golf game through its menus, holes and score cards. Awake sets the language
 * index to 0 or 1, loads the text file and instantiates the matching UI hierarchy. Start then
 * builds the four Player records and the button heights for each player count. Play moves from
 * loadFirstOrTenLevel through createBall, PlaceBallFunctionality, addStroke and checkScoreClass to
 * the score cards, then to nextPlayer or nextLevel. These methods share currLevel, ballClone, the
 * 1-based currPlayer and the static 1-based onLevel, which indexes pares. setArrays must run
 * before any method that reads players or the button arrays.
 */
using System.Collections;
using UnityEngine;

public class GameControl : MonoBehaviour
{
	// This script sets the instantiation of the level prefabs and control the functionality throughout the game

	public static bool Instructions = true;
	/// <summary>
	/// Hole number, starting at 1. It builds the "Levels/level" + onLevel resource path and indexes
	/// pares and the score cells as onLevel-1.
	/// </summary>
	public static int onLevel = 1;
	public GameObject ball;
	/// <summary>
	/// Player count, expected to be 1 to 4; setNumberOfPlayers uses it as k-1 to index four-entry
	/// arrays.
	/// </summary>
	public static int nPlayers = 1;
	/// <summary>
	/// Same value as the literal 7 that checkMaxStrokesReached compares against.
	/// </summary>
	public const int maxStroke = 7;
	/// <summary>
	/// reset() sets this back to true.
	/// </summary>
	public static bool collidersReady = true;
	/// <summary>
	/// reset() sets this to 0 and PlaceBallFunctionality sets it to 3, matching the instruction
	/// screen each passes to changeScreen.
	/// </summary>
	public static int idxGamePlayInstText;
	public static bool initialBallPlaced;
	/// <summary>
	/// Index, 0 or 1, into gPlayTextures for the place-ball window. Several methods switch it to 1
	/// only when it is still 0, so the swap happens once until reset() restores 0.
	/// </summary>
	int currPlaceBallTexture = 0;
	/// <summary>
	/// currLevel is the live level instance; ballClone is the ball most recently made by
	/// createBall.
	/// </summary>
	GameObject currLevel,ballClone;
	/// <summary>
	/// loadFirstOrTenLevel starts at hole 10 when this is 2, otherwise at hole 1. The share message
	/// reports 18 holes for 0 and 9 for any other value.
	/// </summary>
	public int GameMode = 0;
	
	// Players
	int currPlayer=1;
	/// <summary>
	/// Par for each hole, indexed by hole-1; it needs an entry for every hole that can be reached,
	/// up to 18.
	/// </summary>
	public int[] pares;
	/// <summary>
	/// setArrays replaces this with four Player records; only the first nPlayers take part in play.
	/// </summary>
	public Player[] players;
	
	// For high resolution screens
	float[] ScardButtonPos,ScardFinalButtonPos,FaceBookButtonPos;
	
	// Texture Sets for each of the possible languages;
	public int[] sizes;
	
	int systemLang; // 0 = Spanish, 1= Portuguese
	textHandler textLang;
	/// <summary>
	/// gPlayTextures is indexed by currPlaceBallTexture; scoreCardTex and scoreCardFinalTex are
	/// indexed by player count minus one.
	/// </summary>
	Texture2D[] gPlayTextures,scoreCardTex,scoreCardFinalTex;
	
	/// <summary>
	/// Runs when the Facebook plugin reports a successful login, through the subscription made in
	/// Awake. It builds a share message in the current language with the current player's total
	/// score and the hole count, then opens the post dialog.
	/// </summary>
	private void authDidSucceedEvent() {
		
		string messageTitle = string.Empty;
		string message = string.Empty;
		string link = string.Empty;
		
		string appUrlStore = "App Store";
		string appUrlAndroid = "Android Market";
		string appIphone = "iPhone";
		string appAndroid = "Android";
		
		if (systemLang == 0) {
			messageTitle = "Estoy jugando elmevex Mini-Golf. ";
			// currPlayer is 1-based, so the record sits at currPlayer-1.
			message = "¡Mira mi puntaje: " + players[currPlayer-1].getTotalScore() + " en ";
			// For example, GameMode 0 inserts 18 and GameMode 2 inserts 9.
			message += (GameMode == 0)? 18 : 9;
			message += " hoyos!.\n Tu también puedes jugarlo, descárgalo haciendo clic en el título. Mira los comentarios, capturas de pantalla y conoce mucho más sobre este juego en ";
			message += appUrlAndroid;
			message += ". Descarga elmevex Mini-Golf en tu ";
			message += appAndroid;
			message += " y disfrútalo con tu familia y amigos.";
			link = "http://www.channel.example/";
			
		} else if (systemLang == 1) {
			messageTitle = "Eu estou jogando elmevex Mini-Golf. ";
			message = "¡Olhe a minha pontuação: " + players[currPlayer-1].getTotalScore() + " em ";
			message += (GameMode == 0)? 18 : 9;
			message += " buracos!.\n Você também pode jogá-lo, faça o download clicando no titulo. Leia os comentários, imagens e conheça muito mais sobre este jogo na ";
			message += appUrlAndroid;
			message += ". Baixe elmevex Mini -Golf no seu";
			message += appAndroid;
			message += " e divirta-se com sua família e amigos.";
			link = "http://www.channel.example/";
			
		}
		
		// The arguments are the link, the title, an image URL and the message body.
		FacebookAndroid.showPostMessageDialogWithOptions(link,messageTitle,"http://www.studio.example/clientes/minigolf/icono.png",message);
	}
	
	// INITIALIZERS
	
	void Awake()
	{
		// Facebook Prerequisites
		FacebookAndroidManager.authDidSucceedEvent += authDidSucceedEvent;
		FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		
		// Get The System and check the Language
		checkAndSetLanguage();		
		// Instantiate the corresponding game Hierarchy for different
		LoadGame();
	}
	
	// Use this for initialization
	void Start () {
		setArrays ();
		ManageBanner();
	}
	
	/// <summary>
	/// Any code other than "por" falls to 0, so systemLang is only ever 0 or 1. LoadGame and
	/// setArrays rely on this.
	/// </summary>
	void checkAndSetLanguage() {
		// EtcetraLanverix is a plugged in dll that accesses the Language directly to the SO
		if(EtcetraLanverix.systemLanguage == "spa") {
			systemLang = 0;	
		} else if ( EtcetraLanverix.systemLanguage == "por") {
			systemLang = 1;
		} else {
			systemLang = 0;
		}
		
		// textLang is built here in Awake so that it exists before setArrays in Start asks it for
		// the default player name.
		textLang = new textHandler();
		textLang.loadLanguagesFile("Languages/Languages");
	}
	
	/// <summary>
	/// Instantiates the language-specific UI prefab from "Versions/", hides most of its contents
	/// and keeps its texture sets for later use.
	/// </summary>
	void LoadGame() {
		
		string loadVersion = string.Empty;
		
		if (systemLang == 0) {
			loadVersion = "MiniGolf_Spanish";
		} else if ( systemLang == 1) {
			loadVersion = "MiniGolf_Portugues";
		} else {
			loadVersion = "MiniGolf_Spanish";
		}
		
		GameObject gamePlayInstance = Instantiate(Resources.Load("Versions/" + loadVersion),Vector3.zero,Quaternion.identity) as GameObject;
		
		// Under BUTTONS and SCREENS, each child without the named tag has its whole subtree
		// switched off and is then switched back on itself. The child stays active while its
		// descendants start hidden. Tagged children keep their prefab state.
		foreach(Transform t in gamePlayInstance.transform) {
			if(t.name == "BUTTONS") {
				foreach (Transform t2 in t) {
					if(t2.tag != "tMainMenuButtons") {
						t2.gameObject.SetActiveRecursively(false);
						t2.gameObject.active = true;
					}
				}
						
			} else if (t.name == "SCREENS") {
				foreach (Transform t2 in t) {
					if(t2.tag != "tScreens") {
						t2.gameObject.SetActiveRecursively(false);
						t2.gameObject.active = true;
					}
				}
			}
		}
		
		// The three texture arrays come from the VersionTextures component on the instantiated
		// root.
		gPlayTextures = gamePlayInstance.GetComponent<VersionTextures>().gPlayTextures;
		scoreCardTex = gamePlayInstance.GetComponent<VersionTextures>().scoreCardTex;
		scoreCardFinalTex = gamePlayInstance.GetComponent<VersionTextures>().scoreCardFinalTex;
	}
	
	/// <summary>
	/// Creates the four players, each numbered i+1 and given the localized default name. It then
	/// fills the y positions of the score-card buttons, one entry per player count.
	/// </summary>
	void setArrays() {
		players = new Player[4];
		for(int i=0;i<4;i++) {
			players[i] = new Player(i+1,textLang.getTextInLanguage("Player",systemLang));	
		}
		
		// Only ScardButtonPos differs by language. For example, two players give 0.397 under
		// language 0 and 0.395 otherwise.
		if(systemLang == 0) {
			ScardButtonPos = new float[4];
			
			ScardButtonPos[0] = 0.457f;
			ScardButtonPos[1] = 0.397f;
			ScardButtonPos[2] = 0.335f;
			ScardButtonPos[3] = 0.272f;
			
		} else {
			ScardButtonPos = new float[4];
			ScardButtonPos[0] = 0.457f;
			ScardButtonPos[1] = 0.395f;
			ScardButtonPos[2] = 0.335f;
			ScardButtonPos[3] = 0.271f;
		}
		
		// setNumberOfPlayers reads entry k-1. For three players the Facebook button gets y 0.18
		// and the final new-game button gets y 0.309.
		FaceBookButtonPos = new float[4];
		FaceBookButtonPos[0] = 0.292f;
		FaceBookButtonPos[1] = 0.27f;
		FaceBookButtonPos[2] = 0.18f;
		FaceBookButtonPos[3] = 0.18f;
		
		ScardFinalButtonPos = new float[4];
		ScardFinalButtonPos[0] = 0.42f;
		ScardFinalButtonPos[1] = 0.4f;
		ScardFinalButtonPos[2] = 0.309f;
		ScardFinalButtonPos[3] = 0.309f;
	}

	// MENU FLOW
	public IEnumerator waitStartingScreen() {
		// Waits two seconds before hiding the menu screens.
		yield return new WaitForSeconds(2);
		
		// Moves StartingGameScreen to x 2, the same position newGameWaiting gives starting
		// screens. It then hides everything under tScreens except the root and loads the first
		// hole.
		GameObject obj = GameObject.FindWithTag("tScreens");
		obj.transform.FindChild("StartingGameScreen").position = new Vector3(2,0,1);
		obj.SetActiveRecursively(false);
		obj.active = true;
		
		loadFirstOrTenLevel();
		
	}
	
	/// <summary>
	/// k must be between 1 and 4, since it indexes four-entry arrays as k-1. Any other value throws
	/// before the later steps run.
	/// </summary>
	public void setNumberOfPlayers(int k) {
		// 3 steps: sets the players, the background scorecard and buttons of gameplay
		
		// 1.
		nPlayers = k;
		
		// 2.
		Transform scoreCards = GameObject.FindWithTag("tStats").transform;
		scoreCards.FindChild("scorecard").guiTexture.texture = scoreCardTex[k-1];
		scoreCards.FindChild("scorecardFinal").guiTexture.texture = scoreCardFinalTex[k-1];
		
		// 3.
		Transform scardContinueButton = scoreCards.root.Find("BUTTONS/ButtonsGameplayInstructions/scorCardContinuebutton");
		// Only y changes, and x and z are kept. For example, k = 1 puts the continue button at y
		// 0.457.
		scardContinueButton.position = new Vector3(scardContinueButton.position.x,ScardButtonPos[k-1],scardContinueButton.position.z);
		
		Transform ScardFinalCont = scoreCards.root.Find("BUTTONS/ButtonsScoreCard");
		
		// Only children tagged tNewGame or tFacebook move; the others keep their positions.
		foreach(Transform t in ScardFinalCont) {
			if(t.tag == "tNewGame") {
				t.position = new Vector3(t.position.x,ScardFinalButtonPos[k-1],t.position.z);
			} else if (t.tag == "tFacebook") {
				t.position = new Vector3(t.position.x,FaceBookButtonPos[k-1],t.position.z);
			}
		}
	}
	
	// 1. First Window Player Manage
	
	public void PlayerConfig(int playerToSet,Transform bot) {
		
		// A player index above nPlayers is rejected with a warning, and currPlayer stays as it
		// was.
		if(playerToSet > nPlayers) {
			Debug.LogWarning("Attempt to set more players than allowed");
			return;
		}
		
		// The last player to configure gets the continue button pair; earlier players get the next
		// button pair. The pair that does not apply is hidden in each case.
		if(playerToSet == nPlayers) {
			// Set buttons to Continue
			foreach(Transform t in bot) {
				if(t.gameObject.name == "boton_continuar") {
					t.gameObject.active = true;
					t.gameObject.GetComponent<Animation>().Play("PlayerConfigContinuarToLeftIn");				
				} else if (t.gameObject.name == "boton_continuar_roll") {
					t.gameObject.active = true;
				} else if (t.gameObject.name == "boton_proximo" || t.gameObject.name == "boton_proximo_roll") {
					t.gameObject.active = false;
				}
			}
		} else {
			// Set buttons to Next
			foreach(Transform t in bot) {
				if(t.gameObject.name == "boton_proximo") {
					t.gameObject.active = true;
					t.gameObject.GetComponent<Animation>().Play("PlayerConfigNextToLeftIn");
				} 
				
				// This is a separate if rather than an else-if. It works because boton_proximo
				// matches none of these names.
				if (t.gameObject.name == "boton_proximo_roll") {
					t.gameObject.active = true;
				} else if (t.gameObject.name == "boton_continuar" || t.gameObject.name == "boton_continuar_roll") {
					t.gameObject.active = false;
				}
			}	
		}
		
		// setPlayer writes to this player, so PlayerConfig must be called before it.
		currPlayer = playerToSet;	
	}
	
	/// <summary>
	/// Stores a name and ball material for the player last selected by PlayerConfig.
	/// </summary>
	public void setPlayer(string nickname,int materialID) {
		// 1. Set Name
		players[currPlayer-1].setName(nickname);
		
		// 2. Set Material
		players[currPlayer-1].setMaterialID(materialID);
		
	}
	
	/// <summary>
	/// Hands the hole to the next player. It re-enables the ball-base collider subtrees, reloads
	/// the hole material, spawns a ball textured for the new player and shows the place-ball window
	/// and bar. currPlayer is not bounded here, so callers must only call this while currPlayer
	/// &lt; nPlayers.
	/// </summary>
	public void nextPlayer() {
		foreach(Transform t in currLevel.transform) {
			if(t.tag == "tBallBaseColl") {
				t.gameObject.SetActiveRecursively(true);
			} else if (t.name == "Hole") {
				t.gameObject.renderer.material = Resources.Load("Materials/holeMat") as Material;
			}
		}
		
		currPlayer++;		
		createBall();
		if(currPlaceBallTexture == 0) {
			changeUpperWindowTexture(1);
		}
		showUpperWindow();
		showBar ();
		
		foreach(Transform t in currLevel.transform) {
			if(t.tag == "tBaseBallBlur") {
				t.gameObject.active = true;
				break;
			}
		}
		
	}
	
	public string getDefaultPlayerName() {
		return textLang.getTextInLanguage("Player",systemLang);	
	}
	
	/// <summary>
	/// Does nothing on hole 18, because only holes up to 17 advance. Otherwise it loads the next
	/// level at x 10, plays the out and in animations, destroys the old level after one second and
	/// restarts the turn order at player 1.
	/// </summary>
	public IEnumerator nextLevel() {
		
		if (onLevel <= 17) {
			onLevel++;
			// For example, onLevel 5 becomes 6 and loads "Levels/level6".
			GameObject nextLvl = Instantiate(Resources.Load("Levels/level" + onLevel),new Vector3(10,0,0),Quaternion.Euler(0,0,0)) as GameObject;
			nextLvl.transform.FindChild("lupa_placeball").gameObject.active = false;
			
			// Squirrel objects on both levels stay hidden during the transition; they are
			// re-enabled at the end together with their SquirrelBehaviour.
			foreach(Transform t in nextLvl.transform) {
				if(t.tag == "tArdilla") {
					t.gameObject.active = false;
				}
			}
			
			foreach(Transform t in currLevel.transform) {
				if(t.tag == "tArdilla") {
					t.gameObject.active = false;
				}
			}
			
			currLevel.GetComponent<Animation>().Play("NextLevel-animOUT");
			nextLvl.GetComponent<Animation>().Play("NextLevel-animIN");
			
			// The old level is destroyed only after this wait, so it still exists while its out
			// animation plays.
			yield return new WaitForSeconds(1.0f);
			Destroy(currLevel);
			Resources.UnloadUnusedAssets();
			
			currLevel = nextLvl;
			currPlayer=1;
			
			createBall();
			if(currPlaceBallTexture == 0) {
				changeUpperWindowTexture(1);
			}
			showUpperWindow();
			showBar ();
			
			foreach(Transform t in nextLvl.transform) {
				if(t.tag == "tArdilla") {
					t.gameObject.active = true;
					
					SquirrelBehaviour s = t.gameObject.GetComponent<SquirrelBehaviour>() as SquirrelBehaviour;
					s.enabled = true;
					
				}
			}
		}
	} // NEXT LEVEL
	
	/// <summary>
	/// Replaces any current level with the mode's first hole and spawns player 1's ball. Mode 2
	/// loads hole 10 unrotated. Other modes load hole 1 turned 180 degrees about Y, as the Debug
	/// loaders also do for hole 1.
	/// </summary>
	public void loadFirstOrTenLevel() {
		
		if(currLevel) {
			Destroy(currLevel);			
		}
		
		if(GameMode == 2) {
			currLevel = Instantiate(Resources.Load("Levels/level10"), Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
			onLevel = 10;
		} else {
			currLevel = Instantiate(Resources.Load("Levels/level1"), Vector3.zero, Quaternion.Euler(0,180,0)) as GameObject;
			onLevel = 1;	
		}
		
		currLevel.transform.FindChild("lupa_placeball").gameObject.active = false;
		
		currPlayer = 1;
		createBall();
		
		Resources.UnloadUnusedAssets();
		
		// With Instructions on, the place-ball window is not shown. Instead the ball base found by
		// tag has its contents hidden, the blur is turned off, and the instruction screens and
		// forward button appear.
		if(Instructions == true) {
		
			GameObject obj = GameObject.FindWithTag("tBallBaseColl");
			obj.SetActiveRecursively(false);
			obj.active = true;
			
			// Deactivating blur base
			currLevel.transform.FindChild("BaseTexturaBlur").gameObject.active = false;
					
			obj = GameObject.FindWithTag("tGamePlayScreens");
			
			foreach(Transform t in obj.transform) {
				if(t.tag == "tGamePlayInst") {
					t.gameObject.active = true;
				}
			}
			
			obj = GameObject.FindWithTag("tGamePlayNavButtons");
			foreach(Transform t in obj.transform) {
				if(t.tag == "tNavForward") {
					t.gameObject.active = true;
				}
			}
		} else {
			showUpperWindow();	
		}
		showBar();
		
	}
	
	// SHOWERS: DEACTIVATORS

	public void showUpperWindow() {

		// Needs currLevel to be set, because it turns on that level's BaseTexturaBlur along with
		// every place-ball screen.
		GameObject gPlayScreens = GameObject.FindWithTag("tGamePlayScreens");
		foreach(Transform t in gPlayScreens.transform) {
			if(t.tag == "tPlaceBallScreen") {
				t.gameObject.active = true;
			} 
		}
		
		currLevel.transform.FindChild("BaseTexturaBlur").gameObject.active = true;	
		
	}
	
	public void changeUpperWindowTexture(int k) {
		
		// Only 0 and 1 are accepted. Any other k, such as 2, returns without changing the stored
		// index or the texture.
		if((k<0)||(k>=2))
			return;
		
		currPlaceBallTexture = k;
		GameObject gPlayScreens = GameObject.FindWithTag("tGamePlayScreens");
		foreach(Transform t in gPlayScreens.transform) {
			if(t.tag == "tPlaceBallScreen") {
				t.gameObject.guiTexture.texture = gPlayTextures[k];
			} 
		}
	}

	/// <summary>
	/// Shows the off-course screen and its continue button. The screen stays up until
	/// OffCoursePlaceBall or other code acts.
	/// </summary>
	public void showPenaltyWindow() {
		
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tOffCourse") {
				t.gameObject.active = true;
			} 
		}
		
		objR = GameObject.FindWithTag("tGamePlayNavButtons");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tOffContinueButton") {
				t.gameObject.active = true;
			} 
		}		
	}

	/// <summary>
	/// Charges one penalty stroke; addStroke also refreshes the bar. It then gives the current
	/// player a new ball at the start and re-enables the first ball-base collider subtree of the
	/// level.
	/// </summary>
	public void OffCoursePlaceBall() {
		
		// Add a stroke
		addStroke ();

		if(currPlaceBallTexture == 0)
			changeUpperWindowTexture(1);
		
		showUpperWindow();		
		createBall();
		
		GameObject o = currLevel;
		
		foreach(Transform t in o.transform) {
			if(t.tag == "tBallBaseColl") {
				t.gameObject.SetActiveRecursively(true);
				break;
			}
		}
		
	}
	
	public void PlaceBallFunctionality() {
		
		// Shows instructions instead of releasing the ball only for player 1 on the mode's opening
		// hole: hole 1, or hole 10 in mode 2.
		if(Instructions == true && currPlayer == 1 && (onLevel == 1 || (onLevel == 10 && GameMode == 2))) {
			
			idxGamePlayInstText = 3;
			
			GameObject obj = GameObject.FindWithTag("tGamePlayScreens");
			foreach(Transform t in obj.transform) {
				if(t.tag == "tGamePlayInst") {
					GameplayInstructionScreen g = t.gameObject.GetComponent("GameplayInstructionScreen") as GameplayInstructionScreen;
					
					g.changeScreen(3);
					t.gameObject.active = true;
				} else if (t.tag == "tPlaceBallScreen") {
					t.gameObject.active = false;
				}
			}
			
			obj = GameObject.FindWithTag("tGamePlayNavButtons");
			foreach(Transform t in obj.transform) {
				if(t.tag == "tNavForward") {
					t.gameObject.active = true;
				}
			}
			
		} else {
		
			// Inject energy only if not injected
			if(ballClone) {
				
				BallBehaviour b = ballClone.GetComponent("BallBehaviour") as BallBehaviour;
				
				// bactive makes the release happen once. A repeated call leaves the ball's physics
				// as it is.
				if(!b.bactive) {
					ballClone.rigidbody.isKinematic = false;
					b.bactive = true;
				}
			}
			
			GameObject obj = GameObject.FindWithTag("tGamePlayScreens");
			// Hides everything under the gameplay screens but keeps the root active, as
			// deactivateBanner does.
			obj.SetActiveRecursively(false);
			obj.active = true;
		
			// No banner on these levels
			if(onLevel != 6 && onLevel != 11 && onLevel != 15 && onLevel != 18) {
				Transform banner = obj.transform.FindChild("Banner");
				if(banner.GetComponent<BannerScript>().hasTexture()) {
					banner.gameObject.active = true;
				}
			}
		}
		
		
		
		// Both branches end by hiding the blur and lupa_placeball of the current level, if a level
		// exists.
		if(currLevel) {
			currLevel.transform.FindChild("BaseTexturaBlur").gameObject.active = false;

			currLevel.transform.FindChild("lupa_placeball").gameObject.active = false;
		}
	}

	public void deactivateBanner() {
		
		GameObject obj = GameObject.FindWithTag("tGamePlayScreens");
		obj.SetActiveRecursively(false);
		obj.active = true;
		
	}

	/// <summary>
	/// Refreshes the status texts from the current state. For example, on hole 3 with pares[2] = 3
	/// the par text reads the localized "Par" followed by ": 3".
	/// </summary>
	public void showBar() {
		
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tBar") {
				t.gameObject.active = true;
			} 
			
			else if(t.tag == "tParText") {
				t.gameObject.guiText.text = textLang.getTextInLanguage("Par",systemLang)  + ": " + pares[onLevel-1];
				t.gameObject.active = true;
			}
			
			else if(t.tag == "tStrokeText") {
				t.gameObject.guiText.text = textLang.getTextInLanguage("Stroke",systemLang) + ": " + players[currPlayer-1].getScore(onLevel);
				t.gameObject.active = true;
			}
			
			else if(t.tag == "tHoleText") {
				t.gameObject.guiText.text = textLang.getTextInLanguage("Hole",systemLang) + ": " + onLevel;
				t.gameObject.active = true;
			} 
			
			else if(t.tag == "tPlayerText") {
				t.gameObject.guiText.text = textLang.getTextInLanguage("Player",systemLang) + ": " + players[currPlayer-1].getName();
				t.gameObject.active = true;
			}
		}
		
	}
	
	/*******************************************************
	 * S T R O K E S,  S P L A S H,   S C O R E C A R D S 
	 *******************************************************/
	
	// Show Stroke Message in the Score Card
	public void showScoreCard() {
		// Locate the Score Card Hierarchy
		
		GameObject objR = GameObject.FindWithTag("tStats");
		// Player 1's row is always filled; rows 2 to 4 are filled only when nPlayers is at least
		// that number.
		foreach(Transform t in objR.transform) {
			if(t.tag == "tScore") {
				t.gameObject.active = true;
				
				foreach(Transform t2 in t) {
					if(t2.name == "ScorePlayer1") {
						showScore(t2,1);
						
					} else if(t2.name == "ScorePlayer2" && nPlayers >=2) {
						showScore(t2,2);
						
					} else if(t2.name == "ScorePlayer3" && nPlayers >=3) {
						showScore(t2,3);
						
					} else if(t2.name == "ScorePlayer4" && nPlayers==4) {
						showScore(t2,4);	
					}	
				}
			} 
		}
		
		GameObject objR2 = GameObject.FindWithTag("tGamePlayNavButtons");
		foreach(Transform t in objR2.transform) {
			if(t.tag == "tScardContinueButton") {
				t.gameObject.active = true;
				break;
			}
		}
		
	}

	/// <summary>
	/// Same row filling as showScoreCard, but for the final card. It then activates the whole
	/// tSCoreButtons hierarchy.
	/// </summary>
	public void showScoreCardFinal () {
		
		// Locate the Score Card Hierarchy
		
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tScoreFinal") {
				t.gameObject.active = true;
				
				foreach(Transform t2 in t) {
					if(t2.name == "ScorePlayer1") {
						showScore(t2,1);
						
					} else if(t2.name == "ScorePlayer2" && nPlayers >=2) {
						showScore(t2,2);
						
					} else if(t2.name == "ScorePlayer3" && nPlayers >=3) {
						showScore(t2,3);
						
					} else if(t2.name == "ScorePlayer4" && nPlayers==4) {
						showScore(t2,4);	
					}	
				}
			} 
		}
			
		objR = GameObject.FindWithTag("tSCoreButtons");
		objR.SetActiveRecursively(true);
		
	}

	/// <summary>
	/// Fills one player's row by walking its children in hierarchy order. Hole cells are numbered
	/// by i2, and total shows the sum gathered so far, so hole cells must come before total. The
	/// loop stops at nickname.
	/// </summary>
	private void showScore(Transform node, int i) {
		
		int i2 = 1;
		int score = 0;
		
		foreach(Transform subn in node) {
			if( subn.name == "total") {
				// SCORE TOTAL
				subn.gameObject.guiText.text = "" + score;
				subn.gameObject.active = true;
			} else if (subn.name == "nickname") {
				// NICKNAME
				subn.gameObject.guiText.text = players[i-1].getShowName();
				subn.gameObject.active = true;
				break;
			} else {
				
				// Holes not yet reached are skipped. continue also skips i2++, so every later hole
				// cell is skipped too.
				if(i2 > onLevel) {
					continue;
				}
				
				// For example, with onLevel 2, par 3 and strokes 4 and 2, the cells show 4 in red
				// and 2 in green, and total shows 6. A stroke count of 0 is shown as a blank cell.
				int j = players[i-1].getScore(i2);
				
				if(j == 0) {
					subn.gameObject.guiText.text = "";
				} else {
					subn.gameObject.guiText.text = "" + j;
				}
				
				score += j;
				
				if(j<pares[i2-1]) {
					subn.gameObject.guiText.material.color = Color.green;	
				} else if (j>pares[i2-1]) {
					subn.gameObject.guiText.material.color = Color.red;
				} else {
					subn.gameObject.guiText.material.color = Color.white;
				}	
				
				subn.gameObject.active = true;
			}
			i2++;
		}
	}

	// OTHER WINDOW MANAGERS
	
	public void showSplahWindow () {
		
		// Shows the splash screen and the first continue button tagged tSplashContinue.
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tSplashScreen") {
				t.gameObject.active = true;
			} 
		}
		
		objR = GameObject.FindWithTag("tGamePlayNavButtons");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tSplashContinue") {
				t.gameObject.active = true;
				break;
			}
		}		
	}
	
	/// <summary>
	/// Shows the max-strokes screen with both its continue and score buttons.
	/// </summary>
	public void showMaxStrokesWindow () {
		
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tStrokesScreen") {
				t.gameObject.active = true;
			} 
		}
		
		objR = GameObject.FindWithTag("tGamePlayNavButtons");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tStrokesCont" || t.tag == "tStrokesScore") {
				t.gameObject.active = true;
			} 
		}
	}
	
	/// <summary>
	/// Counts a stroke for the current player on this hole, then redraws the bar so the stroke text
	/// matches.
	/// </summary>
	public void addStroke() {
		players[currPlayer-1].addStroke(onLevel);
		showBar();
	}
	
	public bool checkMaxStrokesReached() {
		int j = players[currPlayer-1].getScore(onLevel);

		// For example, 6 strokes returns false and 7 returns true.
		if(j>=7)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Announces the hole result from the current player's strokes j and the hole's par. One stroke
	/// is a hole in one. Two is par on a par-2 hole and a birdie otherwise. Three is a bogey on par
	/// 2 and par otherwise. Four is a bogey on par 3. Any other result hides the label and goes
	/// straight to a score card.
	/// </summary>
	public void checkScoreClass() {
		
		// this.transform is the fallback if no child carries the matching tag.
		Transform txtPrime = this.transform;
		Transform txtLow = this.transform;
		
		GameObject objR = GameObject.FindWithTag("tStats");
		foreach(Transform t in objR.transform) {
			if(t.tag == "tScoreClass") {
				t.gameObject.SetActiveRecursively(true);
				
				foreach(Transform t2 in t) {
					if(t2.tag == "tScoreClassText") {
						txtPrime = t2;		
					} else if (t2.tag == "tScoreClassTextLow") {
						txtLow = t2;
					}
				}
			}
		}
		
		int j = players[currPlayer-1].getScore(onLevel);
		
		switch(j) {
			
			case 1:
				/********
				 * Hole
				 ********/
				txtPrime.gameObject.guiText.text = textLang.getTextInLanguage("OneHole",systemLang);
				txtLow.gameObject.guiText.text = "";
				break;
			
			case 2:
				if(pares[onLevel-1]==2) {
					/*******
					 * Par
					 *******/
					txtPrime.gameObject.guiText.text = "Par!";
					txtLow.gameObject.guiText.text = "";
					
				} else {
					/*******
					 * Birdie
					 *******/
					txtPrime.gameObject.guiText.text = "Birdie!";
					txtLow.gameObject.guiText.text = textLang.getTextInLanguage("BirdieSub",systemLang);
				}
				break;
			
			case 3:
				if(pares[onLevel-1]==2) {
					/*******
					 * Bogey
					 *******/
					txtPrime.gameObject.guiText.text = "Bogey!";
					txtLow.gameObject.guiText.text = textLang.getTextInLanguage("BogeySub",systemLang);
				} else {
					/*******
					 * Par
					 *******/
					txtPrime.gameObject.guiText.text = "Par!";
					txtLow.gameObject.guiText.text = "";
				}
				break;
			
			case 4:
				if(pares[onLevel-1]==3) {
					/*******
					 * Bogey
					 *******/
					txtPrime.gameObject.guiText.text = "Bogey!";
					txtLow.gameObject.guiText.text = textLang.getTextInLanguage("BogeySub",systemLang);
				} else {
					// Hides the score-class container that was activated above.
					txtPrime.parent.gameObject.SetActiveRecursively(false);
					// The final card appears only on hole 18 for the last player. For example,
					// hole 18 with player 2 of 3 still gets the regular card.
					if(onLevel < 18 || currPlayer < nPlayers) {
						showScoreCard();
					} else {
						// Check for the winner
						showScoreCardFinal();
					}
				}
				break;
			
			default:
				txtPrime.parent.gameObject.SetActiveRecursively(false);
				if(onLevel < 18 || currPlayer < nPlayers) {
					showScoreCard();
				} else {
					// Check for the winner
					showScoreCardFinal();
				}
				break;
			}
		
		// Score buttons appear for four or fewer strokes, except for four strokes on a par-2 hole.
		if(j<=4) {
			if(!(j == 4 && pares[onLevel-1]==2)) {
				GameObject obj2 = GameObject.FindWithTag("tGamePlayNavButtons");
				foreach(Transform t in obj2.transform) {
					if(t.tag == "tScoreButtons") {
						t.gameObject.SetActiveRecursively(true);	
					}
				}		
			}

		}
	}
	
	// CREATOR
	
	public void createBall() {
		
		// The ball starts kinematic, so physics leaves it alone until PlaceBallFunctionality
		// clears isKinematic.
		ballClone = Instantiate(ball, new Vector3(100,0.05f,0), Quaternion.identity) as GameObject;
		ballClone.rigidbody.isKinematic = true;
		
		// Restore the constraints
		if(onLevel == 6 || onLevel == 11 || onLevel == 18) {
			ballClone.rigidbody.constraints = RigidbodyConstraints.None;
			ballClone.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
		
		foreach(Transform t in ballClone.transform) {
			if(t.name == "ballTexture") {
				// The texture path comes from the current player's material ID, so currPlayer must
				// be set before this call.
				t.gameObject.renderer.material.mainTexture = Resources.Load("Balls/ball" + players[currPlayer-1].getMaterialID()) as Texture2D;		
			}
		}
		
	}
	
	public int getCurrPlayerMat() {
		return players[currPlayer-1].getMaterialID();
	}
	
	/// <summary>
	/// 1-based, matching the player numbers given in setArrays.
	/// </summary>
	public int getCurrPlayer(){
		return currPlayer;
	}
	
	// NEW GAME AND RESET
	
	public IEnumerator newGameWaiting(){
		// Waits two seconds, resets the game, then moves the starting screens to x 2 and hides
		// them. It shows the other screens and all main-menu buttons.
		yield return new WaitForSeconds(2);
		reset ();
		
		GameObject obj = GameObject.FindWithTag("tScreens");
		foreach(Transform t in obj.transform) {
			if(t.tag == "tStartingScreen") {
				t.position = new Vector3(2,0,1);
				t.gameObject.active = false;
				continue;
			} else {
				t.gameObject.active = true;
			}
		}
		
		// BUTTONS
		GameObject objR = GameObject.FindWithTag("tMainMenuButtons");
		objR.SetActiveRecursively(true);
		
	}
	
	/// <summary>
	/// Restores a new-game state. This covers the players, one player, hole 1, instruction screen
	/// 0, place-ball texture 0, player 1 and mode 0. It calls setNumberOfPlayers, so setArrays must
	/// already have run.
	/// </summary>
	public void reset() {
		// ACTUALLY RESET
		if(currLevel) {
			Destroy(currLevel);			
		}
		
		// Initial to default parameters
		for(int i =0;i<4;i++) {
			players[i].reset(i+1,textLang.getTextInLanguage("Player",systemLang));
		}
		
		setNumberOfPlayers(1);
		
		onLevel=1;
		idxGamePlayInstText = 0;
		
		// Reset the instructions		
		
		GameObject obj = GameObject.FindWithTag("tGamePlayScreens");
		foreach(Transform t in obj.transform) {
			if(t.tag == "tGamePlayInst") {
				t.gameObject.GetComponent<GameplayInstructionScreen>().changeScreen(0);
			}
		}
		
		collidersReady = true;
		currPlaceBallTexture = 0;
		changeUpperWindowTexture (0);
		
		currPlayer = 1;
		
		GameMode = 0;
	}
	
	
	// Banner Manager
	
	void ManageBanner() {
		
		// Starts the banner's downloadImage on this component, so the coroutine runs under
		// GameControl.
		GameObject obj = GameObject.FindWithTag("tGamePlayScreens");
		Transform t = obj.transform.FindChild("Banner");
		
		// Locate Banner
		StartCoroutine(t.gameObject.GetComponent<BannerScript>().downloadImage());

	}
	
	public void DebugNext() {
		
		if(currLevel) {
			Destroy(currLevel);			
		}
		
		// Wraps past the last hole. For example, 18 becomes 19, which becomes 1.
		onLevel++;
		if(onLevel==19) {
			onLevel-=18;
		}
		// Hole 1 is rotated 180 degrees, as in loadFirstOrTenLevel. The new level appears at once,
		// with no transition.
		int angleTemp = (onLevel==1)? 180 : 0;
		
		currLevel = Instantiate(Resources.Load("Levels/level" + onLevel),new Vector3(0,0,0),Quaternion.Euler(0,angleTemp,0)) as GameObject;
		
		DebugLevelComps();
	}
	
	public void DebugPrevious() {
		
		if(currLevel) {
			Destroy(currLevel);			
		}
		
		onLevel--;
		// Wraps below the first hole. For example, 1 becomes 0, which becomes 18.
		if(onLevel == 0) {
			onLevel+=18;
		}
		int angleTemp = (onLevel==1)? 180 : 0;
		
		currLevel = Instantiate(Resources.Load("Levels/level" + onLevel),new Vector3(0,0,0),Quaternion.Euler(0,angleTemp,0)) as GameObject;
		
		DebugLevelComps();
		
	}
	
	public void DebugRepeat() {
		
		if(currLevel) {
			Destroy(currLevel);			
		}
		
		int angleTemp = (onLevel==1)? 180 : 0;
		
		currLevel = Instantiate(Resources.Load("Levels/level" + onLevel),new Vector3(0,0,0),Quaternion.Euler(0,angleTemp,0)) as GameObject;
		
		// Clears the current player's strokes for this hole so the repeat starts from zero.
		players[currPlayer-1].setScore(onLevel,0);
		
		DebugLevelComps();
		
	}
	
	/// <summary>
	/// Replaces any existing ball, restarts at player 1 and shows the same place-ball UI that
	/// nextPlayer does.
	/// </summary>
	public void DebugLevelComps() {
		
		if(ballClone)
			Destroy(ballClone);
		
		currPlayer=1;
		
		createBall();
		
		if(currPlaceBallTexture == 0) {
			changeUpperWindowTexture(1);
		}
		showUpperWindow();
		showBar ();
		
		foreach(Transform t in currLevel.transform) {
			if(t.tag == "tBaseBallBlur") {
				t.gameObject.active = true;
				break;
			}
		}
	}
	
	public void DebugShowPlayerConfig() {
		Debug.Log("Number of Players:" + nPlayers);
		// Logs only the first nPlayers records, with indices printed from 0.
		for(int i=0;i<nPlayers;i++) {
			print("Player " + i + ":");
			print("Name = " + players[i].getName());
			print("Show Name = " + players[i].getShowName());
			print("Material = " + players[i].getMaterialID());	
		}
	}
}
