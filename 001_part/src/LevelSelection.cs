using UnityEngine;

/// <summary>
/// The level page between the main menu and play: a button for each of the 80 levels, open up to
/// the saved progress, and a back button.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public bool _showLevel;
	public Texture _levelPageTexture;
	public GUIStyle _levelButton;
	public GUIStyle _backButton;
	// The GameManager object is inactive while the menu is up, so both are set in the scene.
	public GameManager _gameManager;
	public MainMenu _mainMenu;
	private float _wFact;
	private float _hFact;

	void Start (){
		_wFact = Screen.width / 900f;
		_hFact = Screen.height / 675f;
		// Nothing saved yet reads as 0; level 1 is always open.
		if(_gameManager.GetLevelCleared() == 0)
			_gameManager.SetLevelCleared(1);
	}

	void OnGUI (){
		if(!_showLevel)
			return;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),_levelPageTexture, ScaleMode.StretchToFill, true, 1.0F);
		// Ten buttons a row, eight rows, on the 900 by 675 layout.
		for(int i=1; i<=80; i++)
		{
			if(GUI.Button(new Rect((90+((i-1)%10)*75)*_wFact,(110+((i-1)/10)*65)*_hFact,60*_wFact,50*_hFact),""+i,_levelButton) && i <= _gameManager.GetLevelCleared())
			{
				_showLevel = false;
				_mainMenu._intGUITexture = 0;
				GameObject.Find("Main Camera").GetComponent<SceneManager>().ActivatePlayScene();
				_gameManager.ManageLevel(i);
			}
		}
		if(GUI.Button(new Rect(780*_wFact,20*_hFact,100*_wFact,60*_hFact),"",_backButton))
		{
			_showLevel = false;
			_mainMenu._intGUITexture = 0;
		}
	}
}
