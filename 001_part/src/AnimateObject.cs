/*
 * Plays the visual feedback for the game's pieces: a texture flip-book and a spark burst on the
 * selected player piece, a coloured direction arrow that follows the piece under control, and a
 * staggered grow-in of every player at level start. _Animate_selectedObject picks a colour strip,
 * starts MakeAnimation on a 0.155 s repeat and places the sparks. Update then hides the sparks
 * after 0.5 s, cancels the repeat once the frame index passes 8, and moves the arrow each frame to
 * match the direction given to SetCurrentDirection. StartUpAnimation hands the grow-in to a
 * StartupAnimation component added to each player.
 */
using UnityEngine;
using System.Collections;

public class AnimateObject : MonoBehaviour {

	public GameObject _endParticle;
	public GameObject _backLight;
	public Texture[] _redTwity;
	public Texture[] _greendTwity;
	public Texture[] _yelloTwity;
	public Texture[] _blueTwity;
	public Texture[] _arrowTexture;

	public Transform _currentSelectedObjectAnim;
	public int _objectMovingDirection;
	public Transform _arrowObject;

	public  Transform _pr_selectedObject;
	Texture[] m_selectedcolor;
	
	int m_localIndex;

	public ArrayList _arrayPlayerObject =  new ArrayList();
	public LoadLevelControler _loadControler;

	int m_currectDirection;

	public float _fScaleAnimStartInterval;

	// Use this for initialization
	void Start () {

		// The arrow is only for display; with its collider off it neither collides nor blocks
		// raycasts.
		_arrowObject.collider.enabled = false;
		// The sparks object is found by name here, so Start must have run before
		// _Animate_selectedObject or CollisionAnimation uses it.
		_endParticle = GameObject.Find("Sparks");
		_endParticle.SetActive(false);

	}




	public void _Animate_selectedObject(){
		// Frames start at index 1, so the first texture shown is element 1 of the strip;
		// MakeAnimation indexes modulo 4, so each strip needs at least four entries.
		m_localIndex = 1;
	


		// The clone name picks the colour strip; a name that matches none leaves m_selectedcolor
		// as it was.
		if(_pr_selectedObject.gameObject.name =="TwityPlayer3(Clone)")
		{
			m_selectedcolor = _redTwity;
		}

		if(_pr_selectedObject.gameObject.name =="TwityPlayer1(Clone)")
		{
			m_selectedcolor = _blueTwity;
		}

		if(_pr_selectedObject.gameObject.name =="TwityPlayer2(Clone)")
		{
			m_selectedcolor = _greendTwity;
		}

		if(_pr_selectedObject.gameObject.name =="TwityPlayer4(Clone)")
		{
			m_selectedcolor = _yelloTwity;
		}

	
		if(_pr_selectedObject!=null)
		InvokeRepeating("MakeAnimation",0f,0.155f);

		CollisionAnimation();
		_isParticle = true;
	
	}


	void MakeAnimation(){



		// Cycles four textures: calls with index 1 to 8 show elements 1, 2, 3, 0, 1, 2, 3, 0,
		// after which Update cancels the repeat.
		_pr_selectedObject.renderer.material.mainTexture = m_selectedcolor[m_localIndex%4];
		m_localIndex++;



	}


	float mfLifeTime;
	bool _isParticle;

	// Update is called once per frame
	void Update () {

		// The sparks stay on for half a second after CollisionAnimation, then
		// StopCollisionAnimation hides them and zeroes the timer.
		if(_isParticle)
			mfLifeTime+=Time.deltaTime;
		if(mfLifeTime>0.5f)
		{
			StopCollisionAnimation();
		}

		// The index stays above 8 until the next _Animate_selectedObject call, so CancelInvoke,
		// which stops every Invoke on this component, repeats each frame in the meantime.
		if(m_localIndex>8)
			CancelInvoke();

		if(_currentSelectedObjectAnim!= null)
		{
			if(m_currectDirection!=0)
			{
				ShowArrow();
				DrawArrowinDirection(m_currectDirection);
			}
		}
		   
	}

	public void StartUpAnimation()
	{
		if(_arrayPlayerObject!=null)
		_arrayPlayerObject.Clear();
		
		_arrayPlayerObject =  new ArrayList(GameObject.FindGameObjectsWithTag("Player"));
		
		DoStartAnimation();
		
		foreach(GameObject GP in _arrayPlayerObject)
		{
			// Every player is squashed to a thin sliver after its component is added, and each
			// StartupAnimation then grows x and z back from 0.15.
			GP.transform.localScale = new Vector3(0.15f,1f,0.15f);
		}
	}
	
	void DoStartAnimation ()
	{
		foreach(GameObject GP in _arrayPlayerObject)
		{
			if(GP!=null)
			{
				GP.gameObject.AddComponent("StartupAnimation");
				
				if(GP.name =="TwityPlayer3(Clone)")
				{
					// Delays are indexed by player number, from element 0 for TwityPlayer1 to
					// element 3 for TwityPlayer4, so _startUpAnimationInterval needs four entries.
					GP.gameObject.GetComponent<StartupAnimation>()._fScaleAnimStartInterval = _startUpAnimationInterval[2];

				}				
				
				if(GP.name =="TwityPlayer1(Clone)"){
					GP.gameObject.GetComponent<StartupAnimation>()._fScaleAnimStartInterval = _startUpAnimationInterval[0];
				}
				
				if(GP.name =="TwityPlayer2(Clone)")
				{
					GP.gameObject.GetComponent<StartupAnimation>()._fScaleAnimStartInterval = _startUpAnimationInterval[1];
				}
				
				if(GP.name =="TwityPlayer4(Clone)")
				{
					GP.gameObject.GetComponent<StartupAnimation>()._fScaleAnimStartInterval = _startUpAnimationInterval[3];
				}
				
			}
		}
	}




	
	void DrawArrowinDirection(int direction){
		
		// Direction 1 puts the arrow one unit along +z, 2 along +x, 3 along -z and 4 along -x,
		// each one unit above the piece, with yaws of -90, 0, 90 and 180; any other value leaves
		// it where it was.
		switch(direction)
		{
		case 1:
			_arrowObject.position =  _currentSelectedObjectAnim.position + Vector3.forward + Vector3.up;
			_arrowObject.eulerAngles = -90 * Vector3.up;
			break;
			
		case 2:
			_arrowObject.position =  _currentSelectedObjectAnim.position + Vector3.right + Vector3.up;
			_arrowObject.eulerAngles = 0 * Vector3.up;
			break;
			
		case 3:
			_arrowObject.position =  _currentSelectedObjectAnim.position - Vector3.forward + Vector3.up;
			_arrowObject.eulerAngles = 90 * Vector3.up;
			break;
			
		case 4:
			_arrowObject.position =  _currentSelectedObjectAnim.position - Vector3.right + Vector3.up;
			_arrowObject.eulerAngles = 180 * Vector3.up;
			break;
			
		default:
			break;
			
			
		}
	}


	public void ShowArrow(){
		_arrowObject.renderer.enabled = true;
		
	}
	
	public void HideArrow(){
		_arrowObject.renderer.enabled = false;
	}

	public void SetCurrentDirection(int curDir){
		m_currectDirection = curDir;
	}

	/// <summary>
	/// The texture index is the player number minus one, and element 4 is for MoveBox clones, so
	/// _arrowTexture needs five entries; a name that matches none keeps the current texture.
	/// </summary>
	public void SetColorOfArrow(){
		if(_currentSelectedObjectAnim.gameObject.name =="TwityPlayer3(Clone)")
		{
			_arrowObject.gameObject.renderer.material.mainTexture = _arrowTexture[2];
			
		}
		
		if(_currentSelectedObjectAnim.gameObject.name =="TwityPlayer1(Clone)")
		{
			_arrowObject.gameObject.renderer.material.mainTexture = _arrowTexture[0];
		}
		
		if(_currentSelectedObjectAnim.gameObject.name =="TwityPlayer2(Clone)")
		{
			_arrowObject.gameObject.renderer.material.mainTexture = _arrowTexture[1];
		}
		
		if(_currentSelectedObjectAnim.gameObject.name =="TwityPlayer4(Clone)")
		{
			_arrowObject.gameObject.renderer.material.mainTexture = _arrowTexture[3];
		}
		
		
		if(_currentSelectedObjectAnim.gameObject.name =="MoveBox(Clone)"){
			_arrowObject.gameObject.renderer.material.mainTexture = _arrowTexture[4];
		}
	}
	
	
	void CollisionAnimation()
	{
		// The sparks sit 0.4 below the piece and are shifted 0.2 behind it when its yaw is within
		// 10 degrees of 0, 90, 180 or 270; for example, a yaw of 95 (facing +x) moves them -0.2
		// along x, and any other yaw gets no shift.
		_endParticle.transform.position = _pr_selectedObject.position;
		_endParticle.transform.position += new Vector3(0,-0.4f,0);
		
		if(_pr_selectedObject.transform.eulerAngles.y>170)
		{
			if(_pr_selectedObject.transform.eulerAngles.y<190)
				_endParticle.transform.position +=new Vector3(0, 0,0.2f);
		}		
		
		if(_pr_selectedObject.transform.eulerAngles.y>80)
		{
			if(_pr_selectedObject.transform.eulerAngles.y<100)
				_endParticle.transform.position +=new Vector3(-0.2f, 0,0f);
		}
		
		// This band wraps through 0, from 350 to 10.
		if(_pr_selectedObject.transform.eulerAngles.y<10 || _pr_selectedObject.transform.eulerAngles.y>350)
		{
			_endParticle.transform.position +=new Vector3(0, 0,-0.2f);
		}
		
		if(_pr_selectedObject.transform.eulerAngles.y>260)
		{
			if(_pr_selectedObject.transform.eulerAngles.y<280)
				_endParticle.transform.position +=new Vector3(0.2f, 0,0f);
		}
		_endParticle.SetActive(true);
		
	}
	
	void StopCollisionAnimation()
	{
		_endParticle.SetActive(false);
		
		_isParticle = false;
		// Zeroing the timer here lets the next collision time a fresh half second.
		mfLifeTime = 0;
		
	}
	
	
	/// <summary>
	/// Per-player start delays in seconds, read by DoStartAnimation.
	/// </summary>
	public float[] _startUpAnimationInterval;


}
