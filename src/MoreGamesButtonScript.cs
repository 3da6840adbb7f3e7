using UnityEngine;

/// <summary>
/// Single_Touch_Input calls Activate, DeActivate, Clicked and ClickOver by SendMessage, so these
/// names must stay. Pressed shows frame 1 of AnimOne, released shows frame 0.
/// </summary>
public class MoreGamesButtonScript : MonoBehaviour {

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
		//show the chartboost more games
		ChartboostSDK.CBExternal.showMoreApps(ChartboostSDK.CBLocation.HomeScreen);
	}
	
	void ClickOver()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
}
