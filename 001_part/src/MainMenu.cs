/*
 * Draws the main menu with Unity's immediate-mode GUI and switches screens through the integer
 * _intGUITexture, which OnGUI reads every frame: 0 is the menu, 1 the high score, 2 instructions
 * and 3 credits. Start reads the cleared level from the GameManager object, sets scale factors and
 * font sizes from the screen width, and restores sound from the "Sound" pref (0 on, 1 off). Escape
 * goes back to the menu, or from the menu calls the Android exit.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
			
	public Texture _mainMenuTexture;
	public Texture _instructionTexture;	
	public Texture _creaditsTexture;
	public Texture _highScore;
	
	public GUIStyle _menuButton;
	public int _intGUITexture;
	public GUIStyle _play;
	public GUIStyle _HighScore;
	public GUIStyle _howToPlay;
	public GUIStyle _creadits;
	public LevelSelection _levelPage;
	public GUIStyle _soundGUI;
	public AudioClip _menuSound;
	public GUIStyle _guiHighScore;
	private float _wFact;
	private float _hFact;
	public Texture2D m_soundActive;
	public Texture2D m_soundInactive;
	public GUIStyle _moreGame;
	public GUIStyle _facebook;
	public GUIStyle _twitter;
	
	
	
	private int maxClearedLevel;
	private int _soundPlay;
	
	void  Start (){
		maxClearedLevel = GameObject.Find("GameManager").GetComponent<GameManager>().GetLevelCleared();
		// Scale factors against a 900x675 layout; a 1800-pixel-wide screen gives _wFact 2, so the
		// label's x of 300 becomes 600.
		_wFact = Screen.width / 900f;
		_hFact =Screen.height / 675f;
		if(PlayerPrefs.GetInt("Sound") == 0)
			MakeUnmuteSound();
		else
			MakeMuteSound();

		_intGUITexture = 0;
		// A width of exactly 500 matches none of the three branches, so those font sizes keep
		// their inspector values.
		if(Screen.width < 500)
		{
			_play.fontSize=17;
			_HighScore.fontSize=17;
			_howToPlay.fontSize=17;
			_creadits.fontSize=17;
		}
		if(Screen.width > 500 && Screen.width <= 1024)
		{
			_play.fontSize=40;
			_HighScore.fontSize=40;
			_howToPlay.fontSize=40;
			_creadits.fontSize=40;
		}
		if(Screen.width > 1024)
		{
			_play.fontSize=60;
			_HighScore.fontSize=60;
			_howToPlay.fontSize=60;
			_creadits.fontSize=60;
		}
	}
	void Update()
	{
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			if(_intGUITexture==0)
			{
				UnityAndroid.onExitJNI();
				Debug.Log("........."+_intGUITexture);
			}
			
			else
			{
				// Any other state, including 5 while the level page shows, returns to the menu and
				// hides the level page.
				_intGUITexture=0;
				_levelPage._showLevel = false;
			}
		}

	}
	void  OnGUI (){
		switch(_intGUITexture)
		{
		case 0:
			MakeMainMenu();
			break;
		case 1:
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_highScore, ScaleMode.StretchToFill, true, 1.0F);
			// Button rects scale a 1024x768 layout with integer division, so positions are
			// truncated to whole pixels.
			if( GUI.Button(new Rect( Screen.width*870/1024,Screen.height*40/768,Screen.width*120/1024,Screen.height*95/768),"",_menuButton)  )
			{
				_intGUITexture=0;
			}
			if(Screen.width < 500)
			{
				_guiHighScore.fontSize = 20;
			}
			// Shows (maxClearedLevel-1)*50; with level 4 cleared the text reads 150.
			GUI.Label(new Rect(300*_wFact , 400*_hFact,200*_wFact,40*_hFact)," Highest Score is " + (maxClearedLevel-1) * 50 ,_guiHighScore);
			break;
		case 2:
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_instructionTexture, ScaleMode.StretchToFill, true, 1.0F);
			if( GUI.Button(new Rect( Screen.width*870/1024,Screen.height*40/768,Screen.width*100/1024,Screen.height*75/768),"",_menuButton)  )
			{
				_intGUITexture=0;
			}
			break;
		case 3:
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_creaditsTexture, ScaleMode.StretchToFill, true, 1.0F);
			if( GUI.Button(new Rect( Screen.width*870/1024,Screen.height*40/768,Screen.width*140/1024,Screen.height*100/768),"",_menuButton)  )
			{
				_intGUITexture=0;
			}
			break;
		default:
			break;
		}
	}
	void MakeMainMenu()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_mainMenuTexture, ScaleMode.StretchToFill, true, 1.0F);
		if(GUI.Button(new Rect(Screen.width*420/1024,Screen.height*290/768,Screen.width*250/1024,Screen.height*45/768),"",_play)  )
		{
			// State 5 falls to the default case, so nothing here is drawn while the level page
			// owns the screen.
			_intGUITexture=5;
			_levelPage._showLevel = true;
		}
		if( GUI.Button(new Rect(Screen.width*400/1024,Screen.height*350/768,Screen.width*300/1024,Screen.height*45/768),"",_HighScore)  )
		{
			// Re-reads progress so the score includes levels cleared since Start.
			maxClearedLevel = _levelPage._gameManager.GetLevelCleared();
			_intGUITexture=1;
		}
		if( GUI.Button(new Rect(Screen.width*400/1024,Screen.height*410/768,Screen.width*300/1024,Screen.height*45/768)," ",_howToPlay)  )
		{
			_intGUITexture=2;
		}
		if( GUI.Button(new Rect(Screen.width*410/1024,Screen.height*530/768,Screen.width*280/1024,Screen.height*45/768),"",_creadits)  )
		{
			_intGUITexture=3;
		}
		
		if(GUI.Button(new Rect(Screen.width*40/1024,Screen.height*550/768,Screen.width*300/1024,Screen.height*150/768),"",_soundGUI))
		{
			// Pref 1 means muted, so a click flips the current setting.
			if(PlayerPrefs.GetInt("Sound") == 1)  // mute
				MakeUnmuteSound();
			else
				MakeMuteSound();
		}
		
	}
	
	public void MakeMuteSound()
	{
		GameObject.Find("StartSceneObject").audio.clip = null;
		// The sound button's background shows the inactive icon while muted.
		_soundGUI.normal.background = m_soundInactive;
		PlayerPrefs.SetInt("Sound", 1);
	}
	
	public void MakeUnmuteSound()
	{
		GameObject.Find("StartSceneObject").audio.clip = _menuSound ;
		GameObject.Find("StartSceneObject").audio.Play();
		_soundGUI.normal.background = m_soundActive;
		PlayerPrefs.SetInt("Sound", 0);
	}
}
