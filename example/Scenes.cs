// The game's three scenes as the editor would have saved them: the objects that the scripts find by name, their components and public fields.
using UnityEngine;

/// <summary>
/// Each public method builds one scene from nothing; Host registers MainMenu and both Game variants
/// and calls them when their scene loads.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One clip is shared by every clickable object in every scene.
	/// </summary>
	private static AudioClip s_Click = new AudioClip("Click");

	private static T Add<T>(GameObject go) where T : Component
	{
		return (T)go.AddComponent(typeof(T));
	}

	/// <summary>
	/// Every object starts as a scene root at this world position.
	/// </summary>
	private static GameObject Make(string sName, float x, float y, float z)
	{
		GameObject go = new GameObject(sName);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Width and height are in world units, which Clickable also uses for the collider.
	/// </summary>
	private static PackedSprite Sprite(string sName, float x, float y, float z, float fWidth, float fHeight)
	{
		PackedSprite sprite = Add<PackedSprite>(Make(sName, x, y, z));
		sprite.width = fWidth;
		sprite.height = fHeight;
		return sprite;
	}

	//A sprite with a box collider the sprite's size and a click sound
	private static GameObject Clickable(string sName, float x, float y, float z, float fWidth, float fHeight)
	{
		GameObject go = Sprite(sName, x, y, z, fWidth, fHeight).gameObject;
		// The collider has zero depth and matches the sprite's face.
		Add<BoxCollider>(go).size = new Vector3(fWidth, fHeight, 0);
		Add<AudioSource>(go).clip = s_Click;
		return go;
	}

	//A menu button: Single_Touch_Input and its script
	private static GameObject MenuButton(string sName, System.Type script, float x, float y, float fWidth)
	{
		// Menu buttons are always 50 units high at z 0.
		GameObject go = Clickable(sName, x, y, 0, fWidth, 50);
		Add<Single_Touch_Input>(go);
		go.AddComponent(script);
		return go;
	}

	private static StandardButton Standard(string sName, float x, float y, float z, float fWidth, float fHeight, StandardButton.UPON_CLICK eAction, string sMessage, GameObject receiver)
	{
		// No collider is added here; the Retry button adds its own.
		StandardButton button = Add<StandardButton>(Sprite(sName, x, y, z, fWidth, fHeight).gameObject);
		button.m_eUponClickAction = eAction;
		button.m_MessagePressed = sMessage;
		button.m_MessageReciever = receiver;
		return button;
	}

	//The same move on each object; the first one sends sComplete to the target when it ends
	private static void Tweens(GameObject[] objects, string sName, float dx, float dy, string sComplete, GameObject target)
	{
		// Each call adds another iTweenEvent, so one object can carry several named moves, such as
		// the logo's Exit_MM and Exit_SM.
		foreach(GameObject go in objects)
		{
			iTweenEvent tween = Add<iTweenEvent>(go);
			tween.tweenName = sName;
			tween.amount = new Vector3(dx, dy, 0);
			// Only the first object reports completion, so the target gets the message once per
			// move rather than once per object; a null sComplete reports nothing.
			if(go == objects[0])
			{
				tween.oncomplete = sComplete;
				tween.oncompletetarget = target;
			}
		}
	}

	private static GameObject MainCamera(float x, float y, float fSize)
	{
		// At z -10 the camera is nearer than every sprite built here, the nearest being at -5.
		GameObject go = Make("Main Camera", x, y, -10);
		go.tag = "MainCamera";
		Add<Camera>(go).orthographicSize = fSize;
		Add<DeviceManager>(go);
		return go;
	}

	public static void MainMenu()
	{
		// Orthographic size is half the visible height, so 240 shows y 0..480, and on a 320x480
		// screen x 0..320: one world unit per pixel.
		MainCamera(160, 240, 240);
		GameObject manager = new GameObject("MenuTransitionManager");
		MenuTransitionManagerScript menu = Add<MenuTransitionManagerScript>(manager);
		// Background and Plugins are prefabs outside the scene; parenting Background_Image under
		// the prefab takes the image out of the scene too.
		menu.m_Background = GameObject.Prefab("Background");
		Sprite("Background_Image", 160, 240, 10, 320, 480).transform.parent = menu.m_Background.transform;
		menu.m_Plugins = GameObject.Prefab("Plugins");
		// MEL lives only under the Plugins prefab, so GetButtonTexture, which searches the scene,
		// finds it only once a copy of that prefab is in the scene.
		MEL mel = Add<MEL>(Make("MEL", 0, 0, 0));
		mel.m_ButtonTextures = new Texture[] { new Texture("Buttons_Original"), new Texture("Buttons_Alternate") };
		mel.transform.parent = menu.m_Plugins.transform;

		GameObject[] logo = { Sprite("Logo", 160, 410, 0, 280, 90).gameObject };
		// The logo rises 300 units, from y 410 to 710, and the manager then gets MemoryModeEnter
		// or SpeedModeEnter.
		Tweens(logo, "Exit_MM", 0, 300, "MemoryModeEnter", manager);
		Tweens(logo, "Exit_SM", 0, 300, "SpeedModeEnter", manager);
		Standard("GC_Button", 280, 40, 0, 50, 50, StandardButton.UPON_CLICK.PLAY_ANIM_0, "GCPressed", manager);

		// An empty array, not null, so loops over it run zero times.
		menu.Main_Menu_Objects = new GameObject[0];
		menu.Main_Menu_Buttons = new GameObject[] {
			MenuButton("Play_Button", typeof(PlayButtonScript), 160, 280, 200),
			MenuButton("Options_Button", typeof(OptionsButtonScript), 160, 210, 200),
			MenuButton("MoreGames_Button", typeof(MoreGamesButtonScript), 160, 140, 200) };
		// Exiting slides the buttons 700 left, from x 160 to -540; only Play_Button's tween
		// reports the end.
		Tweens(menu.Main_Menu_Buttons, "Exit_Options", -700, 0, "OptionsMenuEnter", manager);
		Tweens(menu.Main_Menu_Buttons, "Exit_Game", -700, 0, "ChooseMode_Enter", manager);
		// Enter moves them 700 right, back from -540 to 160.
		Tweens(menu.Main_Menu_Buttons, "Enter", 700, 0, "Main_Menu_Buttons_ON", manager);

		//Options, off the screen to the right
		string[] sliders = { "Buttons", "Style", "Sounds", "Speed" };
		menu.Options_Menu_Objects = new GameObject[4];
		menu.Options_Menu_Buttons = new GameObject[5];
		// Rows sit at y 380, 300, 220 and 140, each label 35 units above its slider.
		for(int i = 0; i < 4; i++)
		{
			float y = 380 - 80 * i;
			// At x 860 a label lands on 160 after Enter's -700 move; a slider at 727 lands on 27.
			PackedSprite text = Sprite("Text_" + sliders[i], 860, y + 35, 0, 200, 30);
			GameObject go = Clickable("Slider_" + sliders[i], 727, y, 0, 40, 40);
			Add<Single_Touch_Input>(go);
			SliderScript slider = Add<SliderScript>(go);
			// Buttons and Style get two positions and Sounds and Speed four; Style's two match
			// ButtonStyle and Sounds' four match SoundStyle.
			slider.Divisions = i < 2 ? 2 : 4;
			slider.HasText = true;
			slider.textSprite = text;
			menu.Options_Menu_Objects[i] = text.gameObject;
			menu.Options_Menu_Buttons[i] = go;
		}
		GameObject back = MenuButton("Back_Button", typeof(BackButtonScript), 860, 50, 120);
		// The options and choose mode screens share one Back_Button object.
		menu.Options_Menu_Buttons[4] = back;
		Tweens(menu.Options_Menu_Buttons, "Enter", -700, 0, "Options_Buttons_ON", manager);
		Tweens(menu.Options_Menu_Buttons, "Exit", 700, 0, "MainMenuEnter", manager);
		// The labels move with the buttons but report nothing, since the buttons' first object
		// already sends the message.
		Tweens(menu.Options_Menu_Objects, "Enter", -700, 0, null, null);
		Tweens(menu.Options_Menu_Objects, "Exit", 700, 0, null, null);

		//Choose mode, off the screen to the right; the Back_Button has its Enter and Exit from the options
		GameObject speed = MenuButton("Speed_Button", typeof(SMButtonScript), 860, 210, 200);
		menu.Choose_Mode_Buttons = new GameObject[] { speed, back };
		Tweens(new GameObject[] { speed }, "Enter", -700, 0, "ChooseMode_Buttons_ON", manager);
		Tweens(new GameObject[] { speed }, "Exit", 700, 0, "MainMenuEnter", manager);
		// Leaving choose mode for either game moves Speed_Button and Back_Button 700 right.
		Tweens(menu.Choose_Mode_Buttons, "Exit_MM", 700, 0, null, null);
		Tweens(menu.Choose_Mode_Buttons, "Exit_SM", 700, 0, null, null);
		// Going to help moves the choose mode buttons 700 left, from 160 to -540; Enter_Help
		// brings them back.
		Tweens(menu.Choose_Mode_Buttons, "Exit_Help", -700, 0, null, null);
		Tweens(menu.Choose_Mode_Buttons, "Enter_Help", 700, 0, null, null);
		menu.Choose_Mode_Objects = new GameObject[] {
			Standard("Memory_Button", 860, 280, 0, 200, 50, StandardButton.UPON_CLICK.SCALE, "ChooseMode_Exit_MM", manager).gameObject,
			Standard("Help_Button", 860, 140, 0, 200, 50, StandardButton.UPON_CLICK.SCALE, "ChooseMode_To_Help", manager).gameObject,
			Standard("Help_Screen", 1560, 240, 0, 300, 360, StandardButton.UPON_CLICK.DO_NOTHING, "HelpScreen_To_ChooseMode", manager).gameObject };
		Tweens(menu.Choose_Mode_Objects, "Enter", -700, 0, null, null);
		Tweens(menu.Choose_Mode_Objects, "Exit", 700, 0, null, null);
		Tweens(menu.Choose_Mode_Objects, "Enter_Help", -700, 0, null, null);
	}

	//The Game Scene, or with bSpeed the Speed Scene
	public static void Game(bool bSpeed)
	{
		// Size 480 shows y -480..480 around the origin, so on a 480-pixel-high screen each pixel
		// is two world units.
		GameObject cam = MainCamera(0, 0, 480);
		// A second camera at the same place and size, found by its tag.
		GameObject black = Make("Black_Background", 0, 0, -10);
		black.tag = "Black_Background";
		Add<Camera>(black).orthographicSize = 480;

		// The manager's name and its game script depend on the mode, while ButtonPress is shared.
		GameObject manager = new GameObject(bSpeed ? "SpeedManager" : "GameManager");
		ButtonPress press = Add<ButtonPress>(manager);
		press.cam = cam.GetComponent<Camera>();
		press.m_SpeedModeEnabled = bSpeed;
		Add<AudioSource>(manager);
		AudioClip buzzer = new AudioClip("Buzzer"), roundComplete = new AudioClip("RoundComplete");
		// The round, best and final score positions are the same in both modes.
		Vector3 round = new Vector3(-200, 400, 0), best = new Vector3(200, 400, 0), finalScore = new Vector3(0, 60, -3);
		if(bSpeed)
		{
			SpeedManager speed = Add<SpeedManager>(manager);
			speed.m_BuzzerAudioClip = buzzer;
			speed.m_RoundCompleteAudioClip = roundComplete;
			speed.m_FlashAudioClip = new AudioClip("Flash");
			speed.m_ColorVoiceBlue = new AudioClip("VoiceBlue");
			speed.m_ColorVoiceGreen = new AudioClip("VoiceGreen");
			speed.m_ColorVoiceYellow = new AudioClip("VoiceYellow");
			speed.m_ColorVoiceRed = new AudioClip("VoiceRed");
			speed.m_ColorVoicePurple = new AudioClip("VoicePurple");
			speed.m_BeatLevel0 = new AudioClip("BeatLevel0");
			speed.m_BeatLevel1 = new AudioClip("BeatLevel1");
			speed.m_BeatLevel2 = new AudioClip("BeatLevel2");
			speed.m_BeatLevel3 = new AudioClip("BeatLevel3");
			speed.m_roundCenter = round;
			speed.m_bestCenter = best;
			speed.m_finalScoreCenter = finalScore;
			// The colour word and score sprites exist only in the Speed Scene.
			Sprite("ColorText", 0, 330, 0, 300, 60);
			Sprite("Score", 0, 440, 0, 120, 40);
		}
		else
		{
			GameManager game = Add<GameManager>(manager);
			game.m_BuzzerAudioClip = buzzer;
			game.m_RoundCompleteAudioClip = roundComplete;
			game.m_roundCenter = round;
			game.m_bestCenter = best;
			game.m_finalScoreCenter = finalScore;
		}

		//The coloured buttons share one material
		GameObject buttons = new GameObject("Buttons");
		// The buttons hold the same Material object, so setting its texture changes all five at
		// once.
		Material material = new Material();
		string[] colours = { "Blue", "Green", "Yellow", "Red", "Purple" };
		for(int i = 0; i < 5; i++)
		{
			//The purple sphere lies far enough back for the camera to be outside it
			PackedSprite sprite = Sprite("Button_" + colours[i], i == 4 ? 0 : i % 2 * 320 - 160, i == 4 ? 0 : 160 - i / 2 * 320, i == 4 ? 140 : 0, 304, 304);
			sprite.sharedMaterial = material;
			sprite.transform.parent = buttons.transform;
			if(i == 4)
				Add<SphereCollider>(sprite.gameObject);
			else
				Add<BoxCollider>(sprite.gameObject);
			Add<AudioSource>(sprite.gameObject);
			// Clip names join colour and style, such as Blue_Piano.
			ButtonSounds sounds = Add<ButtonSounds>(sprite.gameObject);
			sounds.clipOriginal = new AudioClip(colours[i] + "_Original");
			sounds.clipDigital = new AudioClip(colours[i] + "_Digital");
			sounds.clipPiano = new AudioClip(colours[i] + "_Piano");
		}

		// Nine digit sprites, from RoundCountOne to FinalScoreHundred, all start at the origin at
		// z -3.
		foreach(string sCount in new string[] { "RoundCount", "BestCount", "FinalScore" })
			foreach(string sDigit in new string[] { "One", "Ten", "Hundred" })
				Sprite(sCount + sDigit, 0, 0, -3, 40, 60);
		Sprite("GameOverScreen", 0, 0, -2, 600, 900);
		Sprite("GameOverTitle", 0, 200, -3, 400, 80);
		Sprite("FinalScore", 0, 130, -3, 300, 50);
		// A clickable with a collider and click sound, whose script reacts to it.
		Add<GameOver_MMButtonScript>(Clickable("MM_Button", -160, -250, -5, 450, 100));
		// The Retry button scales on click and sends ResetGame to the manager.
		Add<BoxCollider>(Standard("Retry_Button", 160, -400, -5, 300, 100, StandardButton.UPON_CLICK.SCALE, "ResetGame", manager).gameObject);
	}
}
