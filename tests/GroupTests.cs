/*
 * Plays the game through the host from lists of text commands (taps, typing, messages sent to
 * objects, waits, drags, collisions and show) and checks the printed output, split at each screen
 * marker, along with the state of scene objects and the game control. Each test builds its command
 * list from shared pieces such as twoPlayers and FinalCard, runs it, and only then reads
 * Play.Object, Play.Control or GameControl, so those reads see what the latest run left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 15 (DESIGN section 8), played through the host.</summary>
public class GroupTests
{
	/// <summary>
	/// Returns the texture name on the ballTexture child of the tBall-tagged object, which shows
	/// the colour the ball wears; it throws if either object is missing.
	/// </summary>
	static string BallTexture() { return GameObject.FindWithTag("tBall").transform.FindChild("ballTexture").renderer.material.mainTexture.name; }

	/// <summary>Two players: "Ana" on orange, then a long name that tries the taken orange; nine holes.</summary>
	static readonly string[] twoPlayers = {
		"tap GroupPlay", "tap Players2", "type \\b\\b\\b\\b\\b\\b\\b\\b\\bAna", "tap orange", "tap boton_proximo_roll",
		"type \\b\\b\\b\\b\\b\\b\\b\\b\\bBeatrizLongName", "tap orange", "show", "tap boton_continuar_roll", "tap Holes9", "wait 2.1", "show"
	};

	/// <summary>Instructions off in the menu, the final card after hole 18 with one stroke; then the given commands.</summary>
	static string[] FinalCard(params string[] then)
	{
		// DebugPrevious from hole 1 wraps to hole 18, as the debug test shows, so one stroke and
		// holing out there ends the round on the final card.
		return Play.Released(new[] { "send MainCamera DebugPrevious", "send MainCamera addStroke", "enter Hole", "tap ScoreContinue" }.Concat(then).ToArray());
	}

	[Fact]
	public void GroupPlayTakesNamesAndColoursAndPlaysNineHolesInTurn()
	{
		string output = Play.Game(twoPlayers.Concat(new[] { "send MainCamera addStroke", "enter Hole", "tap ScoreContinue", "show" }).ToArray());
		string[] screens = output.Split("== screen ==");
		// Nine backspaces clear the nine characters of the default name "Jugador 1", and the
		// 15-letter "BeatrizLongName" shows cut to its first 12 characters, "BeatrizLongN".
		Assert.Contains("text field: BeatrizLongN\n", screens[2]);
		// Orange was already chosen by Ana, and after the second player taps it the button is left
		// at alpha 0.25.
		Assert.Equal(0.25f, Play.Object("orange").guiTexture.color.a);
		// Holes9 starts play at hole 10, so the nine holes run from 10 to 18.
		Assert.Contains("HoleText: Hoyo: 10", screens[3]);
		Assert.Contains("PlayerText: Jugador: Ana", screens[3]);
		// One stroke and holing out on hole 10 pass the turn to the second player.
		Assert.Contains("PlayerText: Jugador: BeatrizLongN", screens[4]);
		Assert.Equal("ball0", BallTexture());
		Assert.Equal(1, Play.Control().players[0].getMaterialID());
		// Ana's single stroke is recorded against hole 10.
		Assert.Equal(1, Play.Control().players[0].getScore(10));

		string holes18 = Play.LastScreen(Play.Game("tap GroupPlay", "tap Players1", "tap boton_continuar_roll", "tap Holes18", "wait 2.1", "show"));
		// The newline keeps "Hoyo: 1" from also matching holes 10 to 18, and a one-player 18-hole
		// game starts at hole 1.
		Assert.Contains("HoleText: Hoyo: 1\n", holes18);
		Assert.Equal(1, GameControl.nPlayers);
	}

	[Fact]
	public void NewGameGoesBackToTheMainMenuWithPlayersReset()
	{
		// The three shows give the final card, the starting screen 1.9 s after NewGame, and the
		// main menu 0.2 s later.
		string output = Play.Game(FinalCard("show", "tap NewGame", "wait 1.9", "show", "wait 0.2", "show"));
		string[] screens = output.Split("== screen ==");
		Assert.Contains("[scorecardFinal] es_scoreCardFinal0", screens[2]);
		Assert.Contains("[StartingGameScreen]", screens[3]);
		Assert.DoesNotContain("[scorecardFinal]", screens[3]);
		Assert.Contains("[PlayNow]", screens[4]);
		Assert.DoesNotContain("[StartingGameScreen]", screens[4]);
		Assert.Equal(1, GameControl.onLevel);
		Assert.Equal(1, GameControl.nPlayers);
		Assert.Equal(0, GameControl.idxGamePlayInstText);
		Assert.Equal("es_gamePlayInst0", Play.Object("GamePlayInst").guiTexture.texture.name);
		// Every one of the four players gets back the default name "Jugador n" and a total score
		// of zero.
		for (int i = 0; i < 4; i++) Assert.Equal("Jugador " + (i + 1), Play.Control().players[i].getName());
		Assert.Equal(0, Play.Control().players[0].getTotalScore());
	}

	[Fact]
	public void FacebookPostsTheCurrentPlayersTotalAndHoles()
	{
		// The final card carries one stroke over 18 holes, so the Spanish caption reads "1 en 18".
		string es = Play.Game(FinalCard("tap Facebook"));
		Assert.Contains("Facebook login for app YOUR_FACEBOOK_APP_ID, permissions: publish_stream", es);
		Assert.Contains("caption ¡Mira mi puntaje: 1 en 18 hoyos!", es);

		List<string> nine = new List<string> { "tap GroupPlay", "tap Players1", "tap boton_continuar_roll", "tap Holes9", "wait 2.1" };
		// From hole 10, eight DebugNext calls reach hole 18, and two strokes there give the "2 em
		// 9" caption in pt-BR.
		nine.AddRange(Play.Repeat("send MainCamera DebugNext", 8));
		nine.AddRange(Play.Repeat("send MainCamera addStroke", 2));
		nine.AddRange(new[] { "enter Hole", "tap ScoreContinue", "tap Facebook" });
		string pt = Play.Game("pt-BR", 480, 320, nine.ToArray());
		Assert.Contains("caption ¡Olhe a minha pontuação: 2 em 9 buracos!", pt);
	}

	[Fact]
	public void BannerShowsADownloadedPictureAndOpensTheSponsor()
	{
		string file = System.IO.Path.GetTempFileName();
		string[] banner = { "send Banner setLinkToPic file://" + file, "send MainCamera ManageBanner" };
		// Without setLinkToPic and ManageBanner, no banner appears.
		Assert.DoesNotContain("[Banner]", Play.LastScreen(Play.Game(Play.Released("show"))));
		string output = Play.Game(banner.Concat(Play.Released("show", "tap Banner")).ToArray());
		Assert.Contains("[Banner] " + System.IO.Path.GetFileNameWithoutExtension(file), Play.LastScreen(output));
		Assert.Contains("Open URL: http://www.sponsor-channel.example/", output);
		// Five DebugNext calls go from hole 1 to hole 6, where tapping Tee hides the banner again.
		output = Play.Game(banner.Concat(Play.Released(Play.Repeat("send MainCamera DebugNext", 5).Concat(new[] { "tap Tee", "show" }).ToArray())).ToArray());
		Assert.Contains("HoleText: Hoyo: 6", Play.LastScreen(output));
		Assert.DoesNotContain("[Banner]", Play.LastScreen(output));
	}

	[Fact]
	public void DebugCallsMoveBetweenHolesRepeatAndPrintThePlayers()
	{
		string output = Play.Game(Play.Released("send MainCamera DebugPrevious", "show", "send MainCamera DebugNext", "show",
			"send MainCamera addStroke", "send MainCamera addStroke", "send MainCamera DebugRepeat", "show", "send MainCamera DebugShowPlayerConfig"));
		string[] screens = output.Split("== screen ==");
		// DebugPrevious goes from hole 1 to 18, and DebugNext from 18 wraps back to 1.
		Assert.Contains("HoleText: Hoyo: 18", screens[2]);
		Assert.Contains("HoleText: Hoyo: 1\n", screens[3]);
		Assert.Contains("HoleText: Hoyo: 1\n", screens[4]);
		// DebugRepeat stays on hole 1 and sets the two added strokes back to zero.
		Assert.Contains("StrokeText: Golpes: 0", screens[4]);
		Assert.Contains("Number of Players:1\nPlayer 0:\nName = Jugador 1\nShow Name = Jugado..\nMaterial = 0", output);

		// With player 2 on the tee, a debug hole gives the ball player 1's colour.
		Play.Game(twoPlayers.Concat(new[] { "send MainCamera addStroke", "enter Hole", "tap ScoreContinue", "send MainCamera DebugNext" }).ToArray());
		Assert.Equal(1, Play.Control().getCurrPlayer());
		Assert.Equal("ball1", BallTexture());
	}

	[Fact]
	public void ScreenScalingFollowsThe480By320Reference()
	{
		// At 960×640, twice the 480×320 reference, the assertions below fix the resulting insets,
		// offsets and chosen font sizes.
		Play.Game("es-ES", 960, 640, "tap GroupPlay", "tap Players1", "tap Instructions");
		Assert.Equal(new Rect(0, 0, 80, 40), Play.Object("PlayNow").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 0, 960, 640), Play.Object("ScreenMainMenu").guiTexture.pixelInset);
		Assert.Equal(new Rect(0, 240, 960, 400), Play.Object("ScreenInstructions").guiTexture.pixelInset);
		Assert.Equal(new Vector2(20, 16), Play.Object("VersionText").guiText.pixelOffset);
		Assert.Equal(new Vector2(480, 0), Play.Object("h11").guiText.pixelOffset);
		Assert.Equal("arialbd32", Play.Object("ParText").guiText.font.name);
		Assert.Equal("arialbd26", Play.Object("h1").guiText.font.name);
		Assert.Equal("arialbd24", Play.Object("nickname").guiText.font.name);
		Assert.Equal("arialbd64", Play.Object("ScoreClassText").guiText.font.name);
		Assert.Equal(new Vector2(240, 240), Play.Object("ScoreClassText").guiText.pixelOffset);
		Assert.Equal(new Rect(0, 0, 480, 240), Play.Object("Strokes").guiTexture.pixelInset);
		Rect r = Play.Object("boton_continuar").guiTexture.pixelInset;
		Assert.Equal(new[] { 0f, 0, 80, 40 }, new[] { r.x, r.y, r.width, r.height });
	}

	[Fact]
	public void MouseBallsShootByMouseDrag()
	{
		Host host = new Host(480, 320, true);
		GameObject alone = GameObject.Find("AloneBall"), inner = GameObject.Find("InnerBall");
		host.Run("tap InnerBall");
		// A tap with no drag leaves the ball still.
		Assert.Equal(Vector3.zero, inner.rigidbody.velocity);
		host.Run("tap AloneBall");
		host.Run("drag AloneBall 0 -100");
		Assert.NotNull(GameObject.Find("Palo"));
		host.Run("wait 0.2");
		Assert.Null(GameObject.Find("Palo"));
		// A 100-pixel downward drag on AloneBall gives speed 5 along z, and Palo exists until
		// about 0.2 s after the shot.
		Assert.Equal(5f, alone.rigidbody.velocity.z, 3);

		host.Run("drag InnerBall 30 40");
		Vector3 v = inner.rigidbody.velocity;
		// The 50-pixel drag (30, 40) gives speed 2 pointed against the drag: (30, 40) / 50 × 2 is
		// (1.2, 1.6), and negating it on x and z gives (-1.2, -1.6).
		Assert.Equal(new[] { -1.2f, 0, -1.6f }, new[] { v.x, v.y, v.z });

		host.Run("drag InnerBall 0 -40");
		// A 40-pixel drag also gives speed 2, so InnerBall's speed here does not follow the drag
		// length.
		Assert.Equal(new Vector3(0, 0, 2), inner.rigidbody.velocity);
		host.Run("hit Wall InnerBall");
		// Hitting Wall reverses the z velocity from 2 to -2.
		Assert.Equal(new Vector3(0, 0, -2), inner.rigidbody.velocity);
		host.Run("tap InnerBall");
		// Tapping a moving ball leaves its velocity unchanged.
		Assert.Equal(new Vector3(0, 0, -2), inner.rigidbody.velocity);
	}
}
