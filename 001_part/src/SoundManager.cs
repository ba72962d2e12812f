/*
 * Plays background music, movement sounds, and level and game completion sounds, and keeps a mute
 * toggle stored in PlayerPrefs under "Sound". Update reads MoveController and CheckPlayerAtTarget
 * each frame: it starts a walk or wood clip on the GameManager's AudioSource while an object
 * moves, and plays the Ground clip once when the level completes. MakeMute and MakeUnMute set
 * three sources, save the setting, and swap the button icon between the two textures captured in
 * Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public GameObject _game;

	public AudioClip _backgroundSound;
	public AudioClip _walkSound;
	public AudioClip _gameCompleteSound;
	public AudioClip _click2Sound;
	public AudioClip _levelCompleteSound;
	public AudioClip _woodSound;
    public MoveController _scrMoveControler;
    public CheckPlayerAtTarget _scrCheckPlayerAtTarget;
    
    public GUIStyle _sound;
	
	public bool _isSound;
	private bool m_isRedytoplay;
	private bool m_isPlaying;
    public bool playCount;
	
	private Texture2D m_soundActive;
	private Texture2D m_soundInactive;
	
	private float m_widthFlag,m_hightFlag;
	// Use this for initialization
	void Start () 
	{
		m_widthFlag = Screen.width/900f;
        m_hightFlag = Screen.height/675f;
        
		// The style's normal and active backgrounds are kept as the sound-on and sound-off icons,
		// and MakeMute and MakeUnMute swap which one is shown.
		m_soundActive = _sound.normal.background;
		m_soundInactive = _sound.active.background;
		
        playCount = false;
		_isSound = true;
        // Both script references come from the inspector-assigned _game before _game is replaced
        // by the object named GameManager, whose AudioSource plays the movement clips.
        _scrMoveControler = _game.GetComponent<MoveController>();
        _scrCheckPlayerAtTarget = _game.GetComponent<CheckPlayerAtTarget>();
        _game = GameObject.Find("GameManager");
        GameObject.Find("Boundry").audio.clip = _backgroundSound;	
		GameObject.Find("Boundry").audio.Play();	
		GameObject.Find("Boundry").audio.loop =true;	
		GameObject.Find("Boundry").audio.volume = 1;
        
        _game.audio.loop = true;
        _game.audio.pitch = 1.5f;
        
        // Ground gets its own AudioSource, used later for the level-complete clip and for muting.
        GameObject.Find("Ground").AddComponent<AudioSource>();
        
        if(PlayerPrefs.GetInt("Sound") == 0)
            MakeUnMute();
        else
            MakeMute();
        
	}
	
	public void GameCompleteSound() {        
        
        // The off icon stands for muted, so no completion sound plays while muted.
        if(_sound.normal.background == m_soundInactive)
            return;
             
        GameObject.Find("StartLight").AddComponent<AudioSource>();
		if(GameObject.Find("StartLight").audio.clip != _gameCompleteSound)
			GameObject.Find("StartLight").audio.clip = _gameCompleteSound;
		if(!GameObject.Find("StartLight").audio.isPlaying)
			GameObject.Find("StartLight").audio.Play();
		GameObject.Find("StartLight").audio.loop = false;
		GameObject.Find("StartLight").audio.volume = 1;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        
        if(_scrMoveControler._isMovingObject)
            MovementSound();
        
        // Clearing the clip whenever nothing moves makes MovementSound's clip comparison fail on
        // the next move, so the sound starts again.
        if(!_scrMoveControler._isMovingObject)
            ResetMovementSound();
        
        // playCount limits the level-complete clip to one play; this class sets it only in
        // LevelCompleteSound and clears it only in Start.
        if(_scrCheckPlayerAtTarget._bLevelCompleted && !GameObject.Find("Ground").audio.isPlaying && !playCount)
            LevelCompleteSound();
        
		
	}

    void MovementSound() 
    {
        // A new clip is chosen only when the source is idle, and the clip comparison keeps the
        // same clip from being restarted.
        if(_scrMoveControler._isMovingObject && !_game.audio.isPlaying) {
    
            if(_scrMoveControler._transformMovingObject.tag == "Player" && _game.audio.clip != _walkSound) {
                _game.audio.clip = _walkSound;
                _game.audio.Play();
                _game.audio.pitch = 4f;
                _game.audio.volume = 1;
            }  
            if(_scrMoveControler._transformMovingObject.tag == "LevelObject" && _game.audio.clip != _woodSound) {
                _game.audio.clip = _woodSound;
                _game.audio.pitch = 4;
                _game.audio.volume = 1;
                _game.audio.Play();
            }
        }
        
    }

    void LevelCompleteSound() 
    {
        GameObject.Find("Ground").audio.clip = _levelCompleteSound;
        GameObject.Find("Ground").audio.loop = false;
        GameObject.Find("Ground").audio.Play();
        playCount = true;
        
    }
    
    public void MakeMute() 
    {
		GameObject.Find("Boundry").audio.mute = true;
        _game.audio.mute = true;
        GameObject.Find("Ground").audio.mute = true;
        // Saves 1 for muted, the value SceneManager reads when switching scenes.
        PlayerPrefs.SetInt("Sound",1); 
        _sound.normal.background = m_soundInactive;
        _isSound = false;
	
    }

	public void MakeUnMute() 
    {
		GameObject.Find("Boundry").audio.mute = false;
        _game.audio.mute = false;
        GameObject.Find("Ground").audio.mute = false;
        PlayerPrefs.SetInt("Sound",0); 
        _sound.normal.background = m_soundActive;
        _isSound = true;
	}

    void ResetMovementSound() 
    {
        _game.audio.clip = null;
    }
	
	void OnGUI()
	{              
		if(GUI.Button(new Rect(270*m_widthFlag,5*m_hightFlag,60*m_widthFlag,30*m_hightFlag),string.Empty,_sound))
		{
            // The toggle is ignored once the level or the game is completed.
            if(!GameObject.Find("GameManager").GetComponent<CheckPlayerAtTarget>()._bLevelCompleted && !GameObject.Find("GameManager").GetComponent<GameManager>()._isGamecompleted)
            {
	            if(_isSound)
	            {
					_isSound = false;
					MakeMute();
	            }
	            else
	            {
					_isSound = true;
					MakeUnMute();
	            }
            }
        }
	}
}
