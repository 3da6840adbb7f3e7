using UnityEngine;

/// <summary>
/// The message handlers are called by name from Single_Touch_Input. AnimOne frame 1 marks pressed
/// and frame 0 marks released.
/// </summary>
public class PlayButtonScript : MonoBehaviour {

	private PackedSprite mySprite;
	private MenuTransitionManagerScript transitionScript;
	public Camera cam;

	void Start()
	{
		if(cam == null)
		{
			cam = Camera.mainCamera;
		}
		//Get Sprite and script
		mySprite = gameObject.GetComponent<PackedSprite>();
		//Get transition Script
		transitionScript = GameObject.Find("MenuTransitionManager").GetComponent<MenuTransitionManagerScript>();
	}

	void Activate()
	{
		audio.Play();
		mySprite.PlayAnim("AnimOne", 1);
		mySprite.PauseAnim();
	}

	void DeActivate()
	{
		mySprite.PlayAnim("AnimOne", 0);
		mySprite.PauseAnim();
	}
	
	void Clicked()
	{
		//Use the transition to go to the game
		transitionScript.MainMenuExit_To_Game();
		// Buttons stop taking input once the exit starts, so a second tap cannot retrigger it.
		transitionScript.Main_Menu_Buttons_OFF();
	}

	void ClickOver()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
}
