/*
 * Turns an object into a button that sends a named message to a receiver object when pressed.
 * Update casts a ray from the pointer and checks that it hits this object's own collider. Scale
 * and animation actions give feedback, then the WaitPress coroutine sends the message after a
 * delay; any other action sends it at once. A cooldown timer and a wait flag block further presses
 * until they clear.
 */
using UnityEngine;
using System.Collections;

public class StandardButton : MonoBehaviour
{
	
	public bool m_PlaySoundOnPress = true;
	public string m_MessagePressed;
	public GameObject m_MessageReciever;
	public UPON_CLICK m_eUponClickAction;
	public TextMesh m_TextToShift;
    public float m_fVolume = 1.0f;
	bool m_bInputEnabled=true;
	bool m_bWaitForMessage;
    public float m_DelayForMessage =0.3f;
	public float m_DelayForNextClick =0.3f;
	float m_fDelayForNextClick;
    public float m_ScaleAmount = 1.3f;

    public Camera HitCamera;

    public enum UPON_CLICK
    {
        SCALE,
        PLAY_ANIM_0,
        DO_NOTHING,
    };

	
	void Awake()
	{
		//special case - if it's a packedsprite, add a boxcollider if not
		if(collider==null && GetComponent<PackedSprite>()!=null)
		{
			// Sprites without a collider get a box matching their width and height, so the raycast
			// in Update can hit them.
			BoxCollider boxCollider = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
			boxCollider.size = new Vector3( GetComponent<PackedSprite>().width, GetComponent<PackedSprite>().height, 1);
		}
	}
	
		
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// The cooldown starts only after a hit press and skips all input until it runs out. With
		// the default 0.3, presses within about 0.3 seconds of the last one are ignored.
		if(m_fDelayForNextClick>0)
		{
			m_fDelayForNextClick-=Time.deltaTime;
			return;
		}

		if(m_bInputEnabled && Helper.GetAnyButtonDown())
		{
            Ray ray;
            if (HitCamera != null)
            {
                ray = HitCamera.ScreenPointToRay(Helper.TouchPosition());
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Helper.TouchPosition());
            }
			
			RaycastHit hit;
			// The wait flag blocks a second press while a delayed message is still pending.
			if (Physics.Raycast(ray, out hit, 1000) && hit.collider==collider && !m_bWaitForMessage)
			{
				switch(m_eUponClickAction)
				{
				case UPON_CLICK.SCALE:
					if(GetComponent<PackedSprite>())
					{
						Helper.Scale(GetComponent<PackedSprite>(), m_ScaleAmount, 1.0f, 0.2f);
					}
					
					m_bWaitForMessage=true;
					StartCoroutine(WaitPress());
					break;
				case UPON_CLICK.PLAY_ANIM_0:
					GetComponent<PackedSprite>().PlayAnim(0);
					m_bWaitForMessage=true;
					StartCoroutine(WaitPress());
					break;
				default:
					m_MessageReciever.SendMessage(m_MessagePressed);
					break;
				}
				
				m_fDelayForNextClick=m_DelayForNextClick;
			}
		}
	}
	
	IEnumerator WaitPress()
	{

		if(m_TextToShift)
		{
			m_TextToShift.transform.Translate(3,-1,0);
			yield return new WaitForSeconds(0.1f);
			m_TextToShift.transform.Translate(-3,1,0);
		}
		
		// With shifted text the message arrives 0.1 + 0.2 = 0.3 seconds after the press, given the
		// default delay; without text it arrives after only 0.2.
		yield return new WaitForSeconds(m_DelayForMessage-0.1f);
		
		m_bWaitForMessage=false;
		m_MessageReciever.SendMessage(m_MessagePressed);
		
	}
	
	public void DisableInput()
	{
		m_bInputEnabled = false;
		
	}
	
	public void EnableInput()
	{
		m_bInputEnabled = true;
	}
}
