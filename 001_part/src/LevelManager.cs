/*
 * Drives level changes and the first-level instruction overlay. UpadteLevel has LoadLevelControler
 * tear down the current layout and build the requested one, starts the animation and swaps ground
 * and boundary audio. OnGUI draws the overlay scaled from a 900 by 675 layout and rebuilds level 1
 * when the overlay is closed.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
	
	public LoadLevelControler _levelControler;
	public AnimateObject _animationObject;
	public GUIStyle _closeButtonTexture;
	public bool _isInstruction;
	public Texture _instructionTexture;
	
	float m_widthFlag;
	float m_heightFlag;
	void Start () {
		// On a 1800 by 1350 screen both factors are 2, so the close button becomes a 200 by 100
		// rect at (1200, 320).
		m_widthFlag = (Screen.width)/900f;
		m_heightFlag = (Screen.height)/675f;
	}
	
	public void UpadteLevel (int levelno) {
		
		if(levelno == 81)
			Application.LoadLevel("PlayeScene");
		_levelControler.LevelCleanup();

		_levelControler.UpdateLevel(levelno);
		
		_animationObject.StartUpAnimation();
		
		
		// This is set after LevelCleanup, which clears the flag, so the overlay stays up for level
		// 1.
		if(levelno == 1){
			_isInstruction =true;
			
			ArrayList m_player_o = new ArrayList(GameObject.FindGameObjectsWithTag("Player"));
			foreach (GameObject g in m_player_o) {
				g.collider.enabled= false;
			}
			     
		}
		
		if(GameObject.Find("Ground").audio!= null){
			GameObject.Find("Ground").audio.Stop();
		}
		
		if(GameObject.Find("Boundry").audio!= null){
			GameObject.Find("Boundry").audio.Play();
		}
	}
	
	void OnGUI(){
		if(_isInstruction){
			GUI.DrawTexture(new Rect(120 * m_widthFlag,70* m_heightFlag,670*m_widthFlag,520 *m_heightFlag),_instructionTexture);
		}
		if(_isInstruction && GUI.Button(new Rect(600*m_widthFlag,160* m_heightFlag,100*m_widthFlag,50 *m_heightFlag),"close",_closeButtonTexture)){
			_isInstruction =false ;
			
			_levelControler.LevelCleanup();
			
			_levelControler.UpdateLevel(1);
			
			_animationObject.StartUpAnimation();
			
		}
	}
}
