/*
 * Holds the running level number and the score, shows both in two GUITexts, and turns flags raised
 * by other components into level loads. A restart request from ScoreManager reloads the current
 * level, and _isDone from CheckPlayerAtTarget moves on to the next one. The highest cleared level
 * is kept in PlayerPrefs under "LevelNumber", and GmaeComplete shows an end panel whose button
 * reloads the PlayeScene scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {


	public LevelManager _levelManager;
	public CheckPlayerAtTarget _checkPlayer;
	public int _iRuningLevel;
	public GUIText _levelNo;
	public GUIText _scoreNo;

	public int mi_score;
	public ScoreManager _SCR_scoreManager;

	// Use this for initialization
	void Start () {
		mi_score = 0;

		Application.targetFrameRate=60;
		// Fonts scale with the screen width, 937 pixels keeping their size.
		_levelNo.fontSize =_levelNo.fontSize*Screen.width/937;
		_scoreNo.fontSize =_scoreNo.fontSize*Screen.width/937;

		_levelNo.material.color = Color.green;
		_scoreNo.material.color = Color.green;

	
		
	}

	// Update is called once per frame
	void Update () {
	
		// A restart is ignored while the level-complete panel is up; the flag stays set until the
		// panel closes.
		if(_SCR_scoreManager._isRestart)
		{
			if(!_checkPlayer._bLevelCompleted )
			RestartLevel();
		}


		// _isDone is used up here: the level number goes up by one and LevelManager loads that
		// level.
		if(_checkPlayer._isDone)
		{
			_checkPlayer._bLevelCompleted = false;
			_iRuningLevel++;
			_checkPlayer._isDone = false;
			_levelManager.UpadteLevel(_iRuningLevel);
		}



	}

	void OnGUI(){
		_scoreNo.text = ""+mi_score;
		_levelNo.text = ""+_iRuningLevel;

		if(_isGamecompleted)
		{
			
			GUI.DrawTexture(new Rect(90f*Screen.width/900f,80f*Screen.height/675f,683f*Screen.width/900f,558f*Screen.height/675f), GamecompleteTexture,ScaleMode.StretchToFill,true,1);
			
			if(GUI.Button(new Rect(375f*Screen.width/900f,350f*Screen.height/675f,130f*Screen.width/900f,60f*Screen.height/675f),"",_menu))
			{
				Application.LoadLevel("PlayeScene");
			}
		
		}
	}


	void RestartLevel()
	{
		_levelManager.UpadteLevel(_iRuningLevel);
		_SCR_scoreManager._isRestart = false;
	}

	public void ManageLevel(int levNO)
	{
		_iRuningLevel = levNO;
		_levelManager.UpadteLevel(levNO);	
	}


	public Texture2D GamecompleteTexture;
	public GUIStyle _menu;
	public bool _isGamecompleted;

	public void GmaeComplete()
	{
		_isGamecompleted = true;
		GameObject.Find("GameManager").GetComponent<SoundManager>().GameCompleteSound();
	}



	public void SetLevelCleared(int levelnotemp)
	{
		PlayerPrefs.SetInt("LevelNumber",levelnotemp);
		Debug.Log("   sete cleare levels  "+levelnotemp);
	}

	public int GetLevelCleared()
	{
		// Returns 0 when nothing has been saved yet, the PlayerPrefs default.
		return PlayerPrefs.GetInt("LevelNumber");
	}

	public int GetCurrentRunningLevel()
	{
		return _iRuningLevel;
	}
	
}
