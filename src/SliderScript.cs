/*
 * Makes an object act as a slider that snaps to fixed x stops. While it is attached, each frame
 * reads the pointer (the mouse in debug builds, the first touch otherwise), casts a ray from the
 * camera and moves the object to a stop near the ray's x. Divisions chooses between the four-stop
 * and two-stop tables. A change of stop plays the attached audio and calls UpdateText, which shows
 * the stop's frame on an optional text sprite and records the last position, so the sound plays
 * once per change. Activate starts following the pointer; Clicked and ClickOver stop it.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour {

	float[] SliderPositions4 = {27,100,200,272};
	float[] SliderPositions2 = {27,272};
	public int Divisions = 4;
	
	public Camera cam;

	public bool HasText;
	public PackedSprite textSprite;

	float StartPosition = 27;

	float m_fCurrentPosition;
	float m_fLastPosition;
	PackedSprite mySprite;
	Ray ray;

	bool m_bIsAttached;
	bool m_bCanSnap;

	public float GetStartPos()
	{
		return StartPosition;
	}

	public void SetStartPosition(float f)
	{
		StartPosition = f;
	}

	public float GetCurrentPostition()
	{
		return m_fCurrentPosition;
	}

	private void Activate()
	{
		m_bIsAttached = true;
	}

	
	private void DeActivate()
	{
	}

	private void Clicked()
	{
		m_bIsAttached = false;
	}

	private void ClickOver()
	{
		m_bIsAttached = false;
	}

	// Use this for initialization
	void Start () 
	{
		if(cam == null)
		{
			cam = Camera.mainCamera;
		}

		// Equal current and last positions keep Update from playing the sound on the first frame.
		m_fCurrentPosition = m_fLastPosition = StartPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_bIsAttached )
		{
			if( Debug.isDebugBuild )
				ray = cam.ScreenPointToRay(Input.mousePosition);
			else
				ray = cam.ScreenPointToRay(Input.GetTouch(0).position);

			if( Divisions == 4 )
			{
				// Every stop within range is applied in table order, so the last match wins: a ray
				// x of 64 is within 40 of both 27 (37) and 100 (36), and the slider ends on 100.
				foreach( float f in SliderPositions4 )
				{

					if( Mathf.Abs(f - ray.origin.x) < 40  )
					{
						transform.position = new Vector3( f, transform.position.y, transform.position.z );
						m_fCurrentPosition = f;
					}
				}
			}
			else if( Divisions == 2 )
			{
				foreach( float f in SliderPositions2 )
				{
					
					if( Mathf.Abs(f - ray.origin.x) < 122  )
					{
						transform.position = new Vector3( f, transform.position.y, transform.position.z );
						m_fCurrentPosition = f;
					}
				}
			}


			if( m_fCurrentPosition != m_fLastPosition )
			{
				audio.Play();
				UpdateText();
			}
		}
	}

	public void UpdateStartPosition()
	{
		// Unlike Update, which places the transform exactly on a stop value, this puts it at
		// StartPosition plus 700 while the logical position is StartPosition.
		this.transform.position = new Vector3(StartPosition + 700, transform.position.y, transform.position.z);
		m_fCurrentPosition = StartPosition;
		UpdateText();
	}

	public void UpdateText()
	{
		if( HasText )
		{
			if( Divisions == 4 )
			{
				// Exact float comparison works because Update only ever assigns table values.
				if( m_fCurrentPosition == SliderPositions4[0] )
				{
					textSprite.PlayAnim("AnimOne",0);
					textSprite.PauseAnim();
				}
				else if( m_fCurrentPosition == SliderPositions4[1] )
				{
					textSprite.PlayAnim("AnimOne",1);
					textSprite.PauseAnim();
				}
				else if( m_fCurrentPosition == SliderPositions4[2] )
				{
					textSprite.PlayAnim("AnimOne",2);
					textSprite.PauseAnim();
				}
				else if( m_fCurrentPosition == SliderPositions4[3] )
				{
					textSprite.PlayAnim("AnimOne",3);
					textSprite.PauseAnim();
				}

			}
			else if( Divisions == 2 )
			{
				if( m_fCurrentPosition == SliderPositions2[0] )
				{
					textSprite.PlayAnim("AnimOne",0);
					textSprite.PauseAnim();
				}
				else if( m_fCurrentPosition == SliderPositions2[1] )
				{
					textSprite.PlayAnim("AnimOne",1);
					textSprite.PauseAnim();
				}
			}
		}

		m_fLastPosition = m_fCurrentPosition;
	}
}
