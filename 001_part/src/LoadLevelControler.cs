/*
 * Builds puzzle levels on a 12 by 8 grid that fits inside four boundary walls. Start and
 * AdjustObstacleSize size the ground and work out one cell's width and height from the walls.
 * UpdateLevel then rescales the template objects to one cell and clones a template for each
 * character of LevelData's level string. Player and target clones also go into
 * CheckPlayerAtTarget's lists, and every clone is recorded so LevelCleanup can destroy it. Start
 * must run before UpdateLevel because it assigns the template aliases and the stone textures.
 */
using UnityEngine;
using System.Collections;

public class LoadLevelControler : MonoBehaviour {
	
	// script refernce 
	public CheckPlayerAtTarget _SCR_checkPlayer_Target;
	
	public Transform _transformGround;
	public Transform Fixbox1;
	public Transform Movebox1;
	public Transform[] Boundry ;
	public Transform [] Player_object;
	public Transform [] Target_object;
	
	public float   width_obj;
	public float   hieght_obj;
	
	
	Transform A;
	Transform B;
	Transform C;
	Transform D;
	Transform E;
	Transform F;
	Transform G;
	Transform H;
	Transform I;
	Transform J;
	
	/// <summary>
	/// Holds every Transform cloned for the current level, so LevelCleanup can destroy them.
	/// </summary>
	ArrayList m_ListObject_level = new ArrayList();
	
	public LevelData _levelData;
	Texture2D[] mTextureFixbox = new Texture2D[3];
	public Texture2D[] mTextureMoveBox = new Texture2D[2];
	public Vector3 _objectScaleV3;
	
	public AnimateObject _SCR_aimationOfObject;
	
	public Vector2 _startPoint;
	
	public bool _showAdd;
	void Start () {
		
		if(_showAdd){
			_transformGround.position = new Vector3(0f,0f,0.45f);
			_transformGround.localScale = new Vector3(1f,1f,0.82f);
		}
		else{
			_transformGround.position = new Vector3(0f,0f,0f);
			_transformGround.localScale = new Vector3(1f,1f,0.9f);
		}
		
		float m_distacneReduce =0f;
		// This value is only logged.
		m_distacneReduce =Camera.main.ScreenToWorldPoint(new Vector3(50f,0f,-10f)).x;
		
		Debug.Log("Reduce Distance..........."+m_distacneReduce);
		
		A = Player_object[0];
		B = Player_object[1];
		C = Player_object[2];
		D = Player_object[3];
		
		E = Target_object[0];
		F = Target_object[1];
		G = Target_object[2];
		H = Target_object[3];
		I = Movebox1;
		J = Fixbox1;
		float m_aspectRatoiFlag  = (float)Screen.width /(float)Screen.height;
		// Stretches the ground's x by the screen aspect ratio, for example 1.78 on a 1920 by 1080
		// screen. Because the base scale is reset just above, the factor is applied once per call
		// and does not pile up.
		_transformGround.localScale = new Vector3( m_aspectRatoiFlag*_transformGround.lossyScale.x, _transformGround.lossyScale.y, _transformGround.lossyScale.z);
		
		//  calculatig the practical hieght and width of object 
		width_obj = (Boundry[1].position.x- Boundry[3].position.x - Boundry[1].lossyScale.x)/12f;
		// With the line above: cell width is the gap between walls 1 and 3 minus wall 1's x scale,
		// split into 12 columns, and cell height uses walls 0 and 2, split into 8 rows.
		hieght_obj = (Boundry[0].position.z - Boundry[2].position.z - Boundry[0].lossyScale.z)/8f;
		
		// point (0,0) of level 1.
		_startPoint = new Vector2(Boundry[3].position.x + Boundry[3].lossyScale.x/2f, Boundry[0].position.z - Boundry[0].lossyScale.z/2f);
		
		// defining a Gloabal scale to be used local object to fit them as actual data 
		_objectScaleV3 = new Vector3(width_obj,1f,hieght_obj);
		
		mTextureFixbox[0] = Resources.Load("Img/stone1")as Texture2D;
		mTextureFixbox[1] = Resources.Load("Img/stone2")as Texture2D;
		mTextureFixbox[2] = Resources.Load("Img/stone3")as Texture2D;
	}
	
	public void UpdateLevel(int level_no){
		
		
		// adjusent width and hieght of obstacles 
		
		AdjustObstacleSize();
		
		ClearAllLights();
		
		
		// Templates take one cell's footprint and keep Fixbox1's height, so each clone fills one
		// grid cell.
		Fixbox1.localScale = new Vector3(width_obj, Fixbox1.lossyScale.y, hieght_obj);
		Movebox1.localScale = new Vector3(width_obj, Movebox1.lossyScale.y, hieght_obj);
		
		A.localScale = new Vector3(width_obj,Fixbox1.lossyScale.y, hieght_obj);
		B.localScale = new Vector3(width_obj, Fixbox1.lossyScale.y, hieght_obj);
		C.localScale = new Vector3(width_obj,Fixbox1.lossyScale.y, hieght_obj);
		D.localScale = new Vector3(width_obj, Fixbox1.lossyScale.y, hieght_obj);
			
		E.localScale = new Vector3(width_obj,Fixbox1.lossyScale.y, hieght_obj);
		F.localScale = new Vector3(width_obj, Fixbox1.lossyScale.y, hieght_obj);
		G.localScale = new Vector3(width_obj,Fixbox1.lossyScale.y, hieght_obj);
		H.localScale = new Vector3(width_obj,Fixbox1.lossyScale.y, hieght_obj);
		
		string m_levelData = _levelData._Get_Level_Data(level_no);
		char[] m_levelChar = m_levelData.ToCharArray();
		
		// Character i goes to cell i, filled row by row, so 96 characters cover the 12 by 8 grid.
		for(int i=0; i< m_levelData.Length; i++){
			MakeLevelas(m_levelChar[i], i);
		}
	}
	
	
	/// <summary>
	/// Repeats Start's sizing so that a change of _showAdd or of screen size takes effect at each
	/// build.
	/// </summary>
	void AdjustObstacleSize(){
		
		if(_showAdd){
			_transformGround.position = new Vector3(0f,0f,0.45f);
			_transformGround.localScale = new Vector3(1f,1f,0.82f);
		}
		else{
			_transformGround.position = new Vector3(0f,0f,0f);
			_transformGround.localScale = new Vector3(1f,1f,0.9f);
		}
		
		float m_aspectRatoiFlag  = (float)Screen.width /(float)Screen.height;
		_transformGround.localScale = new Vector3( m_aspectRatoiFlag*_transformGround.lossyScale.x, _transformGround.lossyScale.y, _transformGround.lossyScale.z);
		
		//  calculatig the practical hieght and width of object 
		width_obj = (Boundry[1].position.x- Boundry[3].position.x - Boundry[1].lossyScale.x)/12f;
		hieght_obj = (Boundry[0].position.z - Boundry[2].position.z - Boundry[0].lossyScale.z)/8f;
		
		// point (0,0) of level 1.
		_startPoint = new Vector2(Boundry[3].position.x + Boundry[3].lossyScale.x/2f, Boundry[0].position.z - Boundry[0].lossyScale.z/2f);
		
		// defining a Gloabal scale to be used local object to fit them as actual data 
		_objectScaleV3 = new Vector3(width_obj,1f,hieght_obj);
		
	}
	
	public void LevelCleanup(){
		
		// Also hides the instruction overlay of the LevelManager on the GameManager object.
		GameObject.Find("GameManager").GetComponent<LevelManager>()._isInstruction =false;
		// clear animating object 
		
		_SCR_checkPlayer_Target._player1.Clear();
		_SCR_checkPlayer_Target._player2.Clear();
		_SCR_checkPlayer_Target._player3.Clear();
		_SCR_checkPlayer_Target._player4.Clear();
		
		_SCR_checkPlayer_Target._target1.Clear();
		_SCR_checkPlayer_Target._target2.Clear();
		_SCR_checkPlayer_Target._target3.Clear();
		_SCR_checkPlayer_Target._target4.Clear();
		
		_SCR_aimationOfObject._arrayPlayerObject.Clear();
		
		//clear san object of obstacles
		
		foreach (Transform child3 in m_ListObject_level) {
			Destroy(child3.gameObject);
		}
		// Destroy takes effect later, so the list is emptied to stop the next cleanup from
		// destroying the same objects again.
		m_ListObject_level.Clear();//clear list
		
		ClearAllLights();
	}
	
	/// <summary>
	/// Returns the (x, z) center of a cell. The column is index mod 12 and the row is index div 12,
	/// counted right and down from the walls' inner top-left corner. Index 13 is column 1, row 1,
	/// giving x = left edge + 1.5 widths and z = top edge - 1.5 heights.
	/// </summary>
	public Vector2 PositionWithRespectToIndex(int index_ob){
		Vector2 m_positionFlag = new Vector2((index_ob%12)*width_obj + width_obj/2f + Boundry[3].position.x+ Boundry[3].lossyScale.x/2f, -((index_ob/12)*hieght_obj) - (hieght_obj/2f) + (Boundry[0].position.z - Boundry[0].lossyScale.z/2f) ) ;
		
		return m_positionFlag;
	}
	
	/// <summary>
	/// Clones obj at pos, keeps the template's own height and rotation, and records the clone for
	/// cleanup.
	/// </summary>
	Transform CreateObjectAtindex(Transform obj,Vector2 pos){
		Transform tempTransform;
		try{
			tempTransform = Instantiate(obj,new Vector3(pos.x,obj.transform.position.y, pos.y), obj.transform.rotation) as Transform;
			m_ListObject_level.Add(tempTransform);
			
			// change texture i case of fix box
			if(tempTransform.tag == "FixBox"){
				int m_indexOfMTextureFixbox  = Random.Range(0,3);
				tempTransform.renderer.material.mainTexture = mTextureFixbox[m_indexOfMTextureFixbox];
			}
			
			// change texture in case of MoveBox
			if(tempTransform.name == "MoveBox(Clone)"){
				int m_indexofMoveboxFlag =Random.Range(0,2);
				tempTransform.renderer.material.mainTexture = mTextureMoveBox[m_indexofMoveboxFlag];
			}
			
		}
		
		finally
		{
			
		}
		
		return tempTransform;
	}
	
	void MakeLevelas(char charLevel,int positionIndex){
		switch(charLevel){
		case '0':
			break;
		case 'A':
			_SCR_checkPlayer_Target._player1.Add(CreateObjectAtindex(A, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'B':
			_SCR_checkPlayer_Target._player2.Add(CreateObjectAtindex(B, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'C':
			_SCR_checkPlayer_Target._player3.Add(CreateObjectAtindex(C, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'D':
			_SCR_checkPlayer_Target._player4.Add(CreateObjectAtindex(D, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'E':
			_SCR_checkPlayer_Target._target1.Add(CreateObjectAtindex(E, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'F':
			_SCR_checkPlayer_Target._target2.Add(CreateObjectAtindex(F, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'G':
			_SCR_checkPlayer_Target._target3.Add(CreateObjectAtindex(G, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'H':
			_SCR_checkPlayer_Target._target4.Add(CreateObjectAtindex(H, PositionWithRespectToIndex(positionIndex)));
			break;
		case 'I':
			CreateObjectAtindex(I,PositionWithRespectToIndex(positionIndex));
			break;
		case 'J':
			CreateObjectAtindex(J,PositionWithRespectToIndex(positionIndex));
			break;
		default:
			break;
		}
	}
	
	void ClearAllLights(){
		
		ArrayList m_player_all = new ArrayList(GameObject.FindGameObjectsWithTag("bLight"));
		foreach (GameObject g in m_player_all) {
			// The object named StartLight is kept.
			if(g.name != "StartLight") { Destroy(g);}
		} 
	}
	
	/// <summary>
	/// Only true and false in lower, capitalized or upper case are recognized, and any other text,
	/// such as "yes", turns ads on. The new value applies at the next Start or UpdateLevel.
	/// </summary>
	public void DisplayAds(string status){
		if(status == "true" || status== "True" || status == "TRUE")
			_showAdd = true;

		else if(status == "false" || status== "False" || status == "FALSE")
			_showAdd = false;

		else
			_showAdd = true;
	}

}
