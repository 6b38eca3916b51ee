// The scene that Unity would load: the camera with GameControl, and the prefabs that the scripts load
// by path or get through inspector fields. Names and tags are the ones the scripts look up.
using UnityEngine;

/// <summary>
/// Holds the next free slot along the screen's edges for Button; BuildVersion sets it back to 0, so
/// both language versions get the same button layout.
/// </summary>
public static class GameScene
{
	/// <summary>The font sizes that have placeholders under Resources/Fonts.</summary>
	static readonly int[] fontSizes = { 12, 13, 16, 24, 26, 32, 64 };
	static int spot;

	/// <summary>
	/// Resets the scene, then makes both language prefabs, the shared splash prefab, the 18 level
	/// prefabs and the ball, and last the camera whose GameControl gets the ball and the font
	/// sizes.
	/// </summary>
	public static void Build()
	{
		Scene.Reset();
		BuildVersion("Versions/MiniGolf_Spanish", "es_");
		BuildVersion("Versions/MiniGolf_Portugues", "pt_");
		GameObject splash = BuildSplash();
		// Every level gets the same splash prefab, which its water trigger uses; levels are
		// registered under Levels/level1 to Levels/level18.
		for (int n = 1; n <= 18; n++) BuildLevel(n, splash);
		// The ball prefab has no Resources path, so GameControl reaches it only through the ball
		// field set below.
		GameObject ball = BuildBall();

		// Inactive while GameControl's fields are set, before its Awake.
		GameObject cam = TopCamera();
		cam.active = false;
		GameControl gc = cam.AddComponent<GameControl>();
		gc.ball = ball;
		gc.sizes = fontSizes;
		gc.pares = new int[18];
		// Index 0 gets 3 and index 1 gets 2, so even indexes (odd hole numbers) get 3 and odd
		// indexes get 2.
		for (int i = 0; i < 18; i++) gc.pares[i] = i % 2 == 0 ? 3 : 2;
		cam.active = true;
	}

	/// <summary>The test balls' scene: the mouse-only ball with its club and arrow prefabs, the test
	/// ball and a wall.</summary>
	public static void BuildBalls()
	{
		// Resets the scene, then builds a second setup with no GameControl: a camera, the two test
		// balls and one wall.
		Scene.Reset();
		TopCamera();
		// The club and arrow prefabs get no path, so the mouse-only ball reaches them only through
		// paloObject and flechaObject.
		GameObject club = Prefab(null, "Palo");
		club.AddComponent<Renderer>();
		GameObject arrow = Prefab(null, "Flecha");
		arrow.AddComponent<Renderer>();

		// AloneBall sits at x -1 and is kinematic; InnerBall at x 1 is not.
		GameObject alone = Make("AloneBall", null, null, -1, 0, 0);
		alone.AddComponent<Rigidbody>().isKinematic = true;
		Box(alone, 0.1f, 0.1f);
		Make("ballTexture", alone);
		BallALONE a = alone.AddComponent<BallALONE>();
		a.palo = Materials("palo");
		a.flecha = Materials("flecha");
		a.paloObject = club;
		a.flechaObject = arrow;

		GameObject inner = Make("InnerBall", null, null, 1, 0, 0);
		inner.AddComponent<Rigidbody>();
		Box(inner, 0.1f, 0.1f);
		inner.AddComponent<BallWithInnerPhysics>();
		Box(Make("Wall", null, "tWall", 0, 0, 3), 6, 0.2f);
	}

	// Helpers

	/// <summary>MainCamera, above the course and looking straight down.</summary>
	static GameObject TopCamera()
	{
		// Tagged MainCamera because the buttons find GameControl with FindWithTag("MainCamera").
		GameObject cam = Make("MainCamera", null, "MainCamera", 0, 10, 0);
		// A 90 degree pitch turns the camera from looking along z to looking down at the course
		// from y 10.
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.AddComponent<Camera>();
		return cam;
	}

	static GameObject Make(string name, GameObject parent, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// The parent is set before localPosition, so x, y and z are relative to the parent; for
		// GUI objects they are fractions of the screen.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A prefab root, served by Resources under the path when it has one.</summary>
	static GameObject Prefab(string path, string name)
	{
		GameObject go = new GameObject(name);
		go.isPrefab = true;
		// With a null path the prefab is never registered, and the returned object is the only way
		// to reach it.
		if (path != null) Resources.Register(path, go);
		return go;
	}

	static Texture2D Tex(string name) { return new Texture2D { name = name }; }

	static Texture2D[] Texs(string name, int count)
	{
		Texture2D[] t = new Texture2D[count];
		// Names run from name0 upward, so Texs("splash", 4) gives splash0 to splash3.
		for (int i = 0; i < count; i++) t[i] = Tex(name + i);
		return t;
	}

	static GUITexture Picture(GameObject go, string texture, float width, float height)
	{
		GUITexture g = go.AddComponent<GUITexture>();
		g.texture = Tex(texture);
		// The inset's origin stays at 0,0, so the picture's lower left corner is at its
		// transform's position.
		g.pixelInset = new Rect(0, 0, width, height);
		return g;
	}

	static GUIText Text(GameObject go, string text, float x, float y)
	{
		GUIText g = go.AddComponent<GUIText>();
		g.text = text;
		g.pixelOffset = new Vector2(x, y);
		return g;
	}

	static Collider Box(GameObject go, float sx, float sz)
	{
		Collider c = go.AddComponent<Collider>();
		// The collider's height is always 0.2; sx and sz give its extent along x and z.
		c.size = new Vector3(sx, 0.2f, sz);
		return c;
	}

	static void Clips(GameObject go, params object[] clipsAndEnds)
	{
		Animation a = go.AddComponent<Animation>();
		// The arguments alternate clip name and end x; each end must be a boxed float such as 0f,
		// since the (float) cast cannot unbox an int.
		for (int i = 0; i < clipsAndEnds.Length; i += 2) a.clips[(string)clipsAndEnds[i]] = (float)clipsAndEnds[i + 1];
	}

	/// <summary>A GUI button at its own spot along the screen's edges, away from the course.</summary>
	static GameObject Button(GameObject parent, string name, string prefix, string tag = null)
	{
		// Spots 0 to 9 run along the top at y 0.9 and spots 10 to 19 along the bottom at y 0.02,
		// 0.1 apart from x 0.01. Spots 20 to 26 climb the left edge from y 0.15 and later ones the
		// right edge at x 0.9. For example, spot 23 lands at (0.01, 0.45).
		int i = spot++;
		float x = i < 20 ? 0.01f + 0.1f * (i % 10) : i < 27 ? 0.01f : 0.9f;
		float y = i < 10 ? 0.9f : i < 20 ? 0.02f : 0.15f + 0.1f * ((i - 20) % 7);
		GameObject go = Make(name, parent, tag, x, y, 2);
		Picture(go, prefix + name, 40, 20);
		return go;
	}

	// Prefabs

	static void BuildVersion(string path, string p)
	{
		spot = 0;
		// Substring(9) drops "Versions/", so "Versions/MiniGolf_Spanish" makes a root named
		// MiniGolf_Spanish.
		GameObject root = Prefab(path, path.Substring(9));
		VersionTextures vt = root.AddComponent<VersionTextures>();
		// Element 0, placeBallFirst, is also the PlaceBall screen's first texture below.
		vt.gPlayTextures = new Texture2D[] { Tex(p + "placeBallFirst"), Tex(p + "placeBall") };
		vt.scoreCardTex = Texs(p + "scoreCard", 4);
		vt.scoreCardFinalTex = Texs(p + "scoreCardFinal", 4);

		GameObject buttons = Make("BUTTONS", root);
		GameObject menu = Make("ButtonsMainMenu", buttons, "tMainMenuButtons");
		Button(menu, "PlayNow", p).AddComponent<mainMenuPlayNowButton>();
		Button(menu, "GroupPlay", p).AddComponent<mainMenuGroupPlayButton>();
		Button(menu, "Instructions", p).AddComponent<mainMenuInstButton>();

		GameObject inst = Make("ButtonsInstructions", buttons);
		// Placed by hand rather than through Button, so it takes no spot.
		GameObject toggle = Make("Inst-Toggle", inst, null, 0.1f, 0, 2);
		Picture(toggle, p + "Inst-Toggle", 40, 20);
		InstToogleButton tb = toggle.AddComponent<InstToogleButton>();
		tb.on = Tex(p + "instructionsOn");
		tb.off = Tex(p + "instructionsOff");
		// Button gives every picture 40 by 20 pixels, so the scroll bar's inset is narrowed
		// afterwards.
		Button(inst, "barra_scroll", p).guiTexture.pixelInset = new Rect(0, 0, 10, 20);
		Button(inst, "Back", p).AddComponent<InstBackButton>();

		GameObject group = Make("ButtonsGroupPlay", buttons, "tGroupPlayButtons");
		// Players1 to Players4 take spots 5 to 8 and set players to 1 to 4.
		for (int i = 1; i <= 4; i++) Button(group, "Players" + i, p).AddComponent<groupPlayButton>().players = i;

		GameObject config = Make("ButtonsPlayerConfig", buttons);
		Button(config, "boton_proximo", p).AddComponent<Animation>();
		// Moving spot back puts the roll button on the same spot as the plain one, over it; the
		// continue pair below does the same.
		spot--;
		Button(config, "boton_proximo_roll", p).AddComponent<boton_proximo>();
		Button(config, "boton_continuar", p).AddComponent<Animation>();
		spot--;
		Button(config, "boton_continuar_roll", p).AddComponent<boton_continuar>();

		GameObject colors = Make("ButtonsBallColor", buttons, "tBallColorButtons");
		colors.AddComponent<Animation>();
		GameObject blur = Make("colorChoiceblurbola", colors, null, 0.45f, 0.30f, 3);
		Picture(blur, p + "colorChoiceblurbola", 40, 20);
		string[] names = { "white", "orange", "fucsia", "coldBlue", "lightGreen", "yellow", "lightBlue", "gray" };
		for (int i = 0; i < 8; i++) {
			// The first five colours form a row at y 0.30 from x 0.45 to 0.85. The last three sit
			// at y 0.15, so yellow (i 6) lands at x 0.6.
			GameObject c = Make(names[i], colors, null, i < 5 ? 0.45f + 0.1f * i : 0.5f + 0.1f * (i - 5), i < 5 ? 0.30f : 0.15f, 2);
			Picture(c, p + names[i], 40, 20);
			// Every colour choice gets the one blur texture made above.
			c.AddComponent<ballColorChoice>().blur = blur.guiTexture;
		}

		GameObject holes = Make("ButtonsHowManyHoles", buttons, "tHowManyHolesButtons");
		Button(holes, "Holes18", p).AddComponent<howManyHolesButton>();
		// Holes18 keeps the default mode 0; Holes9 sets mode 2.
		Button(holes, "Holes9", p).AddComponent<howManyHolesButton>().mode = 2;

		GameObject nav = Make("ButtonsGameplayInstructions", buttons, "tGamePlayNavButtons");
		Button(nav, "NavForward", p, "tNavForward").AddComponent<gamePlayNavButton>();
		Button(nav, "scorCardContinuebutton", p, "tScardContinueButton").AddComponent<gamePlayNavButton>();
		Button(nav, "SplashContinue", p, "tSplashContinue").AddComponent<gamePlayNavButton>();
		Button(nav, "StrokesContinue", p, "tStrokesCont").AddComponent<gamePlayNavButton>();
		Button(nav, "StrokesScore", p, "tStrokesScore").AddComponent<gamePlayNavButton>();
		Button(nav, "OffContinue", p, "tOffContinueButton").AddComponent<gamePlayNavButton>();
		GameObject score = Make("ScoreButtons", nav, "tScoreButtons");
		// These reuse the StrokesContinue and StrokesScore tags, so gamePlayNavButton gives them
		// the same actions.
		Button(score, "ScoreContinue", p, "tStrokesCont").AddComponent<gamePlayNavButton>();
		Button(score, "ScoreCard", p, "tStrokesScore").AddComponent<gamePlayNavButton>();

		GameObject card = Make("ButtonsScoreCard", buttons, "tSCoreButtons");
		Button(card, "NewGame", p, "tNewGame").AddComponent<NewGame>();
		Button(card, "Facebook", p, "tFacebook").AddComponent<facebookConnect>();

		GameObject screensRoot = Make("SCREENS", root);
		GameObject screens = Make("Screens", screensRoot, "tScreens");
		// An x of 2 puts a screen two screen widths to the right, out of view. Only the main menu
		// starts at 0, and the move animations bring the others in.
		Backdrop<ResizeScreens>(screens, "StartingGameScreen", "tStartingScreen", p, 2);
		GameObject main = Backdrop<ResizeScreens>(screens, "ScreenMainMenu", "tMainMenu", p, 0);
		Text(Make("VersionText", main), "v1.0", 10, 8);
		// The instructions screen is shorter than the 480 by 320 that Backdrop gives every screen.
		Backdrop<ResizeInstr>(screens, "ScreenInstructions", "tInst", p, 2).guiTexture.pixelInset = new Rect(0, 0, 480, 200);
		Backdrop<ResizeScreens>(screens, "ScreenGroupPlay", "tGroupPlay", p, 2);
		// Each configuration screen starts with keyboard input off; groupPlayButton turns it on
		// for the first one.
		Backdrop<ResizeScreens>(screens, "ScreenPlayerConfig", "tPlayerConfig", p, 2).AddComponent<PlayerKeyboardInput>().enabled = false;
		for (int i = 2; i <= 4; i++)
			Backdrop<ResizeScreens>(screens, "ScreenPlayer" + i + "Config", "tPlayerConfig" + i, p, 2).AddComponent<PlayerKeyboardInput>().enabled = false;
		Backdrop<ResizeScreens>(screens, "ScreenHowManyHoles", "tHowManyHolesScreen", p, 2);

		GameObject play = Make("GamePlayScreens", screensRoot, "tGamePlayScreens");
		GameObject pages = Make("GamePlayInst", play, "tGamePlayInst", 0, 0, 1);
		// Screen.width and Screen.height are read now, so the host sets the screen size before
		// building.
		Picture(pages, p + "gamePlayInst0", Screen.width, Screen.height);
		pages.AddComponent<GameplayInstructionScreen>().screens = Texs(p + "gamePlayInst", 4);
		GameObject place = Make("PlaceBall", play, "tPlaceBallScreen", 0.25f, 0.75f, 1);
		place.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 240, 60);
		place.guiTexture.texture = vt.gPlayTextures[0];
		place.AddComponent<PlaceBallResize>();
		Button(play, "Banner", p).AddComponent<BannerScript>();

		GameObject stats = Make("Stats", screensRoot, "tStats");
		Picture(Make("Bar", stats, "tBar", 0.1f, 0.8f), p + "bar", 380, 24).gameObject.AddComponent<levelTextsResize>();
		string[] bar = { "ParText", "tParText", "StrokeText", "tStrokeText", "HoleText", "tHoleText", "PlayerText", "tPlayerText" };
		// Every second entry is the tag for the name before it. The x step is 0.2 * i / 2, so the
		// texts sit at x 0.12, 0.32, 0.52 and 0.72.
		for (int i = 0; i < bar.Length; i += 2) Text(Make(bar[i], stats, bar[i + 1], 0.12f + 0.2f * i / 2, 0.85f), "", 0, 0).gameObject.AddComponent<fontResize>();
		// The card and the final card get identical rows, placed relative to each card.
		ScoreRows(Picture(Make("scorecard", stats, "tScore", 0.05f, 0.1f), p + "scoreCard0", 400, 240).gameObject);
		ScoreRows(Picture(Make("scorecardFinal", stats, "tScoreFinal", 0.05f, 0.1f), p + "scoreCardFinal0", 400, 240).gameObject);
		Picture(Make("Splash", stats, "tSplashScreen", 0.25f, 0.3f), p + "splashWindow", 240, 120).gameObject.AddComponent<resizeMsnWindow>();
		Picture(Make("Strokes", stats, "tStrokesScreen", 0.25f, 0.3f), p + "strokesWindow", 240, 120).gameObject.AddComponent<resizeMsnWindow>();
		Picture(Make("OffCourse", stats, "tOffCourse", 0.25f, 0.3f), p + "offCourseWindow", 240, 120).gameObject.AddComponent<resizeMsnWindow>();
		GameObject cls = Make("ScoreClass", stats, "tScoreClass");
		Text(Make("ScoreClassText", cls, "tScoreClassText"), "", 0, 0).gameObject.AddComponent<resizeClassText>();
		Text(Make("ScoreClassText2", cls, "tScoreClassTextLow"), "", 0, 0).gameObject.AddComponent<resizeClassText>();
	}

	static GameObject Backdrop<T>(GameObject parent, string name, string tag, string prefix, float x) where T : Component, new()
	{
		GameObject go = Make(name, parent, tag, x, 0, 1);
		Picture(go, prefix + name, 480, 320);
		// Playing an In clip ends the screen at x 0, and playing an Out clip ends it at -1 or 1
		// (one screen to the left or right).
		Clips(go, "moveToLeftIn", 0f, "moveToRightIn", 0f, "moveToLeftOut", -1f, "moveToRightOut", 1f);
		go.AddComponent<T>();
		return go;
	}

	/// <summary>ScorePlayer1..4, each with the texts h1..h18, total and nickname, in that order.</summary>
	static void ScoreRows(GameObject card)
	{
		for (int n = 1; n <= 4; n++) {
			// Row n sits 0.12 lower than row n-1, from y 0.43 for player 1 to 0.07 for player 4.
			GameObject row = Make("ScorePlayer" + n, card, null, 0, 0.55f - 0.12f * n);
			// Hole texts are 18 pixels apart, from 60 for h1 to 366 for h18; total sits at 390 and
			// nickname at 5.
			for (int h = 1; h <= 18; h++) Text(Make("h" + h, row), "", 60 + 18 * (h - 1), 0);
			Text(Make("total", row), "", 390, 0);
			Text(Make("nickname", row), "", 5, 0);
			row.AddComponent<resizeScoreText>();
		}
	}

	static GameObject BuildSplash()
	{
		GameObject splash = Prefab(null, "Splash");
		splash.AddComponent<Renderer>();
		AguaAnim anim = splash.AddComponent<AguaAnim>();
		anim.frames = Texs("splash", 4);
		// Each frame pairs with the scale at the same index, growing from 0.2 to 0.8.
		anim.scls = new Vector2[] { new Vector2(0.2f, 0.2f), new Vector2(0.4f, 0.4f), new Vector2(0.6f, 0.6f), new Vector2(0.8f, 0.8f) };
		return splash;
	}

	static void BuildLevel(int n, GameObject splash)
	{
		GameObject level = Prefab("Levels/level" + n, "level" + n);
		// NextLevel-animIN ends the level at x 0, and NextLevel-animOUT ends it at x -10.
		Clips(level, "NextLevel-animIN", 0f, "NextLevel-animOUT", -10f);
		Picture(Make("lupa_placeball", level, null, 0.4f, 0.55f), "lupa", 60, 60);
		Make("BaseTexturaBlur", level).AddComponent<Renderer>();
		Make("BallBlur", level, "tBaseBallBlur", -2, 0, -1).AddComponent<Renderer>();
		GameObject hole = Make("Hole", level, null, 2, 0, 1);
		hole.AddComponent<Renderer>().material = Resources.Load("Materials/holeMat") as Material;
		Box(hole, 0.3f, 0.3f);
		hole.AddComponent<holeBehaviour>();
		// The tee sits under BallBase, at the ball blur's spot (-2, 0, -1); gamePlayNavButton
		// shows this whole branch by the tBallBaseColl tag.
		GameObject tee = Make("Tee", Make("BallBase", level, "tBallBaseColl", -2, 0, -1));
		Box(tee, 0.6f, 0.6f);
		tee.AddComponent<BoxColliderBehaviour>().myBallPosText = Tex("lupaBall");
		Make("Spot", tee);
		Box(Make("Wall", level, "tWall", 0, 0, 2.2f), 6, 0.2f);
		GameObject water = Make("Water", level, null, -1, 0, 1.5f);
		Box(water, 1, 0.6f);
		AguaTrigger agua = water.AddComponent<AguaTrigger>();
		agua.splashPlane = splash;
		agua.splash = new AudioClip { name = "splash" };
		Box(Make("Sand", level, null, 1, 0, -1.5f), 1, 0.6f).gameObject.AddComponent<ArenaTrigger>();
		Box(Make("OffCourse", level, null, 3, 0, -2), 1, 0.4f).gameObject.AddComponent<penaltyArea>();
		GameObject squirrel = Make("Squirrel", level, "tArdilla", 0, 0, 0);
		squirrel.AddComponent<Renderer>();
		squirrel.AddComponent<Rigidbody>().isKinematic = true;
		Box(squirrel, 0.3f, 0.3f);
		squirrel.AddComponent<SquirrelBehaviour>().frames = Texs("squirrel", 8);
		// Only level 6 gets the ramp.
		if (n == 6) Box(Make("Ramp", level, null, 2.5f, 0, 0), 0.5f, 1).gameObject.AddComponent<RampaLvl6BallForce>();
	}

	static GameObject BuildBall()
	{
		GameObject ball = Prefab(null, "Ball");
		// Set here because Prefab takes no tag; the host finds the ball in play by tBall.
		ball.tag = "tBall";
		ball.AddComponent<Rigidbody>().drag = 0.7f;
		Box(ball, 0.1f, 0.1f);
		Make("Palo", ball).AddComponent<Renderer>();
		Make("Flecha", ball).AddComponent<Renderer>();
		Box(Make("ballZone", ball), 0.6f, 0.6f);
		GameObject texture = Make("ballTexture", ball);
		texture.AddComponent<Renderer>();
		texture.AddComponent<ballPlane>();
		BallBehaviour b = ball.AddComponent<BallBehaviour>();
		b.palo = Materials("palo");
		b.flecha = Materials("flecha");
		b.sounds = new AudioClip[5];
		// sounds[0] is named putt and sounds[1] to sounds[4] are named wall1 to wall4.
		for (int i = 0; i < 5; i++) b.sounds[i] = new AudioClip { name = i == 0 ? "putt" : "wall" + i };
		return ball;
	}

	static Material[] Materials(string name)
	{
		// Always ten materials, named name0 to name9.
		Material[] m = new Material[10];
		for (int i = 0; i < 10; i++) m[i] = new Material { name = name + i };
		return m;
	}
}
