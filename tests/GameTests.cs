/*
 * Xunit tests play the game through Host: Begin starts it, Do sends text commands such as "click x
 * y", "drag x1 y1 x2 y2", "wait seconds", "key" and "ads", and Screen and Board read back Host's
 * text view of the current frame. Assertions also inspect scene objects through
 * PlayeScene._gameManager and GameObject.Find. The constructor points PlayerPrefs at a new
 * temporary file and captures console output, so saved progress and logged calls start empty for
 * each test. Dispose undoes both.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the README's start does, on a fresh PlayerPrefs file, and plays it
// with the start's own commands.
public class GameTests : IDisposable
{
	/// <summary>
	/// Level 1's board in the form Board produces: eight rows of twelve cells joined by '|', the 96
	/// cells that LevelLayouts expects of each level.
	/// </summary>
	const string Level1 = "000000000000|000A0000000E|000B0000000F|000C0000000G|000D0000000H|000000000000|000000000000|000000000000";
	/// <summary>
	/// PlayerPrefs reads the PLAYERPREFS path on every call, so a unique file per test keeps
	/// progress apart; until something is saved the file is absent and GetInt returns 0.
	/// </summary>
	readonly string m_prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	/// <summary>
	/// Debug.Log writes through Console.WriteLine, so log lines and plugin calls collect here once
	/// Console.Out is redirected.
	/// </summary>
	readonly StringWriter m_log = new StringWriter();
	readonly TextWriter m_out = Console.Out;

	public GameTests()
	{
		// This must happen before Begin, because the game reads its saved progress and sound
		// setting at start-up.
		Environment.SetEnvironmentVariable("PLAYERPREFS", m_prefs);
		Console.SetOut(m_log);
	}

	public void Dispose()
	{
		Console.SetOut(m_out);
		// File.Delete does not throw when no pref was ever written and the file does not exist.
		File.Delete(m_prefs);
	}

	static void Begin(int progress = 0)
	{
		// With 0 nothing is written, so the game starts with only level 1 open; Begin(3) saves
		// LevelNumber=3 first.
		if(progress > 0)
			PlayerPrefs.SetInt("LevelNumber", progress);
		Host.Begin();
	}

	static void Do(params string[] commands)
	{
		// Host.Do returns null on success; any other value fails the test at the command that
		// caused it.
		foreach(string command in commands)
			Assert.Null(Host.Do(command));
	}

	static void Click(int x, int y)
	{
		Do("click " + x + " " + y);
	}

	static string Screen { get { return Host.ScreenText(); } }

	static string Board
	{
		// Keeps the screen lines that start with "y " and takes the last 12 characters of each as
		// one board row.
		get { return string.Join("|", Screen.Split('\n').Where(l => l.StartsWith("y ")).Select(l => l.Substring(l.Length - 12))); }
	}

	static T Game<T>() where T : Component
	{
		return PlayeScene._gameManager.GetComponent<T>();
	}

	static Transform Piece(int player)
	{
		return GameObject.Find("TwityPlayer" + player + "(Clone)").transform;
	}

	static Vector3 Cell(int index)
	{
		// The cell's 2D position becomes x and z of a world point at height 0.5, and tests compare
		// piece positions with it exactly.
		Vector2 cell = Game<LoadLevelControler>().PositionWithRespectToIndex(index);
		return new Vector3(cell.x, 0.5f, cell.y);
	}

	// Main menu, Play, the level's button; level 1's instructions are closed unless asked.
	static void Play(int level, bool closeInstructions = true)
	{
		Click(450, 270);
		// Ten buttons a row, 75 px apart, rows 65 px apart: level 1 is at (120,135), level 2 at
		// (195,135), level 80 at (120+9*75, 135+7*65) = (795,590).
		Click(120 + (level - 1) % 10 * 75, 135 + (level - 1) / 10 * 65);
		// Two seconds is 120 frames, since each frame advances game time by 1/60 s.
		Do("wait 2");
		if(level == 1 && closeInstructions)
		{
			Click(650, 185);
			Do("wait 2");
		}
	}

	// Drags from the cell one way (R, L, U, D) with the given sideways slip; the release frame ends it.
	static void Drag(int index, char way, int slip = 5)
	{
		Vector2 p = Host.Pixel(Game<LoadLevelControler>(), index);
		// 'R' with the default slip gives dx 60, dy 0; 'D' gives dx 5, dy 60, so a vertical drag
		// leans sideways unless slip is 0.
		int dx = way == 'R' ? 60 : way == 'L' ? -60 : slip, dy = way == 'U' ? -60 : way == 'D' ? 60 : 0;
		Do("drag " + p.x.ToString("F0") + " " + p.y.ToString("F0") + " " + (p.x + dx).ToString("F0") + " " + (p.y + dy).ToString("F0"));
	}

	// Moves such as "15R 27U", each a cell and a way, each slid to its end.
	static void Solve(string moves)
	{
		foreach(string move in moves.Split(' '))
		{
			// "15R" splits into cell 15 and way 'R'; the one-second wait lets each slide finish
			// before the next drag.
			Drag(int.Parse(move.Substring(0, move.Length - 1)), move[move.Length - 1]);
			Do("wait 1");
		}
	}

	[Fact]
	public void MainMenuScreensBackAndEscape()
	{
		Begin(3);
		Assert.Contains("texture MainMenu", Screen);
		Click(450, 325);
		Assert.Contains("label \" Highest Score is 100\"", Screen);
		// (800,60) is the back button on the score and how-to-play screens.
		Click(800, 60);
		Assert.Contains("texture MainMenu", Screen);
		Click(450, 370);
		Assert.Contains("texture HowToPlay", Screen);
		Click(800, 60);
		Click(480, 480);
		Assert.Contains("texture Credits", Screen);
		Do("key Escape");
		Assert.Contains("texture MainMenu", Screen);
		// The first Escape only leaves Credits; the second, from the main menu, logs the exit
		// call.
		Assert.DoesNotContain("onExit", m_log.ToString());
		Do("key Escape");
		Assert.Contains("JarClass.onExit(com.unity3d.player.UnityPlayer.currentActivity)", m_log.ToString());
		// On a screen wider than 4:3 the score label still scales x by width and y by height.
		UnityEngine.Screen.width = 1800;
		PlayerLoop.LoadLevel("PlayeScene");
		Host.Step(false, 1);
		// 900 is the menu's x of 450 doubled for the 1800-pixel width.
		Click(900, 325);
		Assert.Contains("label \" Highest Score is 100\" (600,400 400x40)", Screen);
	}

	[Fact]
	public void MenuSoundToggle()
	{
		Begin();
		AudioSource music = GameObject.Find("StartSceneObject").audio;
		Assert.True(music.isPlaying);
		Click(150, 550);
		// Turning sound off clears the clip and saves Sound as 1; turning it back on restores
		// "menu" and saves 0.
		Assert.Null(music.clip);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("button Sound[soundOff]", Screen);
		Click(150, 550);
		Assert.Equal("menu", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void LevelPageOpensOnlyOpenLevels()
	{
		Begin();
		Click(450, 270);
		Assert.Contains("button Level \"80\"", Screen);
		// (195,135) is level 2's button, which stays shut while only level 1 is open.
		Click(195, 135);
		Assert.Contains("texture LevelPage", Screen);
		Click(830, 50);
		Assert.Contains("texture MainMenu", Screen);
		Assert.DoesNotContain("LevelPage", Screen);
		Click(450, 270);
		Click(120, 135);
		Assert.Equal(1, Game<GameManager>()._iRuningLevel);
		Assert.DoesNotContain("texture MainMenu", Screen);
	}

	[Fact]
	public void LevelBuildAndStartupAnimation()
	{
		Begin();
		Play(1, false);
		Assert.Equal(Level1, Board);
		Assert.Contains("text LevelNo \"1\"", Screen);
		Assert.Contains("text ScoreNo \"0\"", Screen);
		Click(650, 185);
		// Five lights exist when the instructions close; after two seconds only StartLight is
		// left.
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("bLight").Length);
		Assert.True(Piece(1).localScale.x < 1.3f);
		Do("wait 2");
		Assert.Equal("StartLight", GameObject.FindGameObjectsWithTag("bLight").Single().name);
		Assert.Equal(new Vector3(1.3f, 1f, 1.2f), Piece(4).localScale);
		Assert.Null(Piece(4).GetComponent<StartupAnimation>());
	}

	[Fact]
	public void Level1InstructionsHoldThePiecesUntilClose()
	{
		Begin();
		Play(1, false);
		Assert.Contains("texture Instructions", Screen);
		// A drag while the instructions are open leaves the board unchanged.
		Solve("15R");
		Assert.Equal(Level1, Board);
		Click(650, 185);
		Assert.DoesNotContain("Instructions", Screen);
		Do("wait 2");
		Solve("15R");
		// With twelve cells a row, cell 15 is row 1 column 3 and cell 23 is column 11, the row's
		// last cell.
		Assert.Equal(Cell(23), Piece(1).position);
	}

	[Fact]
	public void DragSlidesThePieceWithArrowSparksAndSound()
	{
		Begin();
		Play(1);
		AnimateObject animate = Game<AnimateObject>();
		Drag(15, 'L');
		Assert.Equal("arrow0", animate._arrowObject.renderer.material.mainTexture.name);
		Assert.Equal(180f, animate._arrowObject.eulerAngles.y);
		// The arrow already has its texture and angle, but its renderer is off by the release
		// frame.
		Assert.False(animate._arrowObject.renderer.enabled);
		Assert.Equal("walk", PlayeScene._gameManager.audio.clip.name);
		Assert.True(PlayeScene._gameManager.audio.isPlaying);
		Do("wait 0.5");
		Assert.Equal(Cell(12), Piece(1).position);
		Assert.Equal(90f, Piece(1).eulerAngles.y);
		Assert.True(animate._endParticle.activeSelf);
		// The spark sits 0.2 to the left of the piece after a leftward slide, compared to three
		// decimals.
		Assert.Equal(Piece(1).position.x - 0.2f, animate._endParticle.transform.position.x, 3);
		Assert.StartsWith("blue", Piece(1).renderer.material.mainTexture.name);
		Assert.Null(PlayeScene._gameManager.audio.clip);
	}

	[Fact]
	public void LevelCompleteScoresSavesAndGoesOn()
	{
		Begin();
		Play(1);
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		Assert.Contains("texture LevelComplete", Screen);
		Assert.Contains("text ScoreNo \"50\"", Screen);
		// Finishing level 1 scores 50 and saves level 2 as open.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Contains("JarClass.showAd(com.unity3d.player.UnityPlayer.currentActivity)", m_log.ToString());
		Assert.False(Piece(2).collider.enabled);
		Assert.Equal("levelComplete", GameObject.Find("Ground").audio.clip.name);
		Assert.True(GameObject.Find("Ground").audio.isPlaying);
		Click(535, 355);
		Assert.Contains("text LevelNo \"2\"", Screen);
		Assert.Contains("text ScoreNo \"50\"", Screen);
		// The ad call is logged once, not again when level 2 starts.
		Assert.Single(m_log.ToString().Split('\n'), l => l.Contains("JarClass.showAd("));
		Assert.StartsWith("00000000IIIA|0JJJJJJJJJJJ", Board);
	}

	[Fact]
	public void RestartAndMenuButtons()
	{
		Begin();
		Play(1);
		Solve("15R");
		// (180,25) restarts the level and (80,25) goes to the menu.
		Click(180, 25);
		Do("wait 2");
		Assert.Equal(Level1, Board);
		Click(650, 185);
		Click(80, 25);
		Assert.Contains("texture MainMenu", Screen);
		Assert.Null(GameObject.Find("GameManager"));
	}

	[Fact]
	public void PlayScreenSoundToggleUntilComplete()
	{
		Begin();
		Play(1);
		Click(300, 20);
		Assert.True(GameObject.Find("Boundry").audio.mute);
		Assert.True(GameObject.Find("Ground").audio.mute);
		Assert.True(PlayeScene._gameManager.audio.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Click(300, 20);
		Assert.False(GameObject.Find("Boundry").audio.mute);
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		// Once the level is complete the toggle has no effect: Boundry stays unmuted and Sound
		// stays 0.
		Click(300, 20);
		Assert.False(GameObject.Find("Boundry").audio.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void GameCompleteAfterLevel80ReloadsTheScene()
	{
		Begin(80);
		Play(80);
		Solve("52U 53L 54L 49U 16L 55D 13D 79L 73U 13L 42R 12D 36R 41R 46D 40D 76R 47U 48R 59U 23L 82U 15R");
		Do("wait 1");
		Assert.Contains("texture GameComplete", Screen);
		Assert.Equal("gameComplete", GameObject.Find("StartLight").audio.clip.name);
		GameObject before = PlayeScene._gameManager;
		Click(440, 380);
		// Reloading the scene replaces the game manager object.
		Assert.NotSame(before, PlayeScene._gameManager);
		Assert.Contains("texture MainMenu", Screen);
		Assert.Equal(80, PlayerPrefs.GetInt("LevelNumber"));
	}

	[Fact]
	public void AdsShiftAndShortenTheBoardAtTheNextBuild()
	{
		Begin();
		Do("ads true");
		Play(1);
		// Ads move the ground to z 0.45 and shorten each row from 1.2 to about 1.0933; the restart
		// build after "ads false" restores 1.2.
		Assert.Equal(0.45f, Game<LoadLevelControler>()._transformGround.position.z, 4);
		Assert.Equal(1.0933f, Game<LoadLevelControler>().hieght_obj, 3);
		Do("ads false");
		Click(180, 25);
		Assert.Equal(1.2f, Game<LoadLevelControler>().hieght_obj, 4);
	}

	[Fact]
	public void PluginBridgeCallsTheJavaClassWithTheActivityLast()
	{
		// These call the plugin bridge directly, without starting the game.
		UnityAndroid.shareJNI("t", "o", "ti", "d", "c");
		UnityAndroid.postScoreJNI("lb", 7);
		ExternalCallHandler.EnteredInGamePlay(true);
		ExternalCallHandler.ShowFullScreenAds();
		string log = m_log.ToString();
		Assert.Contains("AndroidJavaClass com.galrirel.unityandroid.JarClass.share(t, o, ti, d, c, com.unity3d.player.UnityPlayer.currentActivity)", log);
		Assert.Contains("JarClass.postScore(lb, 7, com.unity3d.player.UnityPlayer.currentActivity)", log);
		Assert.Contains("_EnteredInGamePlay True", log);
		Assert.Contains("_ShowFullScreenAds", log);
	}

	[Fact]
	public void FpsCounterLabel()
	{
		Begin();
		Do("wait 1");
		// One second is 60 frames of exactly 1/60 s, and the player's clock is game time, so the
		// counter reads 60.000.
		Assert.Contains("label \"fp: 60.000\"", Screen);
	}

	[Fact]
	public void DragDirectionsAndAPurelyVerticalDrag()
	{
		Begin();
		Play(1);
		// 15 up to 3, right to 11, down to 95 (row 7, column 11); then left to 84, column 0.
		Solve("15U 3R 11D");
		Assert.Equal(Cell(95), Piece(1).position);
		Solve("95L");
		Assert.Equal(Cell(84), Piece(1).position);
		// With no sideways slip, piece 2 is still at cell 27 after the drag.
		Drag(27, 'U', 0);
		Do("wait 1");
		Assert.Equal(Cell(27), Piece(2).position);
	}

	[Fact]
	public void SlideStopsFlushAgainstTheFirstObstacle()
	{
		Begin();
		Play(1);
		Solve("15R 27U 39U");
		Assert.Equal(Cell(3), Piece(2).position);
		Assert.Equal(Cell(15), Piece(3).position);
		// The stopped piece sits one row height, 1.2 without ads, behind the piece it ran into.
		Assert.Equal(Piece(2).position.z - 1.2f, Piece(3).position.z, 4);
	}

	[Fact]
	public void BoxesMoveAndStonesCannotBePicked()
	{
		Begin(2);
		Play(2);
		// Dragging cell 8 plays the "wood" sound.
		Drag(8, 'L');
		Assert.Equal("wood", PlayeScene._gameManager.audio.clip.name);
		Do("wait 1");
		Solve("13L");
		Assert.StartsWith("I00000000IIA|0JJJJJJJJJJJ", Board);
	}

	[Fact]
	public void PiecesCountOnlyOnTheirOwnColourAndMissingColoursCount()
	{
		Begin(4);
		// Begin(4) opens levels up to 4; level 1's moves played on level 3 do not complete it.
		Play(3);
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		Assert.DoesNotContain("LevelComplete", Screen);
		Click(80, 25);
		Play(4);
		Solve("13D 85R 88U 4L 21D 93L 90U 6R 7D 3D");
		Do("wait 1");
		Assert.Contains("texture LevelComplete", Screen);
	}

	[Fact]
	public void TheHalfSecondWaitRestartsWhenAPieceLeaves()
	{
		Begin();
		Play(1);
		Solve("15R 27R 39R");
		// About 0.3 s on target, off, then 0.35 s on: only the two together pass 0.5 s.
		Drag(51, 'R');
		Do("wait 0.75");
		Solve("23L");
		Drag(12, 'R');
		Do("wait 1.1");
		Assert.DoesNotContain("LevelComplete", Screen);
		Do("wait 0.3");
		Assert.Contains("texture LevelComplete", Screen);
	}

	[Fact]
	public void LevelLayouts()
	{
		Begin(67);
		LevelData data = Game<LevelData>();
		for(int level = 1; level <= 80; level++)
			Assert.Equal(96, data._Get_Level_Data(level).Length);
		foreach(int outside in new int[] { 0, 81, -1 })
			Assert.Equal(data._Get_Level_Data(1), data._Get_Level_Data(outside));
		Play(67);
		Assert.EndsWith("|AA00000000BB", Board);
	}

	[Fact]
	public void DisplayAdsSpellings()
	{
		Begin();
		LoadLevelControler load = Game<LoadLevelControler>();
		foreach(string status in new string[] { "true", "True", "TRUE", "", "yes" })
		{
			// Resetting to false first shows that the tested string alone sets the flag: any
			// string but a spelling of "false" sets it, including empty and "yes".
			load.DisplayAds("false");
			load.DisplayAds(status);
			Assert.True(load._showAdd, status);
		}
		foreach(string status in new string[] { "false", "False", "FALSE" })
		{
			load.DisplayAds(status);
			Assert.False(load._showAdd, status);
		}
	}

	[Fact]
	public void ProgressOpensTheNextLevelOnlyFromTheHighest()
	{
		Begin();
		Play(1);
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		// (365,348) on the level-complete screen goes back to the main menu.
		Click(365, 348);
		Play(1);
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		// Replaying level 1 once level 2 is open does not raise the saved progress.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Click(365, 348);
		Click(450, 325);
		Assert.Contains("label \" Highest Score is 50\"", Screen);
		Click(800, 60);
		Play(2);
		Assert.Equal(2, Game<GameManager>()._iRuningLevel);
	}

	[Fact]
	public void RestartAndMenuHeldBackDuringInstructionsAndAfterCompletion()
	{
		Begin();
		Play(1, false);
		// Menu and restart clicks are ignored while the instructions show.
		Click(80, 25);
		Click(180, 25);
		Assert.False(Game<ScoreManager>()._isRestart);
		Assert.Contains("texture Instructions", Screen);
		Click(650, 185);
		Do("wait 2");
		Solve("15R 27R 39R 51R");
		Do("wait 1");
		// After completion the same clicks are ignored too: the screen stays and piece 1 stays at
		// cell 23.
		Click(80, 25);
		Click(180, 25);
		Do("wait 1");
		Assert.Contains("texture LevelComplete", Screen);
		Assert.Equal(Cell(23), Piece(1).position);
		Click(365, 348);
		Assert.Contains("texture MainMenu", Screen);
	}

	[Fact]
	public void MuteIsKeptAcrossANewStart()
	{
		Begin();
		Click(150, 550);
		// The second start reads the same prefs file, so sound stays off.
		Begin();
		Assert.Contains("button Sound[soundOff]", Screen);
		Assert.Null(GameObject.Find("StartSceneObject").audio.clip);
		Play(1);
		Assert.True(GameObject.Find("Boundry").audio.mute);
		Click(300, 20);
		Assert.False(GameObject.Find("Boundry").audio.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}
}
