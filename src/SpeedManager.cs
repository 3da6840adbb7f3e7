/*
 * Runs a timed colour-naming game. Each turn picks a random colour, speaks it and shows its word.
 * The player must press the matching button before the tap timer runs out, and the next turn only
 * starts when that timer expires. A correct press adds a round and may set a saved best. Every
 * tenth round pauses for a level change that shortens the timer. A wrong press, or no press,
 * flashes the expected button and then shows the game-over screen. State gates both the timer in
 * Update and the presses in ButtonPressed, and the coroutines switch it as each phase ends.
 */
using UnityEngine;
using System.Collections;

public class SpeedManager : MonoBehaviour
{

	/// <summary>
	/// Cached by the instance property and cleared in OnApplicationQuit.
	/// </summary>
	private static SpeedManager s_Instance = null;

	public void Awake()
	{
		// Done in Awake so the button texture for the saved ButtonStyle is set before any Start
		// runs. Because it is the shared material, the change reaches every renderer that uses it.
		ButtonSprites[0] = GameObject.Find("Button_Blue").GetComponent<PackedSprite>();
		ButtonSprites[0].renderer.sharedMaterial.mainTexture = MEL.GetButtonTexture( (ButtonStyle)PlayerPrefs.GetInt("ButtonStyle") );
	}

	public enum State
	{
		PLAYER,
		CPU,
		GAME_OVER
	};
	
	public AudioClip m_BuzzerAudioClip;
	public AudioClip m_RoundCompleteAudioClip;
	public AudioClip m_FlashAudioClip;
	public AudioClip m_ColorVoiceBlue;
	public AudioClip m_ColorVoiceGreen;
	public AudioClip m_ColorVoiceYellow;
	public AudioClip m_ColorVoiceRed;
	public AudioClip m_ColorVoicePurple;
	public AudioClip m_BeatLevel0;
	public AudioClip m_BeatLevel1;
	public AudioClip m_BeatLevel2;
	public AudioClip m_BeatLevel3;

	/// <summary>
	/// frame0 is the resting button frame; frame1 is the one shown by PlayButton and during
	/// FlashButton.
	/// </summary>
	private int frame0 = 0;
	private int frame1 = 1;
	
	private ButtonPress m_Buttons;
	private Button m_CurrentColor;
	private State m_eCurrentState;
	
	/// <summary>
	/// Filled in Start in the order Blue, Green, Yellow, Red, Purple and indexed by (int)Button, so
	/// that order must match the enum.
	/// </summary>
	private PackedSprite[] ButtonSprites = new PackedSprite[5];


	private PackedSprite m_RoundCountOneSprite;
	private PackedSprite m_RoundCountTenSprite;
	private PackedSprite m_RoundCountHundredSprite;
	private PackedSprite m_BestCountOneSprite;
	private PackedSprite m_BestCountTenSprite;
	private PackedSprite m_BestCountHundredSprite;
	private PackedSprite m_FinalScoreOneSprite;
	private PackedSprite m_FinalScoreTenSprite;
	private PackedSprite m_FinalScoreHundredSprite;
	
	private PackedSprite m_GameOverTitleSprite;
	private PackedSprite m_FinalScoreSprite;
	private PackedSprite m_GameOverMM_Button;
	private PackedSprite m_GameOverRetry_Button;

	private SoundStyle m_eSoundStyle;
	private int m_nButtonCount;

	private PackedSprite m_GameOverSprite;
	
	private PackedSprite m_ColorTextSprite;
	
	private int m_nRoundCount;
	private int m_nLevel;
	
	/// <summary>
	/// Seconds left in the current turn: 1.66 at level 0, 1.25 at level 1 and 1.0 after that.
	/// </summary>
	private float m_fTapTimer;
	public Vector3 m_roundCenter = new Vector3();
	public Vector3 m_bestCenter = new Vector3();
	public Vector3 m_finalScoreCenter = new Vector3();
	
	private int m_nBestRoundTotal;
	
	/// <summary>
	/// Set by a correct press and cleared when a turn starts; when the timer runs out it decides
	/// between the next turn and game over.
	/// </summary>
	private bool m_bCorrect;
	
	public int ButtonCount
	{
		get { return m_nButtonCount; }
	}
	
	// Use this for initialization
	public void Start()
	{
		// A limit of 1 makes Unity use half-resolution textures.
		QualitySettings.masterTextureLimit = 1;
		
		m_nRoundCount = 0;
		m_nLevel = 0;
		
		m_Buttons = GetComponent<ButtonPress>();
		m_nButtonCount = PlayerPrefs.GetInt("ButtonCount", 4);
		m_eSoundStyle = (SoundStyle)PlayerPrefs.GetInt("SoundStyle", (int)SoundStyle.ORIGINAL);
		
		// A count of 4 uses the "Four" key; any other count reads and writes the "Five" key.
		if( m_nButtonCount == 4 )
		{
			m_nBestRoundTotal = PlayerPrefs.GetInt("BestSpeedTotalFour", 0);
		}
		else
		{
			m_nBestRoundTotal = PlayerPrefs.GetInt("BestSpeedTotalFive", 0);
		}
		
		
		ButtonSprites[0] = GameObject.Find("Button_Blue").GetComponent<PackedSprite>();
		ButtonSprites[1] = GameObject.Find("Button_Green").GetComponent<PackedSprite>();
		ButtonSprites[2] = GameObject.Find("Button_Yellow").GetComponent<PackedSprite>();
		ButtonSprites[3] = GameObject.Find("Button_Red").GetComponent<PackedSprite>();
		ButtonSprites[4] = GameObject.Find("Button_Purple").GetComponent<PackedSprite>();
		
		m_RoundCountOneSprite = GameObject.Find("RoundCountOne").GetComponent<PackedSprite>();
		m_RoundCountTenSprite = GameObject.Find("RoundCountTen").GetComponent<PackedSprite>();
		m_RoundCountHundredSprite = GameObject.Find("RoundCountHundred").GetComponent<PackedSprite>();
		m_BestCountOneSprite = GameObject.Find("BestCountOne").GetComponent<PackedSprite>();
		m_BestCountTenSprite = GameObject.Find("BestCountTen").GetComponent<PackedSprite>();
		m_BestCountHundredSprite = GameObject.Find("BestCountHundred").GetComponent<PackedSprite>();
		m_FinalScoreOneSprite = GameObject.Find("FinalScoreOne").GetComponent<PackedSprite>();
		m_FinalScoreTenSprite = GameObject.Find("FinalScoreTen").GetComponent<PackedSprite>();
		m_FinalScoreHundredSprite = GameObject.Find("FinalScoreHundred").GetComponent<PackedSprite>();
		
		m_GameOverSprite = GameObject.Find("GameOverScreen").GetComponent<PackedSprite>();
		m_GameOverTitleSprite = GameObject.Find("GameOverTitle").GetComponent<PackedSprite>();
		m_FinalScoreSprite = GameObject.Find("FinalScore").GetComponent<PackedSprite>();
		m_GameOverMM_Button = GameObject.Find("MM_Button").GetComponent<PackedSprite>();
		m_GameOverRetry_Button = GameObject.Find("Retry_Button").GetComponent<PackedSprite>();

		m_ColorTextSprite = GameObject.Find("ColorText").GetComponent<PackedSprite>();
		
		
		// Style 0 sets the four square buttons to 304 and shrinks the purple sprite and its sphere
		// collider; other styles only enlarge purple.
		if( PlayerPrefs.GetInt("ButtonStyle") == 0 )
		{
			for( int i = 0; i < 4; i++ )
			{
				ButtonSprites[i].width = 304;
				ButtonSprites[i].height = 304;
			}
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().width = 240;
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().height = 240;
			GameObject.Find("Button_Purple").GetComponent<SphereCollider>().radius = 115;
		}
		else 
		{
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().width = 270;
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().height = 270;
			GameObject.Find("Button_Purple").GetComponent<SphereCollider>().radius = 130;
		}
		
		foreach( PackedSprite s in ButtonSprites )
		{
			s.PlayAnim("AnimOne",frame0);
			s.PauseAnim();
		}
		
		// Box colliders are sized after the resizing above, so hit areas match the drawn sprites.
		for( int i = 0; i < 4; i++)
		{
			float width = ButtonSprites[i].width;
			float height = ButtonSprites[i].height;
			ButtonSprites[i].gameObject.GetComponent<BoxCollider>().size = new Vector3(width, height, 0);
		}
		
		if( m_nButtonCount == 4 )
		{
			// With four buttons AddCPUChoice draws only from 0 to 3, so the hidden purple button
			// is never asked for.
			ButtonSprites[4].Hide(true);
		}
		
		ResetGame();
	}
	
	public void ResetGame()
	{
		// CPU state with input off keeps both the timer and presses idle until StartCPUSequence
		// hands over.
		m_eCurrentState = State.CPU;
		m_Buttons.m_bAllowInput = false;
		
		m_nRoundCount = 0;
		m_nLevel = 0;
		
		m_fTapTimer = 1.66f;
		m_bCorrect = false;
		
		audio.clip = m_BeatLevel0;
		audio.Play();
		
		m_GameOverMM_Button.Hide(true);
		m_GameOverRetry_Button.Hide(true);

		// Zero-size colliders stop the hidden game-over buttons from being hit; FlashButton
		// restores 450x100 and 300x100.
		GameObject.Find("MM_Button").GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
		GameObject.Find("Retry_Button").GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);

		m_FinalScoreSprite.Hide(true);
		m_GameOverSprite.Hide(true);
		m_GameOverTitleSprite.Hide(true);
		m_FinalScoreSprite.Hide(true);
		
		// Set the 0 one
		UpdateNumber(222, m_finalScoreCenter, m_FinalScoreOneSprite, m_FinalScoreTenSprite, m_FinalScoreHundredSprite);
		// The 222 call shows all three digit sprites; this 0 call then hides the tens and hundreds
		// and centres a 0 in the ones sprite.
		UpdateNumber(0, m_finalScoreCenter, m_FinalScoreOneSprite, m_FinalScoreTenSprite, m_FinalScoreHundredSprite);
		m_FinalScoreOneSprite.Hide(true);
		m_FinalScoreTenSprite.Hide(true);
		m_FinalScoreHundredSprite.Hide(true);
		
		m_BestCountOneSprite.Hide(true);
		m_BestCountTenSprite.Hide(true);
		m_BestCountHundredSprite.Hide(true);
		
		m_RoundCountOneSprite.Hide(true);
		m_RoundCountTenSprite.Hide(true);
		m_RoundCountHundredSprite.Hide(true);
		
		// Set the 0 one
		UpdateNumber(222, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
		UpdateNumber(0, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
		
		
		// Always draw best
		UpdateNumber(222, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		UpdateNumber(0, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		// After the same 222 then 0 reset, the stored best is drawn over it.
		UpdateNumber(m_nBestRoundTotal, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		
		// Round count is 0 here, so StartCPUSequence waits 3 seconds before the first colour.
		AddCPUChoice();
		StartCoroutine(StartCPUSequence());
		
		m_ColorTextSprite.PlayAnim(0, 0);
		m_ColorTextSprite.PauseAnim();
		m_ColorTextSprite.Hide(true);
	}
	
	/// <summary>
	/// State goes to CPU rather than GAME_OVER, so neither the timer nor presses act during the
	/// flash; FlashButton switches to GAME_OVER about 1.6 seconds later.
	/// </summary>
	private void GameOver()
	{	
		audio.Stop();
		
		m_bCorrect = false;
		
		m_Buttons.m_bAllowInput = false;
		m_eCurrentState = State.CPU;
		
		audio.PlayOneShot(m_BuzzerAudioClip);
		StartCoroutine(FlashButton(m_CurrentColor));
		
		print ("==================");
		print ("Game over!");
		print ("Round: " + m_nRoundCount);
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
				// Clears the shared button texture and deactivates the buttons before loading the
				// main menu; the return skips the rest of this frame.
				GameObject.Find("Button_Blue").renderer.sharedMaterial.mainTexture = null;
				GameObject.Find("Buttons").SetActiveRecursively(false);
				Application.LoadLevel("MainMenu");
				return;
		}

		switch( m_eCurrentState )
		{
		case State.CPU:
		{
			
		}break;
		case State.PLAYER:
		{
			// The timer keeps running after a press. At level 0, a correct press at 0.5 seconds
			// still waits about 1.16 more seconds before the next colour. If the timer ends with
			// no correct press, the game is over.
			m_fTapTimer -= Time.deltaTime;
			
			if(m_fTapTimer <= 0.0f)
			{
				if( m_bCorrect )
				{
					AddCPUChoice();
					StartCoroutine(StartCPUSequence());
				}
				else
				{
					GameOver();
				}
			}
		}break;
		case State.GAME_OVER:
		{
			if( Input.GetMouseButtonDown(0) )
			{

			}
		}break;
		}
	}
	
	private void AddCPUChoice()
	{
		// The integer Range excludes its upper bound, giving 0 to 3 with four buttons and 0 to 4
		// with five.
		m_CurrentColor= (Button)Random.Range(0, m_nButtonCount);
	}
	
	public void ButtonPressed(Button pressed)
	{
		// check to see if this callback is valid
		if( m_eCurrentState != State.PLAYER)
		{
			return;
		}
		
		// Input stays off for the rest of the turn, so only one press counts each turn.
		m_Buttons.m_bAllowInput = false;
		m_ColorTextSprite.Hide(true);
		
		print ("ButtonPressed: " + pressed);
		if( CheckTurn(pressed) )
		{
			print ("Correct!");
			m_bCorrect = true;
			m_Buttons.m_bAllowInput = false;
			
			if( m_nRoundCount > 999 ) m_nRoundCount = 999;
			// The count is incremented before display; UpdateNumber shows at most 999.
			UpdateNumber(++m_nRoundCount, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
			
			// A new best is stored at once under the key for this button count, so it survives
			// leaving mid-game.
			if( m_nRoundCount > m_nBestRoundTotal )
			{
				m_nBestRoundTotal = m_nRoundCount;
				UpdateNumber(m_nBestRoundTotal, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
				
				if( m_nButtonCount == 4 )
				{
					PlayerPrefs.SetInt("BestSpeedTotalFour", m_nBestRoundTotal);
				}
				else
				{
					PlayerPrefs.SetInt("BestSpeedTotalFive", m_nBestRoundTotal);
				}
			}
			
			// Rounds 10, 20, 30 and so on trigger a level change.
			if( m_nRoundCount % 10 == 0)
			{
				StartCoroutine(LevelComplete());
			}
		}
		else
		{
			GameOver();
		}
	}
	
	/// <summary>
	/// CPU state stops the timer for the 3-second pause. Then level 0 moves to a 1.25-second timer
	/// and beat 1, and any later level to 1.0 second and beat 2. The level is raised and play
	/// resumes in the PLAYER state. Because m_bCorrect is still true from the press, the expiring
	/// timer then starts the next turn.
	/// </summary>
	private IEnumerator LevelComplete()
	{
		m_eCurrentState = State.CPU;
		
		audio.Stop();
		StartCoroutine(WhiteFlashCorrect());
		audio.PlayOneShot(m_RoundCompleteAudioClip);
		yield return new WaitForSeconds(3.0f);
		
		switch(m_nLevel)
		{
		case 0:
		{
			m_fTapTimer = 1.25f;
			audio.clip = m_BeatLevel1;
		}break;
		default:
		{
			audio.clip = m_BeatLevel2;
			m_fTapTimer = 1.0f;
		}break;
		}
		
		++m_nLevel;
		m_eCurrentState = State.PLAYER;
		audio.Play();
	}
	
	private void ResetTapTimer()
	{
		// Gives the same values LevelComplete sets, so normal turns keep the current level's pace.
		switch(m_nLevel)
		{
		case 0:
		{
			m_fTapTimer = 1.66f;
		}break;
		case 1:
		{
			m_fTapTimer = 1.25f;
		}break;
		default:
		{
			m_fTapTimer = 1.00f;
		}break;
		}
	}
	
	private IEnumerator StartCPUSequence()
	{
		print ("Begin!");
		
		// Only the first turn waits. Later calls reach no yield, so StartCoroutine runs the whole
		// body and the state is PLAYER before it returns.
		if( m_nRoundCount == 0 )
			yield return new WaitForSeconds(3.0f);
		
		PlayColorAudio(m_CurrentColor);
		RenderColorText(m_CurrentColor);
		
		m_Buttons.m_bAllowInput = true;
		// Cleared so that a turn with no press ends the game when its timer expires.
		m_bCorrect = false;
		
		ResetTapTimer();
		
		m_eCurrentState = State.PLAYER;
	}
	
	private void PlayColorAudio(Button color)
	{
		switch(color)
		{
		case Button.BLUE:
			audio.PlayOneShot(m_ColorVoiceBlue);
			break;
		case Button.GREEN:
			audio.PlayOneShot(m_ColorVoiceGreen);
			break;
		case Button.YELLOW:
			audio.PlayOneShot(m_ColorVoiceYellow);
			break;
		case Button.RED:
			audio.PlayOneShot(m_ColorVoiceRed);
			break;
		case Button.PURPLE:
			audio.PlayOneShot(m_ColorVoicePurple);
			break;
		}
	}
	
	private void RenderColorText( Button text)
	{
		// The animation index picks the word's look and the frame picks the colour named.
		int nFontIndex = (int)text;
		
		// Level 3 is reached after round 30; from then on the look is random among the active
		// buttons, while the frame still names the real colour.
		if( m_nLevel >= 3 )
		{
			nFontIndex = Random.Range(0, this.ButtonCount);
		}
		
		m_ColorTextSprite.PlayAnim(nFontIndex, (int)text);
		m_ColorTextSprite.PauseAnim();
		m_ColorTextSprite.Hide(false);
	}
	
	private bool CheckTurn(Button pressed)
	{
		return pressed == m_CurrentColor;
	}
	
	private void PlayButton(Button colorToPlay)
	{
		// The sound clip comes from the button's own ButtonSounds and plays on its own audio
		// source, chosen by the saved sound style; SILENT only changes the frame.
		GameObject button =  ButtonSprites[(int)colorToPlay].gameObject;
		
		switch(m_eSoundStyle)
		{
		case SoundStyle.ORIGINAL:
			button.audio.PlayOneShot(button.GetComponent<ButtonSounds>().clipOriginal);
			break;
		case SoundStyle.DIGITAL:
			button.audio.PlayOneShot(button.GetComponent<ButtonSounds>().clipDigital);
			break;
		case SoundStyle.PIANO:
			button.audio.PlayOneShot(button.GetComponent<ButtonSounds>().clipPiano);
			break;
		case SoundStyle.SILENT:
			break;
		}
		
		ButtonSprites[(int)colorToPlay].PlayAnim("AnimOne",frame1);
		ButtonSprites[(int)colorToPlay].PauseAnim();
	}
	
	private void StopButton(Button colorToStop)
	{
		ButtonSprites[(int)colorToStop].PlayAnim("AnimOne",frame0);
		ButtonSprites[(int)colorToStop].PauseAnim();
	}
	
	/// <summary>
	/// Sets each digit sprite's frame to that digit and centres the group on centerPos, capping at
	/// 999. For 347 the hundreds sprite shows 3, sitting left of centre by half its width plus half
	/// the tens width; the tens sprite shows 4 at centre; the ones sprite shows 7, mirrored on the
	/// right. For 58 the tens and ones sprites straddle the centre. A single digit is centred
	/// alone.
	/// </summary>
	public void UpdateNumber(int nNumber, Vector3 centerPos, PackedSprite OneSprite, PackedSprite TenSprite, PackedSprite HundredSprite)
	{
		if( nNumber > 999 ) nNumber = 999;
		
		if( nNumber > 99 )
		{
			TenSprite.Hide(false);
			HundredSprite.Hide(false);
			OneSprite.Hide(false);
			
			HundredSprite.PlayAnim(0,  nNumber/100);
			HundredSprite.PauseAnim();
			
			nNumber %= 100;
			TenSprite.PlayAnim(0, nNumber/10);
			TenSprite.PauseAnim();
			
			OneSprite.PlayAnim(0, nNumber % 10);
			OneSprite.PauseAnim();
			
			HundredSprite.gameObject.transform.position = new Vector3(centerPos.x - HundredSprite.width*0.5f - (TenSprite.width*0.5f), centerPos.y, centerPos.z);
			TenSprite.gameObject.transform.position 	= new Vector3(centerPos.x, centerPos.y, centerPos.z);
			OneSprite.gameObject.transform.position 	= new Vector3(centerPos.x + OneSprite.width*0.5f + (TenSprite.width*0.5f), centerPos.y, centerPos.z);
		}
		else if( nNumber > 9)
		{
			HundredSprite.Hide(true);
			TenSprite.Hide(false);
			OneSprite.Hide(false);
			
			TenSprite.PlayAnim(0, nNumber/10);
			TenSprite.PauseAnim();
			
			OneSprite.PlayAnim(0, nNumber % 10);
			OneSprite.PauseAnim();
			
			TenSprite.gameObject.transform.position 	= new Vector3(centerPos.x - OneSprite.width*0.5f, centerPos.y, centerPos.z);
			OneSprite.gameObject.transform.position 	= new Vector3(centerPos.x + TenSprite.width*0.5f, centerPos.y, centerPos.z);
		}
		else
		{
			HundredSprite.Hide(true);
			TenSprite.Hide(true);
			OneSprite.Hide(false);
			
			OneSprite.gameObject.transform.position 	= new Vector3(centerPos.x, centerPos.y, centerPos.z);
			OneSprite.PlayAnim(0, nNumber);
			OneSprite.PauseAnim();
		}
	}
	
	/// <summary>
	/// Four on/off cycles of 0.2 seconds each last 1.6 seconds before the game-over screen appears.
	/// </summary>
	private IEnumerator FlashButton(Button colorToFlash)
	{
		int i = 0;
		while(i < 4)
		{
			ButtonSprites[(int)colorToFlash].PlayAnim("AnimOne",frame1);
			ButtonSprites[(int)colorToFlash].PauseAnim();
			
			yield return new WaitForSeconds(0.2f);
			
			ButtonSprites[(int)colorToFlash].PlayAnim("AnimOne",frame0);
			ButtonSprites[(int)colorToFlash].PauseAnim();
			
			yield return new WaitForSeconds(0.2f);
			++i;
		}
		
		// After all is said and done, post out the old scoreboard
		m_eCurrentState = State.GAME_OVER;
		
		
		// The final score is this game's round count; the best total is what gets reported below.
		UpdateNumber(m_nRoundCount, m_finalScoreCenter, m_FinalScoreOneSprite, m_FinalScoreTenSprite, m_FinalScoreHundredSprite);
		
		m_FinalScoreSprite.Hide(false);
		m_GameOverSprite.Hide(false);
		m_GameOverTitleSprite.Hide(false);
		m_FinalScoreSprite.Hide(false);
		m_GameOverMM_Button.Hide(false);
		m_GameOverRetry_Button.Hide(false);

		GameObject.Find("MM_Button").GetComponent<BoxCollider>().size = new Vector3(450, 100, 0);
		GameObject.Find("Retry_Button").GetComponent<BoxCollider>().size = new Vector3(300, 100, 0);
		
			// A saved counter shows an interstitial on every seventh game over, then resets to 0.
			PlayerPrefs.SetInt("adcount", PlayerPrefs.GetInt("adcount",0)+1);
			if(PlayerPrefs.GetInt("adcount",0)== 7){
				PlayerPrefs.SetInt("adcount", 0);
				ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.GameOver);
			}
		
		SaveFile.AchievementSpeed(m_nBestRoundTotal);
		GameCenterBinding.reportScore(m_nBestRoundTotal, "SPEED_MODE_LEADERBOARD");
	}
	
	private IEnumerator WhiteFlashCorrect()
	{
		audio.PlayOneShot(m_FlashAudioClip, 0.6f);
		// Punches the round digits and the Score object to 1.1 scale over 0.7 seconds, alongside
		// the flash sound.
		iTween.PunchScale(GameObject.Find("RoundCountOne"), new Vector3(1.1f, 1.1f, 1), 0.7f);
		iTween.PunchScale(GameObject.Find("RoundCountTen"), new Vector3(1.1f, 1.1f, 1), 0.7f);
		iTween.PunchScale(GameObject.Find("RoundCountHundred"), new Vector3(1.1f, 1.1f, 1), 0.7f);
		iTween.PunchScale(GameObject.Find("Score"), new Vector3(1.1f, 1.1f, 1), 0.7f);
		yield return new WaitForSeconds(0);
	}
	
	private IEnumerator WaitAndPrint (float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
	}
	
	/// <summary>
	/// Returns the cached manager, else finds one in the scene, else creates a GameObject with a
	/// new SpeedManager and logs it.
	/// </summary>
	public static SpeedManager instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = (SpeedManager)FindObjectOfType(typeof(SpeedManager));
			}
			
			if(s_Instance == null)
			{
				GameObject go = new GameObject("SpeedManager");
				s_Instance = (SpeedManager)go.AddComponent(typeof(SpeedManager));
				Debug.Log ("Could not locate an SpeedManager object. \n SpeedManager was Generated Automaticly.");
			}
			
			return s_Instance;
		}
	}
	
	void OnApplicationQuit()
	{
		// Dropping the cache on quit keeps the property from returning a destroyed object.
		s_Instance = null;
	}
}
