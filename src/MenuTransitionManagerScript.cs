/*
 * Drives the menu scene: it plays iTweenEvent enter and exit animations on groups of menu objects,
 * switches touch input on and off for their buttons, and loads the game scenes. Button scripts
 * call its public methods on click, and eState tracks which screen is showing so that Escape can
 * back out of options or reload the menu. On Start it sets up persistent objects, Game Center and
 * Flurry. It then moves the four option sliders to the stored PlayerPrefs values and writes them
 * straight back. SaveOptions and LoadOptions map between slider stop positions and the
 * ButtonCount, SoundStyle, Speed and ButtonStyle keys.
 */
using UnityEngine;

public class MenuTransitionManagerScript : MonoBehaviour {
	/// <summary>
	/// These groups are animated together by the transition methods, and the *_Buttons arrays are
	/// also the ones whose Single_Touch_Input is toggled. Inactive elements are skipped in every
	/// loop, and a null element would throw on activeSelf.
	/// </summary>
	public GameObject[] Main_Menu_Objects;
	public GameObject[] Main_Menu_Buttons;
	public GameObject[] Options_Menu_Objects;
	public GameObject[] Options_Menu_Buttons;
	public GameObject[] Choose_Mode_Buttons;
	public GameObject[] Choose_Mode_Objects;

	/// <summary>
	/// Scratch reference that SaveOptions and LoadOptions point at each of the four sliders in
	/// turn.
	/// </summary>
	private SliderScript script;
	/// <summary>
	/// Chooses which stop table is used in both SaveOptions and LoadOptions: false selects
	/// SliderPositions and true selects SliderAndroid.
	/// </summary>
	private bool bIsAndroidResolution;

	/// <summary>
	/// Set to OPTIONS or PLAY when the main menu exits, and set back to MAIN only by MainMenuEnter.
	/// Update reads it to decide what Escape does.
	/// </summary>
	public MenuState eState = MenuState.MAIN;

	private GameObject m_HeyzapButton;
	public GameObject m_Background;
	/// <summary>
	/// Prefab that Awake instantiates and keeps across scene loads.
	/// </summary>
	public GameObject m_Plugins;

	/// <summary>
	/// Looked up in Awake and hidden by the mode-exit methods when Game Center is available. It
	/// stays null if no GC_Button object exists, and those methods then throw.
	/// </summary>
	private GameObject m_GCButton;

	public enum MenuState {
		MAIN,
		OPTIONS,
		PLAY
	}
	/// <summary>
	/// Integer slider stops that SliderScript positions are compared against with exact equality. A
	/// slider resting between stops matches none of them. SaveOptions then leaves the sound and
	/// speed keys unwritten and stores the non-ZERO value for buttons and style.
	/// </summary>
	public enum SliderPositions {
		ZERO 	= 27,
		ONE	 	= 100,
		TWO 	= 200,
		THREE 	= 272
	};

	/// <summary>
	/// The same four stops for the Android table, used when bIsAndroidResolution is true.
	/// </summary>
	public enum SliderAndroid{
		ZERO 	= 22,
		ONE 	= 76,
		TWO 	= 151,
		THREE 	= 206
	};
	
	void Awake()
	{
		m_GCButton = GameObject.Find("GC_Button");
		// The plugins prefab is created only when no object named MEL is found, and
		// DontDestroyOnLoad keeps the copy alive when later scenes load.
		if(GameObject.Find("MEL") == null)
		{
			GameObject plugins = (GameObject)Instantiate(m_Plugins);
			DontDestroyOnLoad(plugins);
		}

	}
	/// <summary>
	/// Escape backs out one level. From OPTIONS it saves the options and animates that screen away,
	/// from PLAY it reloads the MainMenu scene, and in MAIN it does nothing.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(eState == MenuState.OPTIONS)
			{
				OptionsMenuExit();
			}
			else if(eState == MenuState.PLAY)
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	// Use this for initialization
	void Start () {
		// Without Game Center nothing is authenticated here; GCPressed tries authentication again
		// later.
		if (GameCenterBinding.isGameCenterAvailable())
		{
			GameCenterBinding.authenticateLocalPlayer();
			GameCenterBinding.showCompletionBannerForAchievements();
		}
		else
		{

		}

		//only instantiate the Background if a clone of background doesnt alredy exist
		if(GameObject.Find("Background(Clone)") == null)
		{
			// Instantiate names the copy after the prefab with (Clone) appended. When the prefab
			// is named Background, the lookup above finds a copy left over from an earlier load of
			// this scene, so the tint below is applied only once.
			Instantiate(m_Background);
			// Screens wider than 490 pixels give every PackedSprite in the background a darker
			// grey tint (0.6) than narrower screens do (0.7), and alpha stays at 1.
			if(Screen.width > 490)
			{
				PackedSprite[] pack = GameObject.Find("Background(Clone)").GetComponentsInChildren<PackedSprite>();
				foreach(PackedSprite pSprite in pack)
				{
					pSprite.SetColor(new Color(0.6f,0.6f,0.6f));
				}
			}
			else
			{
				PackedSprite[] pack = GameObject.Find("Background(Clone)").GetComponentsInChildren<PackedSprite>();
				foreach(PackedSprite pSprite in pack)
				{
					pSprite.SetColor(new Color(0.7f,0.7f,0.7f));
				}
			}
		}
		// Runs on every load, whether the background was just made or already existed, so the
		// clone survives the next scene change.
		DontDestroyOnLoad(GameObject.Find("Background(Clone)"));

		// Helper.bFlurryStarted is a static flag, so the session starts once per run even though
		// Start runs again each time this scene loads.
		if(!Helper.bFlurryStarted){
			FlurryBinding.startSession("FLURRY_API_KEY");
			Helper.bFlurryStarted = true;
		}

		DontDestroyOnLoad(GameObject.Find("Background"));
		// Load comes before save: LoadOptions moves the sliders to the stored values, using
		// defaults for missing keys, and SaveOptions writes the sliders back. For example, with no
		// keys stored, ButtonCount reads as 4 and gives stop ZERO, while Speed falls through to
		// the third branch and gives stop TWO. If the sliders report those stops, 4 and 0.3 are
		// then stored.
		LoadOptions();
		SaveOptions();
	}

	/// <summary>
	/// Opens the all-time leaderboard when the player is signed in; otherwise it starts
	/// authentication again.
	/// </summary>
	void GCPressed(){
		if(GameCenterBinding.isPlayerAuthenticated())
			GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
		else
			GameCenterBinding.authenticateLocalPlayer();
	}

	/// <summary>
	/// eState is set before the animations start, so an Escape pressed during the exit already acts
	/// as it does in OPTIONS.
	/// </summary>
	public void MainMenuExit_To_Options()
	{
		eState = MenuState.OPTIONS;
		foreach( GameObject obj in Main_Menu_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_Options").Play();
		}
		foreach( GameObject obj in Main_Menu_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_Options").Play();
		}
	}
	public void MainMenuExit_To_Game()
	{
		// PLAY makes Escape reload the MainMenu scene.
		eState = MenuState.PLAY;
		foreach( GameObject obj in Main_Menu_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_Game").Play();
		}
		foreach( GameObject obj in Main_Menu_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_Game").Play();
		}
	}
	/// <summary>
	/// Replays the main menu's Enter animation and is the only place eState returns to MAIN. Input
	/// for those buttons is switched on separately through Main_Menu_Buttons_ON.
	/// </summary>
	public void MainMenuEnter()
	{
		eState = MenuState.MAIN;
		foreach(GameObject obj in Main_Menu_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
		foreach( GameObject obj in Main_Menu_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
	}

	/// <summary>
	/// Each active button must carry a Single_Touch_Input component; otherwise GetComponent yields
	/// null and the call throws. The same holds for the other *_ON and *_OFF methods.
	/// </summary>
	public void Main_Menu_Buttons_ON()
	{
		foreach( GameObject obj in Main_Menu_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(true);
			}
		}
	}

	public void Main_Menu_Buttons_OFF()
	{
		foreach( GameObject obj in Main_Menu_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(false);
			}
		}
	}

	public void OptionsMenuExit(){
		// The slider values are stored before the options screen animates away.
		SaveOptions();
		foreach(GameObject obj in Options_Menu_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit").Play();
		}
		foreach( GameObject obj in Options_Menu_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit").Play();
		}
	}
	
	/// <summary>
	/// A BackButtonScript must be in the scene, or the member access throws. The flag is set to
	/// true here and back to false by ChooseMode_Enter.
	/// </summary>
	public void OptionsMenuEnter(){
		((BackButtonScript)FindObjectOfType(typeof(BackButtonScript))).m_bOptions = true;
		foreach(GameObject obj in Options_Menu_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
		foreach( GameObject obj in Options_Menu_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
	}

	public void Options_Buttons_ON()
	{
		foreach( GameObject obj in Options_Menu_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(true);
			}
		}
	}

	public void Options_Buttons_OFF()
	{
		foreach( GameObject obj in Options_Menu_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(false);
			}
		}
	}

	public void ChooseMode_Enter()
	{
		((BackButtonScript)FindObjectOfType(typeof(BackButtonScript))).m_bOptions = false;
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
		foreach(GameObject obj in Choose_Mode_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter").Play();
		}
	}

	/// <summary>
	/// Plays plain Exit on both groups. ChooseMode_Exit_MM and ChooseMode_Exit_SM instead leave the
	/// choose-mode objects alone and also send the Logo away.
	/// </summary>
	public void ChooseMode_Exit()
	{
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit").Play();
		}
		foreach(GameObject obj in Choose_Mode_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit").Play();
		}
	}

	/// <summary>
	/// Plays Exit_MM on the active choose-mode buttons and on the object named Logo, which must
	/// exist. It then hides the Game Center button and all its children when Game Center is
	/// available. The choose-mode objects get no animation.
	/// </summary>
	public void ChooseMode_Exit_MM()
	{
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_MM").Play();
		}
		iTweenEvent.GetEvent(GameObject.Find("Logo"), "Exit_MM").Play();
		if(GameCenterBinding.isGameCenterAvailable())
		{
			m_GCButton.SetActiveRecursively(false);
		}
		foreach(GameObject obj in Choose_Mode_Objects)
		{
		}

	}

	/// <summary>
	/// Works the same way as ChooseMode_Exit_MM, but with the Exit_SM events.
	/// </summary>
	public void ChooseMode_Exit_SM()
	{
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_SM").Play();
		}
		iTweenEvent.GetEvent(GameObject.Find("Logo"), "Exit_SM").Play();
		if(GameCenterBinding.isGameCenterAvailable())
		{
			m_GCButton.SetActiveRecursively(false);
		}
		foreach(GameObject obj in Choose_Mode_Objects)
		{
		}
		
	}


	/// <summary>
	/// The buttons play Exit_Help while the choose-mode objects play Enter_Help;
	/// HelpScreen_To_ChooseMode runs the reverse pairing.
	/// </summary>
	public void ChooseMode_To_Help()
	{
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit_Help").Play();
		}
		foreach(GameObject obj in Choose_Mode_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter_Help").Play();
		}
	}
	public void HelpScreen_To_ChooseMode()
	{
		//active off the help buttons
		foreach(GameObject obj in Choose_Mode_Objects)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Exit").Play();
		}
		foreach(GameObject obj in Choose_Mode_Buttons)
		{
			//Only play the animations of buttons still acitve
			if(obj.activeSelf != false)
				iTweenEvent.GetEvent(obj,"Enter_Help").Play();
		}
		// Turns the choose-mode buttons' input back on as part of returning from the help screen.
		ChooseMode_Buttons_ON();
	}

	public void ChooseMode_Buttons_ON()
	{
		foreach( GameObject obj in Choose_Mode_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(true);
			}
		}
	}

	public void ChooseMode_Buttons_OFF()
	{
		foreach( GameObject obj in Choose_Mode_Buttons)
		{
			if(obj.activeSelf != false)
			{
				Single_Touch_Input scr1 = obj.GetComponent<Single_Touch_Input>();
				scr1.SetCanRecieveInput(false);
			}
		}
	}

	/// <summary>
	/// The scene name must match a scene in the build settings for LoadLevel to find it.
	/// </summary>
	public void MemoryModeEnter()
	{
		Application.LoadLevel("Game Scene");
	}
	public void SpeedModeEnter()
	{
		Application.LoadLevel("Speed Scene");
	}

	/// <summary>
	/// Reads each slider's current stop and writes the matching PlayerPrefs value, using
	/// SliderPositions or SliderAndroid according to bIsAndroidResolution. Each slider object must
	/// exist under its exact name, or Find returns null and the call throws.
	/// </summary>
	public void SaveOptions()
	{
		if(!bIsAndroidResolution)
		{
			//Buttons
			script = GameObject.Find("Slider_Buttons").GetComponent<SliderScript>();
			// Two-state slider: ZERO stores 4 buttons, and any other position stores 5.
			if(script.GetCurrentPostition() == (int)SliderPositions.ZERO)
			{
				PlayerPrefs.SetInt("ButtonCount", 4);
			}
			else
			{
				PlayerPrefs.SetInt("ButtonCount", 5);
			}
			
			//Sound
			script = GameObject.Find("Slider_Sounds").GetComponent<SliderScript>();
			// The four stops map to SoundStyle 0 to 3. A position that matches no stop leaves the
			// stored value unchanged.
			if(script.GetCurrentPostition() == (int)SliderPositions.ZERO)
			{
				PlayerPrefs.SetInt("SoundStyle", 0);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.ONE)
			{
				PlayerPrefs.SetInt("SoundStyle", 1);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.TWO)
			{
				PlayerPrefs.SetInt("SoundStyle", 2);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.THREE)
			{
				PlayerPrefs.SetInt("SoundStyle", 3);
			}

			//Speed
			script = GameObject.Find("Slider_Speed").GetComponent<SliderScript>();
			// Speed falls as the stop rises: ZERO stores 0.6, ONE 0.45, TWO 0.3 and THREE 0.15.
			if(script.GetCurrentPostition() == (int)SliderPositions.ZERO)
			{
				PlayerPrefs.SetFloat("Speed", 0.6f);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.ONE)
			{
				PlayerPrefs.SetFloat("Speed", 0.45f);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.TWO)
			{
				PlayerPrefs.SetFloat("Speed", 0.3f);
			}
			else if(script.GetCurrentPostition() == (int)SliderPositions.THREE)
			{
				PlayerPrefs.SetFloat("Speed", 0.15f);
			}
			
			//Style
			script = GameObject.Find("Slider_Style").GetComponent<SliderScript>();
			// ZERO stores style 0, and anything else stores style 1.
			if(script.GetCurrentPostition() == (int)SliderPositions.ZERO)
			{
				PlayerPrefs.SetInt("ButtonStyle", 0);
			}
			else
			{
				PlayerPrefs.SetInt("ButtonStyle", 1);
			}
		}
		else
		{
			//Buttons
			script = GameObject.Find("Slider_Buttons").GetComponent<SliderScript>();
			// The mapping is the same as above but uses the SliderAndroid stops. A position from
			// the other table, such as 27, is not ZERO here and so stores 5 buttons.
			if(script.GetCurrentPostition() == (int)SliderAndroid.ZERO)
			{
				PlayerPrefs.SetInt("ButtonCount", 4);
			}
			else
			{
				PlayerPrefs.SetInt("ButtonCount", 5);
			}
			
			//Sound
			script = GameObject.Find("Slider_Sounds").GetComponent<SliderScript>();
			if(script.GetCurrentPostition() == (int)SliderAndroid.ZERO)
			{
				PlayerPrefs.SetInt("SoundStyle", 0);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.ONE)
			{
				PlayerPrefs.SetInt("SoundStyle", 1);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.TWO)
			{
				PlayerPrefs.SetInt("SoundStyle", 2);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.THREE)
			{
				PlayerPrefs.SetInt("SoundStyle", 3);
			}
			
			//Speed
			script = GameObject.Find("Slider_Speed").GetComponent<SliderScript>();
			if(script.GetCurrentPostition() == (int)SliderAndroid.ZERO)
			{
				PlayerPrefs.SetFloat("Speed", 0.6f);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.ONE)
			{
				PlayerPrefs.SetFloat("Speed", 0.45f);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.TWO)
			{
				PlayerPrefs.SetFloat("Speed", 0.3f);
			}
			else if(script.GetCurrentPostition() == (int)SliderAndroid.THREE)
			{
				PlayerPrefs.SetFloat("Speed", 0.15f);
			}
			
			//Style
			script = GameObject.Find("Slider_Style").GetComponent<SliderScript>();
			if(script.GetCurrentPostition() == (int)SliderAndroid.ZERO)
			{
				PlayerPrefs.SetInt("ButtonStyle", 0);
			}
			else
			{
				PlayerPrefs.SetInt("ButtonStyle", 1);
			}
		}
	}

	/// <summary>
	/// Does the reverse of SaveOptions: it sets each slider's start position from PlayerPrefs and
	/// then calls UpdateStartPosition to apply it. Two-state options use the ZERO and THREE ends of
	/// the slider.
	/// </summary>
	public void LoadOptions()
	{
		if(!bIsAndroidResolution)
		{
			//Get scripts
			//----------------------------------------------------					
			//Buttons
			script = GameObject.Find("Slider_Buttons").GetComponent<SliderScript>();
			// ButtonCount defaults to 4, so a first run starts at ZERO; a stored 5, or any value
			// other than 4, starts at THREE.
			if(PlayerPrefs.GetInt("ButtonCount", 4) == 4)
			{
				script.SetStartPosition((int)SliderPositions.ZERO);
			}
			else
			{
				script.SetStartPosition((int)SliderPositions.THREE);
			}
			script.UpdateStartPosition();
			
			//Style
			script = GameObject.Find("Slider_Style").GetComponent<SliderScript>();
			if(PlayerPrefs.GetInt("ButtonStyle", 0) == 0)
			{
				script.SetStartPosition((int)SliderPositions.ZERO);
			}
			else
			{
				script.SetStartPosition((int)SliderPositions.THREE);
			}
			script.UpdateStartPosition();
			
			//Sound
			script = GameObject.Find("Slider_Sounds").GetComponent<SliderScript>();
			// Only the first check supplies a default, and a missing key already matches 0 there.
			// A stored value outside 0 to 3 sets no start position, so the slider keeps whatever
			// start it had.
			if(PlayerPrefs.GetInt("SoundStyle", 0) == 0)
			{
				script.SetStartPosition((int)SliderPositions.ZERO);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 1)
			{
				script.SetStartPosition((int)SliderPositions.ONE);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 2)
			{
				script.SetStartPosition((int)SliderPositions.TWO);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 3)
			{
				script.SetStartPosition((int)SliderPositions.THREE);
			}
			script.UpdateStartPosition();
			
			//Speed
			script = GameObject.Find("Slider_Speed").GetComponent<SliderScript>();
			// The stored floats are the same literals that SaveOptions writes, so exact equality
			// matches them. With no key stored, GetFloat returns 0 for the first two checks, and
			// the third check's default of 0.3 makes the slider start at TWO.
			if(PlayerPrefs.GetFloat("Speed") == 0.6f)
			{
				script.SetStartPosition((int)SliderPositions.ZERO);
			}
			else if(PlayerPrefs.GetFloat("Speed") == 0.45f)
			{
				script.SetStartPosition((int)SliderPositions.ONE);
			}
			else if(PlayerPrefs.GetFloat("Speed", 0.3f) == 0.3f)
			{
				script.SetStartPosition((int)SliderPositions.TWO);
			}
			else if(PlayerPrefs.GetFloat("Speed") == 0.15f)
			{
				script.SetStartPosition((int)SliderPositions.THREE);
			}
			script.UpdateStartPosition();
		}
		else
			//we are on android, load the android resolution
		{
			//Get scripts
			//----------------------------------------------------					
			//Buttons
			script = GameObject.Find("Slider_Buttons").GetComponent<SliderScript>();
			if(PlayerPrefs.GetInt("ButtonCount", 4) == 4)
			{
				script.SetStartPosition((int)SliderAndroid.ZERO);
			}
			else
			{
				script.SetStartPosition((int)SliderAndroid.THREE);
			}
			// Logs the raw stored value, which reads 0 when the key is missing even though the
			// slider was placed for 4.
			Debug.Log("ButtonCount--" + PlayerPrefs.GetInt("ButtonCount"));
			script.UpdateStartPosition();
			
			//Style
			script = GameObject.Find("Slider_Style").GetComponent<SliderScript>();
			if(PlayerPrefs.GetInt("ButtonStyle", 0) == 0)
			{
				script.SetStartPosition((int)SliderAndroid.ZERO);
			}
			else
			{
				script.SetStartPosition((int)SliderAndroid.THREE);
			}
			Debug.Log("Style--" + PlayerPrefs.GetInt("ButtonStyle"));
			script.UpdateStartPosition();
			
			//Sound
			script = GameObject.Find("Slider_Sounds").GetComponent<SliderScript>();
			if(PlayerPrefs.GetInt("SoundStyle", 0) == 0)
			{
				script.SetStartPosition((int)SliderAndroid.ZERO);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 1)
			{
				script.SetStartPosition((int)SliderAndroid.ONE);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 2)
			{
				script.SetStartPosition((int)SliderAndroid.TWO);
			}
			else if(PlayerPrefs.GetInt("SoundStyle") == 3)
			{
				script.SetStartPosition((int)SliderAndroid.THREE);
			}
			script.UpdateStartPosition();
			
			//Speed
			script = GameObject.Find("Slider_Speed").GetComponent<SliderScript>();
			if(PlayerPrefs.GetFloat("Speed") == 0.6f)
			{
				script.SetStartPosition((int)SliderAndroid.ZERO);
			}
			else if(PlayerPrefs.GetFloat("Speed") == 0.45f)
			{
				script.SetStartPosition((int)SliderAndroid.ONE);
			}
			else if(PlayerPrefs.GetFloat("Speed", 0.3f) == 0.3f)
			{
				script.SetStartPosition((int)SliderAndroid.TWO);
			}
			else if(PlayerPrefs.GetFloat("Speed") == 0.15f)
			{
				script.SetStartPosition((int)SliderAndroid.THREE);
			}
			script.UpdateStartPosition();
		}
	}
}
