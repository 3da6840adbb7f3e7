/*
 * The Back button for the options and choose mode screens. Activate plays the click and holds
 * AnimOne on frame 1, and DeActivate holds frame 0. Clicked tells the menu manager to slide the
 * current screen out, choosing options or choose mode by m_bOptions.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour {

	private PackedSprite mySprite;
	private MenuTransitionManagerScript transitionScript;
	public bool m_bOptions;
	
	void Start () {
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
		//Leave the options or the choose mode screen
		if(m_bOptions)
		{
			transitionScript.OptionsMenuExit();
			transitionScript.Options_Buttons_OFF();
		}
		else
		{
			transitionScript.ChooseMode_Exit();
			transitionScript.ChooseMode_Buttons_OFF();
		}
	}
	
	void ClickOver()
	{
	}
}
