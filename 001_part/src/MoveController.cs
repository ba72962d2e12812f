/*
 * Lets the player drag from an object to slide it in one of four directions until it meets the
 * next collider. A mouse press starts a raycast one frame later, which records the hit object and
 * the press position. A release turns the drag into a direction from 1 to 4 and computes a target
 * snapped to the grid. Update then steps the object toward that target each frame. While a press
 * is held, AnimateObject gets the live direction for its arrow, and _isMovingObject blocks new
 * presses and releases until the object arrives.
 */
using UnityEngine;
using System.Collections;

public class MoveController : MonoBehaviour 
{
    public AnimateObject _animateObject;
    
    private Ray m_mainRay;
    private RaycastHit m_hitedBody;
    private bool mb_isSelected;
    
    public Transform _transformMovingObject;
    private Vector2 m_startTouch, m_endTouch;
    /// <summary>
    /// 0 means no direction; 1 to 4 are the codes returned by GetTouchDirection.
    /// </summary>
    public int _moveingDirection;
    
    public bool _isMovingObject;
    
    private RaycastHit m_raycasthit_SlectedObject;

    private Vector3 m_targetPosition_Vector;

    private float mf_SpeedofObject;

    private Transform m_previousSelectedObject;

    private Vector3 mv_startPosition; 
    
    private GameObject[] m_moveableObject;
    // Use this for initialization
	void Start () 
    {
        _animateObject = gameObject.GetComponent<AnimateObject>();
        _moveingDirection = 0;
        _isMovingObject = false;
        mb_isSelected = false;
        // Distance per frame in world units, not scaled by frame time.
        mf_SpeedofObject = 0.3f;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The arrow direction is tracked from the live mouse position only while a pressed object
        // is set, from ArowStartMange until release; otherwise it is reset to 0.
        if (_animateObject._currentSelectedObjectAnim != null)
            _animateObject.SetCurrentDirection(GetTouchDirection(Input.mousePosition));
        else
            _animateObject.SetCurrentDirection(0);
        
        if(Input.GetMouseButtonDown(0) && !_isMovingObject)
        {            
            // The raycast runs on the following frame and reads Input.mousePosition then.
            StartCoroutine( WaitForaFrame());
        }

        if(Input.GetMouseButtonUp(0))
        {
            _animateObject.HideArrow();
            _animateObject._currentSelectedObjectAnim = null;
        }    
        // mb_isSelected is set only when the press hit a collider not tagged FixBox, so releases
        // after pressing empty space or a fixed box do nothing.
        if(Input.GetMouseButtonUp(0) && !_isMovingObject && mb_isSelected)
        {
            mb_isSelected = false;
            m_endTouch = Input.mousePosition;
            _moveingDirection = GetTouchDirection(m_endTouch);
            // A release with the same x as the press returns 0, so no move starts.
            if(_moveingDirection != 0)
            {
                _isMovingObject = true;
                _transformMovingObject = m_hitedBody.collider.transform;
                m_targetPosition_Vector = TargetPosition();
                Rotate_Player_move_Direction();
                // Stored so that IsobjectAt_target can tell a real move from one that ended where
                // it began.
                mv_startPosition = _transformMovingObject.transform.position;
            }
        }    
        if(_isMovingObject && _transformMovingObject != null)
        {
            MoveObject_to_target();
            IsobjectAt_target();
        }           
	}

    /// <summary>
    /// Classifies the drag by its slope dy/dx: 1 is up, 2 right, 3 down, 4 left in screen terms,
    /// with diagonals at exactly slope ±1 going to the horizontal code. Example: press (100,100),
    /// release (200,150) gives slope 0.5 and code 2; release (150,300) gives slope 4 and code 1;
    /// release (50,0) gives slope 2 left of the press, so code 3. If dx is 0, neither branch runs
    /// and 0 is returned.
    /// </summary>
    int GetTouchDirection(Vector2 lastTouch)
    {
        float angle = (lastTouch.y-m_startTouch.y)/(lastTouch.x-m_startTouch.x);

        if(lastTouch.x > m_startTouch.x)
        {
            if(angle >= -1 && angle <= 1)
                return 2;
            
            if(angle > 1)
                return 1;
            
            if(angle < -1)
                return 3;
        }
        
        if(lastTouch.x < m_startTouch.x)
        {
            if(angle >= -1 && angle <= 1)
                return 4;
            
            if(angle > 1)
                return 3;
            
            if(angle < -1)
                return 1;
        }
        return 0;
    }
    
    /// <summary>
    /// Casts from the object along the world axis for the direction: 1 is +z, 2 is +x, 3 is -z and
    /// 4 is -x. The target stops flush against the hit object by subtracting or adding half of each
    /// one's lossyScale. If the cast misses, the earlier value of m_targetPosition_Vector is kept.
    /// </summary>
    Vector3 TargetPosition()
    {
        if(_moveingDirection == 1)
        {
            // Example: blocker centre z 5, both scales 1 on z, gives target z = 5 - 0.5 - 0.5 = 4.
            if(Physics.Raycast(_transformMovingObject.position,new Vector3(0,0,5),out m_raycasthit_SlectedObject))
             m_targetPosition_Vector = new Vector3(_transformMovingObject.position.x,_transformMovingObject.position.y,m_raycasthit_SlectedObject.transform.position.z - m_raycasthit_SlectedObject.transform.lossyScale.z/2f - (_transformMovingObject.lossyScale.z/2f));
            
        }
        
        if(_moveingDirection == 2)
        {
            if(Physics.Raycast(_transformMovingObject.position,new Vector3(5,0,0),out m_raycasthit_SlectedObject))
             m_targetPosition_Vector = new Vector3(m_raycasthit_SlectedObject.transform.position.x - (m_raycasthit_SlectedObject.transform.lossyScale.x/2 + _transformMovingObject.lossyScale.x/2),
                                                   _transformMovingObject.position.y,_transformMovingObject.position.z);
        }
        
        if(_moveingDirection == 3)
        {
            if(Physics.Raycast(_transformMovingObject.position,new Vector3(0,0,-5),out m_raycasthit_SlectedObject))
             m_targetPosition_Vector = new Vector3(_transformMovingObject.position.x,_transformMovingObject.position.y,m_raycasthit_SlectedObject.transform.position.z + m_raycasthit_SlectedObject.transform.lossyScale.z/2f + (_transformMovingObject.lossyScale.z/2f));
        }
        
        if(_moveingDirection == 4)
        {
            if(Physics.Raycast(_transformMovingObject.position,new Vector3(-5,0,0),out m_raycasthit_SlectedObject))
             m_targetPosition_Vector = new Vector3(m_raycasthit_SlectedObject.transform.position.x + m_raycasthit_SlectedObject.transform.lossyScale.x/2 + (_transformMovingObject.lossyScale.x/2),
                                                   _transformMovingObject.position.y,_transformMovingObject.position.z);
        }
        
        // Snaps the target to the centre of its grid cell: the world point becomes a cell index,
        // and LoadLevelControler returns that cell's position, whose x and y become world x and z;
        // height is kept.
        Vector2 v = gameObject.GetComponent<LoadLevelControler>().PositionWithRespectToIndex(WorldpointToIndex(m_targetPosition_Vector));
        m_targetPosition_Vector = new Vector3(v.x,m_targetPosition_Vector.y,v.y);
        return m_targetPosition_Vector;
    }      
    
    void MoveObject_to_target()
    {
        // Each axis moves by at most 0.3 per frame, and MoveTowards lands exactly on the target,
        // so the equality check in IsobjectAt_target eventually passes.
        _transformMovingObject.position = new Vector3(
            Mathf.MoveTowards(_transformMovingObject.position.x,m_targetPosition_Vector.x,mf_SpeedofObject),
            Mathf.MoveTowards(_transformMovingObject.position.y,m_targetPosition_Vector.y,mf_SpeedofObject),
            Mathf.MoveTowards(_transformMovingObject.position.z,m_targetPosition_Vector.z,mf_SpeedofObject));
        
    }
    
    void IsobjectAt_target()
    {
        if(_transformMovingObject.transform.position == m_targetPosition_Vector)
        {
            if(_transformMovingObject.tag == "Player")
            {
                _animateObject._pr_selectedObject = _transformMovingObject;
                // A target within 0.2 of the start, such as when the object is already against a
                // blocker, triggers no animation.
                if(Vector3.Distance(m_targetPosition_Vector,mv_startPosition) > 0.2f)
                {
                    _animateObject._Animate_selectedObject();
                }
            }
            _transformMovingObject = null;
            _isMovingObject = false;            
        }
    }
    
    void Rotate_Player_move_Direction()
    {
        if(_transformMovingObject.tag == "Player")
        {
            // Yaw is (direction - 1) * 90 + 180: 1 gives 180, 2 gives 270, 3 gives 360, 4 gives
            // 450 degrees.
            _transformMovingObject.eulerAngles = new Vector3(0,(float)((_moveingDirection-1)*90+180));
        }
    }
    
    IEnumerator WaitForaFrame() 
    {
        yield return 0;
        GenerateRayForObjectDetection();
    }
    
    void GenerateRayForObjectDetection()
    {
        m_mainRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The hit is kept only when nothing is already selected, so a second press during a
        // selection is ignored.
        if(Physics.Raycast(m_mainRay,out m_hitedBody,Mathf.Infinity) && !mb_isSelected && m_hitedBody.transform.tag!="FixBox")
        {
            mb_isSelected = true;
            m_startTouch = Input.mousePosition;
            ArowStartMange();         
        }
    }
    
    void ArowStartMange()
    {
        _animateObject._currentSelectedObjectAnim = m_hitedBody.transform;
        _animateObject.SetColorOfArrow();
    }
    
    public int WorldpointToIndex(Vector3 pointTo)
    {
        float _width = gameObject.GetComponent<LoadLevelControler>().width_obj;
        float _height = gameObject.GetComponent<LoadLevelControler>().hieght_obj;
        Vector2 _startPoint = gameObject.GetComponent<LoadLevelControler>()._startPoint;
        int index = 0;
        Vector2 v = new Vector2(pointTo.x-_startPoint.x, -pointTo.z+_startPoint.y);
        // Rows grow toward -z from _startPoint, and each row holds 12 cells; the int casts
        // truncate. Example: width and height 1, start (0,0), point (3.4, y, -2.7) gives v (3.4,
        // 2.7) and index 3 + 12 * 2 = 27.
        index = (int)(v.x/_width) + 12 * (int)(v.y/_height);
        return index;
    }
    
}
