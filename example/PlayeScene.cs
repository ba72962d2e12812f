/*
 * Builds the play scene in code: one GameManager object carrying the game's components, a ground
 * with four walls, the menu object, the camera, and the prefabs that the level loader copies.
 * Build adds the components first, then makes the prefabs and fills every field with objects made
 * in this same call. Art, sound and styles carry only a name, which is what the host's screen text
 * prints for them.
 */
using UnityEngine;

/// <summary>
/// The host's part: builds the scene "PlayeScene" as the engine would load it, with every field
/// set as the inspector would, and blank placeholder art and sound.
/// </summary>
public static class PlayeScene
{
	// The object that the Android side sends DisplayAds to; it is inactive while the menu is up.
	public static GameObject _gameManager;

	/// <summary>
	/// A texture known only by its name; GUI.DrawTexture prints that name, as in "texture
	/// LevelPage".
	/// </summary>
	static Texture2D Tex(string name)
	{
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	/// <summary>
	/// Frames count from 0: Frames("red", 4) gives red0, red1, red2 and red3.
	/// </summary>
	static Texture[] Frames(string name, int count)
	{
		Texture[] frames = new Texture[count];
		for(int i=0; i<count; i++)
			frames[i] = Tex(name+i);
		return frames;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static GUIStyle Style(string name)
	{
		GUIStyle style = new GUIStyle();
		style.name = name;
		return style;
	}

	/// <summary>
	/// The Renderer is what makes an object count in the host's board text, and the optional
	/// BoxCollider takes the object's position and lossyScale as its box.
	/// </summary>
	static GameObject Block(GameObject go, string tag, Vector3 position, Vector3 scale, bool collider)
	{
		go.tag = tag;
		go.transform.localPosition = position;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		if(collider)
			go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Made outside the scene, so no Find sees it; Instantiate copies it in under its name plus
	/// "(Clone)", the only form the host's board counts. At y 0.5 with unit scale, its box spans y
	/// 0 to 1.
	/// </summary>
	static Transform Prefab(string name, string tag, bool collider)
	{
		return Block(GameObject.CreatePrefab(name), tag, new Vector3(0f,0.5f,0f), Vector3.one, collider).transform;
	}

	/// <summary>
	/// The ground's 0.9 depth scale passes down through Boundry, so the Top wall's local z 5.5
	/// lands at world z 4.95 and its depth of 1/3 becomes 0.3.
	/// </summary>
	static Transform Wall(string name, Transform boundry, float x, float z, float width, float depth)
	{
		GameObject wall = new GameObject(name);
		wall.transform.parent = boundry;
		return Block(wall, "FixBox", new Vector3(x,0.5f,z), new Vector3(width,1f,depth), true).transform;
	}

	static GUIText Text(string name)
	{
		GUIText text = new GameObject(name).AddComponent<GUIText>();
		text.fontSize = 30;
		return text;
	}

	public static void Build()
	{
		GameObject gm = new GameObject("GameManager");
		_gameManager = gm;
		gm.AddComponent<AudioSource>();
		// The game's components share this one object, which is where the host looks up
		// LoadLevelControler and MoveController.
		LevelData levelData = gm.AddComponent<LevelData>();
		LoadLevelControler load = gm.AddComponent<LoadLevelControler>();
		LevelManager levelManager = gm.AddComponent<LevelManager>();
		AnimateObject animate = gm.AddComponent<AnimateObject>();
		MoveController move = gm.AddComponent<MoveController>();
		GameManager game = gm.AddComponent<GameManager>();
		CheckPlayerAtTarget check = gm.AddComponent<CheckPlayerAtTarget>();
		SoundManager sound = gm.AddComponent<SoundManager>();
		ScoreManager score = gm.AddComponent<ScoreManager>();

		// Walls at local x = ±6 and z = ±5.5: at 900 by 675 without ads, cells 1.3 wide and 1.2 deep.
		GameObject ground = new GameObject("Ground");
		ground.transform.localScale = new Vector3(1f,1f,0.9f);
		GameObject boundry = new GameObject("Boundry");
		boundry.transform.parent = ground.transform;
		boundry.AddComponent<AudioSource>();
		Transform[] walls = {
			Wall("Top", boundry.transform, 0f, 5.5f, 12.3f, 1f/3f),
			Wall("Right", boundry.transform, 6f, 0f, 0.3f, 11.34f),
			Wall("Bottom", boundry.transform, 0f, -5.5f, 12.3f, 1f/3f),
			Wall("Left", boundry.transform, -6f, 0f, 0.3f, 11.34f) };

		GUIText levelNo = Text("LevelNo");
		GUIText scoreNo = Text("ScoreNo");
		new GameObject("Sparks");
		new GameObject("StartLight").tag = "bLight";
		GameObject arrow = Block(new GameObject("Arrow"), "Untagged", Vector3.zero, Vector3.one, true);
		arrow.AddComponent<DirectionArrow>();

		GameObject startScene = new GameObject("StartSceneObject");
		startScene.AddComponent<AudioSource>();
		LevelSelection levelPage = startScene.AddComponent<LevelSelection>();
		MainMenu menu = startScene.AddComponent<MainMenu>();

		// LevelSelection finds the SceneManager through this name, and Camera.main picks the
		// camera by the MainCamera tag.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f,20f,0f);
		// The view is 13 units tall over 675 pixels, about 51.9 pixels a unit: the Top wall at
		// world z 4.95 shows about 80 pixels from the top, the Right wall at x 6 about 762 pixels
		// across.
		camera.AddComponent<Camera>().orthographicSize = 6.5f;
		SceneManager sceneManager = camera.AddComponent<SceneManager>();
		sceneManager.gameOb = new GameObject[] { startScene, gm, ground, levelNo.gameObject, scoreNo.gameObject };
		camera.AddComponent<FPS>();

		Transform[] players = new Transform[4];
		Transform[] targets = new Transform[4];
		for(int i=0; i<4; i++)
		{
			// Host.Board reads these names as board letters, TwityPlayer1 to 4 as A to D and
			// Target1 to 4 as E to H, so renaming them breaks the board text.
			players[i] = Prefab("TwityPlayer"+(i+1), "Player", true);
			players[i].gameObject.AddComponent<Rigidbody>();
			targets[i] = Prefab("Target"+(i+1), "Untagged", false);
		}
		GameObject backLight = Prefab("BackLight", "bLight", false).gameObject;
		// A Renderer copy keeps its enabled flag, so copies of this light start hidden too.
		backLight.renderer.enabled = false;

		load._SCR_checkPlayer_Target = check;
		load._transformGround = ground.transform;
		load.Fixbox1 = Prefab("FixBox", "FixBox", true);
		load.Movebox1 = Prefab("MoveBox", "LevelObject", true);
		load.Boundry = walls;
		load.Player_object = players;
		load.Target_object = targets;
		load._levelData = levelData;
		load.mTextureMoveBox = new Texture2D[] { Tex("wood0"), Tex("wood1") };
		load._SCR_aimationOfObject = animate;

		levelManager._levelControler = load;
		levelManager._animationObject = animate;
		levelManager._closeButtonTexture = Style("Close");
		levelManager._instructionTexture = Tex("Instructions");

		animate._backLight = backLight;
		animate._redTwity = Frames("red", 4);
		animate._greendTwity = Frames("green", 4);
		animate._yelloTwity = Frames("yellow", 4);
		animate._blueTwity = Frames("blue", 4);
		animate._arrowTexture = Frames("arrow", 5);
		animate._arrowObject = arrow.transform;
		animate._loadControler = load;
		animate._startUpAnimationInterval = new float[] { 0.1f, 0.2f, 0.3f, 0.4f };

		move._animateObject = animate;

		check._levelCompleated = Tex("LevelComplete");
		check._menu = Style("Menu");
		check._nextLevel = Style("NextLevel");

		sound._game = gm;
		sound._backgroundSound = Clip("background");
		sound._walkSound = Clip("walk");
		sound._gameCompleteSound = Clip("gameComplete");
		sound._levelCompleteSound = Clip("levelComplete");
		sound._woodSound = Clip("wood");
		sound._sound = Style("Sound");
		// The button draw prints only normal.background, so this button shows as Sound[soundOn];
		// the active texture never appears in the screen text.
		sound._sound.normal.background = Tex("soundOn");
		sound._sound.active.background = Tex("soundOff");

		// Each Style call makes a new GUIStyle, so the Menu styles of check, score and game are
		// separate objects that print alike.
		score._menu = Style("Menu");
		score._restart = Style("Restart");

		game._levelManager = levelManager;
		game._checkPlayer = check;
		game._levelNo = levelNo;
		game._scoreNo = scoreNo;
		game._SCR_scoreManager = score;
		game.GamecompleteTexture = Tex("GameComplete");
		game._menu = Style("Menu");

		levelPage._levelPageTexture = Tex("LevelPage");
		levelPage._levelButton = Style("Level");
		levelPage._backButton = Style("Back");
		// LevelSelection.Start reads the saved level through _gameManager, so the field must be
		// filled before the first frame.
		levelPage._gameManager = game;
		levelPage._mainMenu = menu;

		menu._mainMenuTexture = Tex("MainMenu");
		menu._instructionTexture = Tex("HowToPlay");
		menu._creaditsTexture = Tex("Credits");
		menu._highScore = Tex("HighScore");
		menu._menuButton = Style("Back");
		menu._play = Style("Play");
		menu._HighScore = Style("HighScore");
		menu._howToPlay = Style("HowToPlay");
		menu._creadits = Style("Credits");
		menu._levelPage = levelPage;
		menu._soundGUI = Style("Sound");
		menu._menuSound = Clip("menu");
		menu._guiHighScore = Style("HighScoreText");
		menu.m_soundActive = Tex("soundOn");
		menu.m_soundInactive = Tex("soundOff");
	}
}
