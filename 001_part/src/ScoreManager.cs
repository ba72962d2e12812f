/*
 * Draws the menu and restart buttons during play, positioned and sized against a 900 by 675
 * reference screen. The menu button returns to the start scene and the restart button raises
 * _isRestart, but both are refused while the game is completed or instructions are shown. The menu
 * button is also refused after a level is completed.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{
    public GUIStyle _menu;
    public GUIStyle _restart;
    public bool _isRestart;
    
    private float m_widthFlag, m_hightFlag;
    // Use this for initialization
	void Start () 
    {
        // Ratios that scale every button rectangle from the 900 by 675 layout to the current
        // screen.
        m_widthFlag = Screen.width/900f;
        m_hightFlag = Screen.height/675f;
        _isRestart = false;
        
        // A width of exactly 500 matches none of the three ranges, so the styles keep their
        // inspector font sizes.
        if(Screen.width < 500f)
        {
            _menu.fontSize = 10;
            _restart.fontSize = 10;
        }
        
        if(Screen.width > 500 && Screen.width <= 1024)
        {
            _menu.fontSize = 18;
            _restart.fontSize = 18;
        }
        
        if(Screen.width > 1024)
        {
            _menu.fontSize = 50;
            _restart.fontSize = 50;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        }
	}
    
    void OnGUI()
    {
        if(GUI.Button(new Rect(48*m_widthFlag,2*m_hightFlag,65*m_widthFlag,45*m_hightFlag),string.Empty,_menu))
        {
            if(!GameObject.Find("GameManager").GetComponent<GameManager>()._isGamecompleted && !GameObject.Find("GameManager").GetComponent<CheckPlayerAtTarget>()._bLevelCompleted && !GameObject.Find("GameManager").GetComponent<LevelManager>()._isInstruction)
            GameObject.Find("Main Camera").GetComponent<SceneManager>().ActivateStartScene();
        }
        
        if(GUI.Button(new Rect(135*m_widthFlag,2*m_hightFlag,90*m_widthFlag,45*m_hightFlag),string.Empty,_restart))
        {
            if(!GameObject.Find("GameManager").GetComponent<GameManager>()._isGamecompleted && !GameObject.Find("GameManager").GetComponent<LevelManager>()._isInstruction)
            _isRestart = true;
            
        }
            
    }
    
}
