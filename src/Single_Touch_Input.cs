using UnityEngine;

/// <summary>
/// Turns mouse input (debug builds only) and the first touch into Activate, DeActivate, Clicked and
/// ClickOver messages. SendMessage requires a receiver by default, so the object's scripts must
/// define all four. The object also needs a collider.
/// </summary>
public class Single_Touch_Input : MonoBehaviour {
	
	public bool DragOverActivation = false;
	/// <summary>
	/// When set, a click turns input off until SetCanRecieveInput(true) is called.
	/// </summary>
	public bool NoInputAfterClick = false;
	private Camera cam;
	private bool m_bWasClicked;
	private bool m_bButtonDown = false;
	private bool m_bCanGetInput = true;
	
	
	void Start()
	{
		cam = Camera.mainCamera;
	}

	void Update () {

		//Single Touch, news touches with fingers ouside of the sprite on the touch sceen will be ignored
		if(m_bCanGetInput && Debug.isDebugBuild)
		{
			Vector3 oldMousePos = new Vector3(0,0,0);
			
			if(Input.GetMouseButtonDown(0)){
				
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// Only this object's collider is tested, within 1000 units along the ray, so
				// objects in front do not block the press.
				if(collider.Raycast(ray,out hit,1000))
				{
					//Activiate mouse down for normal sprite
					SendMessage("Activate");
					m_bWasClicked = true;
					oldMousePos = Input.mousePosition;
				}
			}
			else if(Input.GetMouseButtonUp(0) && m_bWasClicked){
				//Activiate mouse up for normal sprite
				SendMessage("DeActivate");
				m_bWasClicked = false;
				// DeActivate is sent before Clicked, so the sprite is already back to normal when
				// the click handler runs.
				SendMessage("Clicked");
				if(NoInputAfterClick)
				{
					SetCanRecieveInput(false);
				}
			}
			//Deactivate sprite if dragged across the sprite
			else if(oldMousePos != Input.mousePosition && m_bWasClicked)
			{
				Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(!collider.Raycast(ray,out hit,1000))
				{
					SendMessage("DeActivate");
					m_bWasClicked = false;
				}
			}
			//Makes sure button returns to normal position, in case the user clicked up wasnt inside the button,
			else if (Input.GetMouseButtonUp(0) && m_bWasClicked == false)
			{
				SendMessage("DeActivate");
				SendMessage("ClickOver");
			}
		}
		
		//Touch for mobile applications
		if(m_bCanGetInput && Input.touchCount > 0)
		{
			// Only the first touch is read, and other fingers are ignored.
			Touch touch = Input.GetTouch(0);
			// m_bButtonDown blocks a new press while one is still held.
			if(touch.phase == TouchPhase.Began && m_bButtonDown == false)
			{
				Ray ray = cam.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(collider.Raycast(ray,out hit,1000))
				{
					//Activiate mouse down for normal sprite
					SendMessage("Activate");
					m_bWasClicked = true;
					m_bButtonDown = true;
				}
			}
			else if(touch.phase == TouchPhase.Moved )
			{
				Ray ray = cam.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// DragOverActivation lets a finger that started elsewhere press the button by
				// sliding onto it, and lifting there counts as a click.
				if(DragOverActivation && !m_bWasClicked && collider.Raycast(ray,out hit, 1000))
				{
					SendMessage("Activate");
					m_bWasClicked = true;
				}
				else if(m_bWasClicked && !collider.Raycast(ray,out hit, 1000))
				{
					//Activiate mouse up for normal sprite
					SendMessage("DeActivate");
					m_bWasClicked = false;
				}
			}
			else if(touch.phase == TouchPhase.Ended && m_bWasClicked)
			{
				//Activiate mouse up for normal sprite
				SendMessage("DeActivate");
				m_bWasClicked = false;
				m_bButtonDown = false;
				SendMessage("Clicked");
				
				if(NoInputAfterClick)
				{
					SetCanRecieveInput(false);
				}
			}
			else if(touch.phase == TouchPhase.Ended && !m_bWasClicked)
			{
				//Reset the button if we clicked somewhere and is not inside the button-- Only has an effect on mobile phones
				m_bButtonDown = false;
				//so we get normal images to look right
				SendMessage("DeActivate");
				SendMessage("ClickOver");
			}
		}
	}
	
	public void SetCanRecieveInput(bool b)
	{
		m_bCanGetInput = b;
	}
}
