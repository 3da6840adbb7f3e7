using UnityEngine;

public class ButtonPress : MonoBehaviour 
{
	// Public properties
	public Camera cam;
	public bool m_bAllowInput = true;
	
	// private properties
	private PackedSprite mySprite;
	private bool m_bButtonDown = false;
	private GameManager m_pGameManager = null;
	private SpeedManager m_pSpeedManager = null;
	private Button m_eCurrentButton = Button.NULL;
	private GameObject currentButtonGO;
	private int frame0 = 0;
	private int frame1 = 1;
	public bool m_SpeedModeEnabled = false;
	private SoundStyle m_eSoundStyle;
	private int m_nButtonCount;
	
	// Use this for initialization
	void Start () 
	{
		// Only the manager for the active mode is fetched. The other stays null, and each is used
		// only on its own mode's path below.
		if(!m_SpeedModeEnabled)
		{
			m_pGameManager = GameManager.instance;
		}
		else
		{
			m_pSpeedManager = SpeedManager.instance;
		}
		m_eSoundStyle = (SoundStyle)PlayerPrefs.GetInt("SoundStyle", (int)SoundStyle.ORIGINAL);
		// A missing key means four buttons, and in that mode purple hits are ignored.
		m_nButtonCount = PlayerPrefs.GetInt("ButtonCount", 4);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		//Debug mouse input, for editor testing
		if (Input.GetMouseButtonDown(0) && Debug.isDebugBuild)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 1000)) 
			{
				ButtonDown(hit);
			}
		}
		
		if(Input.GetMouseButtonUp(0) && Debug.isDebugBuild && m_bButtonDown)
		{
			ButtonUp();
		}
		
		//Only handles 1 touch at a time
		if(Input.touchCount > 0)
		{
			// Only the first touch is read. A second finger cannot start a press while
			// m_bButtonDown is set.
			Touch myTouch = Input.GetTouch(0);
			if(myTouch.phase == TouchPhase.Began)
			{
				Ray ray = cam.ScreenPointToRay(myTouch.position);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, 1000)) 
				{
					ButtonDown(hit);
				}	
			}
			
			if(myTouch.phase == TouchPhase.Ended && m_bButtonDown)
			{
				ButtonUp();
			}		
		}
	}
	
	//Handles button press
	void ButtonDown(RaycastHit hit)
	{
		//Early out if we're not allowing input or we've got a button down
		if(!m_bAllowInput || m_bButtonDown)
			return;
		
		//No button currently down
		m_bButtonDown = true;
		
		//Something was hit, get the associated game object
		currentButtonGO = hit.collider.gameObject;
			
			//Check if it's one of our buttons and if it is set the current button
			if(currentButtonGO.name.Equals("Button_Blue"))
			{
				m_eCurrentButton = Button.BLUE;
			}
			else if(currentButtonGO.name.Equals("Button_Green"))
			{
				m_eCurrentButton = Button.GREEN;
			}
			else if(currentButtonGO.name.Equals("Button_Yellow"))
			{
				m_eCurrentButton = Button.YELLOW;
			}
			else if(currentButtonGO.name.Equals("Button_Red"))
			{
				m_eCurrentButton = Button.RED;
			}
			else if(currentButtonGO.name.Equals("Button_Purple"))
			{
				m_eCurrentButton = Button.PURPLE;
				if(m_nButtonCount == 4)
				{
					// Purple does not exist in four-button mode, so its press is dropped like a
					// miss.
					m_bButtonDown = false;
					return;
				}
			}
			else
			{
				// The flag was raised before the name check, so it must be cleared on a miss.
				// Otherwise a later release would run ButtonUp with no button pressed.
				m_bButtonDown = false;
				return;
			}
			
		if(m_SpeedModeEnabled)
		{
			// Speed mode reports on press. Normal mode reports on release, in ButtonUp.
			m_pSpeedManager.ButtonPressed(m_eCurrentButton);
		}
		// Kept so ButtonUp resets this same sprite even if the release happens elsewhere.
		mySprite = currentButtonGO.GetComponent<PackedSprite>();
		// frame1 is the pressed look, and frame0 in ButtonUp restores it.
		mySprite.PlayAnim("AnimOne",frame1);
		mySprite.PauseAnim();

		//play sound
		print(m_eSoundStyle);
		// SILENT or any other value falls to default and plays nothing.
		switch ( m_eSoundStyle )
		{
		case SoundStyle.ORIGINAL: currentButtonGO.audio.PlayOneShot(currentButtonGO.GetComponent<ButtonSounds>().clipOriginal); break;
		case SoundStyle.DIGITAL: currentButtonGO.audio.PlayOneShot(currentButtonGO.GetComponent<ButtonSounds>().clipDigital); break;
		case SoundStyle.PIANO: currentButtonGO.audio.PlayOneShot(currentButtonGO.GetComponent<ButtonSounds>().clipPiano); break;
		default:break;
		}
	}
	
	void ButtonUp()
	{
		//Only deal with a buttons up when a button is down
		if(!m_bButtonDown)
			return;
		
		//Reset isButtonDown so input is allowed again
		m_bButtonDown = false;
		//Set the Sprites animation
		mySprite.PlayAnim("AnimOne",frame0);
		mySprite.PauseAnim();

		
		//Call the game manager to handle the button press
		if(!m_SpeedModeEnabled)
		{
			// m_eCurrentButton still holds the button chosen on press.
			m_pGameManager.ButtonPressed(m_eCurrentButton);
		}
	}
	
}
