/*
 * Detects that every player piece rests on a matching target and closes the level. Update times
 * how long all four player lists stay within reach of their target lists; after 0.5 s it runs
 * UpdateLevel once, which freezes the board, adds score, records progress through GameManager and
 * raises the completion panel drawn in OnGUI. The panel's buttons clear the guard and either set
 * _isDone, which GameManager reads to load the next level, or return to the start scene.
 */
using UnityEngine;
using System.Collections;

public class CheckPlayerAtTarget : MonoBehaviour {

	// Use this for initialization
	void Start () {
		_scrSound = GameObject.Find("GameManager").GetComponent<SoundManager>();

		_bLevelCompleted = false;

		m_isLevelAtComp = false;
		
	}
	
	float timer_t;

	public bool _isDone;
	public bool _bLevelCompleted;
	bool m_isLevelAtComp;
	// Update is called once per frame
	void Update () {

		// Any frame with a piece off its target restarts the half-second count.
		if (IS_all_playerAtTarget()) {
			timer_t+= Time.deltaTime;
				
		}else
		{
			timer_t = 0;		
		}
		
		
		// m_isLevelAtComp limits this to one run per completion, until a panel button clears it.
		if(timer_t>0.5f&& m_isLevelAtComp == false)
		{	

			UpdateLevel();
			timer_t = 0;
			m_isLevelAtComp = true;

			UnityAndroid.showAdJNI();
		}
		
	}

	void UpdateLevel()
	{
		ArrayList _arr =  new ArrayList(GameObject.FindGameObjectsWithTag("Player"));

		foreach(GameObject obj in _arr)
		{
			obj.collider.enabled = false;
		}

		 _arr =  new ArrayList(GameObject.FindGameObjectsWithTag("LevelObject"));
		
		foreach(GameObject obj in _arr)
		{
			obj.collider.enabled = false;
		}

		GameObject.Find("GameManager").GetComponent<GameManager>().mi_score +=50;

		// At level 80 the game-complete path runs instead, and the level panel is not raised.
		if(GameObject.Find("GameManager").GetComponent<GameManager>()._iRuningLevel ==80)
		{
			GameObject.Find("GameManager").GetComponent<GameManager>().GmaeComplete();
			return;
		}

		else{
			// Progress advances only when the newest level is played: running level 5 with 5
			// stored saves 6, while replaying level 3 with 6 stored leaves it at 6.
			if(GameObject.Find("GameManager").GetComponent<GameManager>().GetCurrentRunningLevel() >=GameObject.Find("GameManager").GetComponent<GameManager>().GetLevelCleared() )
				{
					GameObject.Find("GameManager").GetComponent<GameManager>().SetLevelCleared(GameObject.Find("GameManager").GetComponent<GameManager>().GetLevelCleared()+1);	
					Debug.Log("  Setting level no "+GameObject.Find("GameManager").GetComponent<GameManager>().GetLevelCleared());
				}
		_bLevelCompleted = true;
		}
		
			StopAllPlayeraction();

			if(_bLevelCompleted)
			{

				// m_TFlag grows by one frame's time per completion and is not reset here, so the
				// sound flag is set once these add up past 0.1 s.
				m_TFlag+=Time.deltaTime;
			}

			if(m_TFlag>0.1f)
			{
				_isLevelCompleteSound = true;
			}
		
	}

	float m_TFlag;

	public bool _isLevelCompleteSound;

	public Texture _levelCompleated;
	public GUIStyle _menu;
	public GUIStyle _nextLevel;
	public SoundManager _scrSound; 
	void OnGUI(){


		if(_bLevelCompleted)
		{

			// Rects are laid out for a 900 by 675 screen and scaled to the real one; the next
			// button's x of 460 becomes 920 on a screen 1800 pixels wide.
			GUI.DrawTexture(new Rect(90f*Screen.width/900f,80f*Screen.height/675f,683f*Screen.width/900f,558f*Screen.height/675f), _levelCompleated,ScaleMode.StretchToFill,true,1);

			if(GUI.Button(new Rect(460f*Screen.width/900f,325f*Screen.height/675f,150f*Screen.width/900f,60f*Screen.height/675f),"",_nextLevel))
			{
				_bLevelCompleted = false;
				// GameManager.Update reads _isDone and loads the next level.
				_isDone = true;
				_scrSound.playCount = false;
				m_isLevelAtComp = false;
			}


			if(GUI.Button(new Rect(300f*Screen.width/900f,318f*Screen.height/675f,130f*Screen.width/900f,60f*Screen.height/675f),"",_menu))
			{
				_bLevelCompleted = false;
				_isDone = false;
				_scrSound.playCount = false;
				m_isLevelAtComp = false;
				GameObject.Find("Main Camera").GetComponent<SceneManager>().ActivateStartScene();
			}


		}

	}

	void LoadNextLevel(int no)
	{
	}




	public ArrayList _player1 = new ArrayList();
	public ArrayList _player2 = new ArrayList();
	public ArrayList _player3 = new ArrayList();
	public ArrayList _player4 = new ArrayList();

	public ArrayList _target1 = new ArrayList();
	public ArrayList _target2 = new ArrayList();
	public ArrayList _target3 = new ArrayList();
	public ArrayList _target4 = new ArrayList();




	bool IS_all_playerAtTarget()
	{

		
		if(!Is_playerAt_Target(_player1,_target1))
			return false;
		
		if(!Is_playerAt_Target(_player2,_target2))
			return false;
		
		if(!Is_playerAt_Target(_player3,_target3))
			return false;
		
		if(!Is_playerAt_Target(_player4,_target4))		
			return false;
		
		return true;
		
	}



	/// <summary>
	/// Counts the players that have at least one target within 0.6 units; the break counts each
	/// player once, and several players may share one target. An empty player list gives 0 == 0, so
	/// it passes.
	/// </summary>
	bool Is_playerAt_Target(ArrayList player, ArrayList target )
	{
		
		int index =0;
		
		foreach( Transform tr_player in player)
		{
			foreach(Transform tr_target in target )
			{
				
				if(Vector3.Distance(tr_player.position,tr_target.position)<0.6f)
				{
					index++;
					break;
				}
			}
		}
		
		
		if(player.Count ==index)
			return true;
		else 
			return false;
	}
	void StopAllPlayeraction()
	{
		// Each element must be a Transform with a rigidbody, since the foreach casts it and
		// reaches the collider through the rigidbody.
		foreach(Transform tr in _player1)
		{
			tr.rigidbody.collider.enabled = false;
		}
		
		foreach(Transform tr in _player2)
		{
			tr.rigidbody.collider.enabled = false;
		}
		
		foreach(Transform tr in _player3)
		{
			tr.rigidbody.collider.enabled = false;
		}
		
		foreach(Transform tr in _player4)
		{
			tr.rigidbody.collider.enabled = false;
		}
	}





}
