/*
 * Grows a player piece into place at level start and then removes itself. Start spawns a copy of
 * AnimateObject's back light just below the piece and reads the target size from
 * LoadLevelControler. After _fScaleAnimStartInterval seconds, Update widens x and z at 3 units per
 * second, with the light following the piece's size. EndStartupAnimation runs after 2 s or once
 * the target is passed; it sets the scale to 1.3 by 1.2 and destroys the light and this component.
 */
using UnityEngine;

public class StartupAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject back_ligth = GameObject.Find("GameManager").GetComponent<AnimateObject>()._backLight;
		mLightBack = (GameObject)Instantiate(back_ligth, transform.position, transform.rotation);
		mLightBack.renderer.enabled = true;
		mLightBack.transform.position +=new Vector3(0,-0.1f,0);
		
		vObjectScale =  GameObject.Find("GameManager").GetComponent<LoadLevelControler>()._objectScaleV3;

	}

	public float _fScaleAnimStartInterval;
	float mfLifeTime;

	Vector3 vObjectScale;
	bool isStartUpanimation;

	GameObject mLightBack;

	// Update is called once per frame
	void Update () {




	
		mfLifeTime+=Time.deltaTime;
		if(mfLifeTime>_fScaleAnimStartInterval)
		{
			DoStartUPanimation();
		}

		if(mfLifeTime>2.0f)
		{
			EndStartupAnimation();
		}
	}

	float mfScalingSpeed = 3f;

	void DoStartUPanimation()
	{

		// Growth goes on while either axis is at or below the target; from 0.15, local x reaches
		// its 1.3 cap after about 0.38 s.
		if(transform.lossyScale.x<=vObjectScale.x|| transform.lossyScale.z<=vObjectScale.z)
		{
			if(transform.localScale.x<1.3f)
			{
				transform.localScale += new Vector3(Time.deltaTime*mfScalingSpeed,0,0);
			}
						
			
			if(transform.localScale.z<1.2f)
				transform.localScale += new Vector3(0,0,Time.deltaTime*mfScalingSpeed);
		}else
		{
			EndStartupAnimation();
		}
		

		
		mLightBack.transform.localScale = transform.lossyScale+new Vector3(0.4f,0,0.4f);
	}

	void EndStartupAnimation()
	{
		transform.localScale = new Vector3(1.3f,transform.localScale.y,1.2f);
		GameObject.Destroy(mLightBack);
		GameObject.Destroy(transform.gameObject.GetComponent<StartupAnimation>());
	}

}
