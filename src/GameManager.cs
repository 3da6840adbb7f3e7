/*
 * Runs the memory game. Start reads saved options and the best score and finds the button and
 * digit sprites; then ResetGame clears the board, adds one random choice and starts
 * StartCPUSequence. That coroutine replays m_CPUTurns, then hands input to ButtonPress through
 * m_bAllowInput and the PLAYER state, and ButtonPress calls ButtonPressed, which checks each press
 * against the stored step. A completed sequence adds one more choice and replays it; a wrong press
 * flashes the expected button, switches to GAME_OVER and reports the best score. The instance
 * property gives other scripts the scene's manager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
	public enum State				//What state is the game in?
	{		
		PLAYER,
		CPU,
		GAME_OVER,
	}
	
	//Static instance of GameManager which allows it to be accessed by any other script.
	private static GameManager s_Instance = null;
	
	public AudioClip m_BuzzerAudioClip;
	public AudioClip m_RoundCompleteAudioClip;
	
	private int frame0 = 0;
	private ButtonPress m_Buttons;
	
	/// <summary>
	/// Stored sequence. It grows by one random choice at reset and after each completed round, and
	/// it is replayed from the start every time.
	/// </summary>
	private List<Button> m_CPUTurns = new List<Button>();
	
	private State m_eCurrentState;
	
	/// <summary>
	/// Indexed by the integer value of a Button; Start fills the slots in the order Blue, Green,
	/// Yellow, Red, Purple.
	/// </summary>
	private PackedSprite[] ButtonSprites = new PackedSprite[5];
	private PackedSprite m_RoundCountOneSprite,m_RoundCountTenSprite, m_RoundCountHundredSprite;
	private PackedSprite m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite;
	private PackedSprite m_FinalScoreOneSprite,m_FinalScoreTenSprite, m_FinalScoreHundredSprite;
	private PackedSprite m_GameOverTitleSprite,m_FinalScoreSprite;
	private PackedSprite m_GameOverMM_Button, m_GameOverRetry_Button;
	private SoundStyle m_eSoundStyle;
	private int m_nButtonCount;
	
	private float m_fSpeed;
	
	private PackedSprite m_GameOverSprite;
	
	public Vector3 m_roundCenter = new Vector3();
	public Vector3 m_bestCenter = new Vector3();
	public Vector3 m_finalScoreCenter = new Vector3();
	
	/// <summary>
	/// m_nTurnNumber is the index in m_CPUTurns of the next press the player must match;
	/// m_nTotalTurns is the round count shown on screen and used as the final score.
	/// </summary>
	private int m_nTurnNumber = 0;
	private int m_nTotalTurns = 0;
	private int m_nBestSequence = 0;
	private int frame1 = 1;
	
	public int ButtonCount
	{
		get { return m_nButtonCount; }
	}
	
	public void Awake()
	{
		ButtonSprites[0] = GameObject.Find("Button_Blue").GetComponent<PackedSprite>();
		// Writes to the shared material, so every renderer using it gets the chosen style's
		// texture; the Escape handler clears it again.
		ButtonSprites[0].renderer.sharedMaterial.mainTexture = MEL.GetButtonTexture((ButtonStyle)PlayerPrefs.GetInt("ButtonStyle"));
	}
	
	// Use this for initialization
	public void Start () 
	{
		m_Buttons = GetComponent<ButtonPress>();
		m_nButtonCount = PlayerPrefs.GetInt("ButtonCount", 4);
		m_fSpeed = PlayerPrefs.GetFloat("Speed", .3f);
		m_eSoundStyle = (SoundStyle)PlayerPrefs.GetInt("SoundStyle", ((int)SoundStyle.ORIGINAL));
		
		// Best scores are kept under separate keys for four-button and five-button play.
		if(m_nButtonCount == 4)
		{
			m_nBestSequence = PlayerPrefs.GetInt("BestMemorySequenceFour");
		}
		else
		{
			m_nBestSequence = PlayerPrefs.GetInt("BestMemorySequenceFive");
		}
		
		ButtonSprites[0] = GameObject.Find("Button_Blue").GetComponent<PackedSprite>();
		ButtonSprites[1] = GameObject.Find("Button_Green").GetComponent<PackedSprite>();
		ButtonSprites[2] = GameObject.Find("Button_Yellow").GetComponent<PackedSprite>();
		ButtonSprites[3] = GameObject.Find("Button_Red").GetComponent<PackedSprite>();
		ButtonSprites[4] = GameObject.Find("Button_Purple").GetComponent<PackedSprite>();
		
		// Style 0 gives the four main buttons 304-unit sprites; the purple button's sprite size
		// and sphere collider radius are set per style.
		if(PlayerPrefs.GetInt("ButtonStyle") == 0)
		{
			for(var i = 0; i < 4; i++)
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
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().width = 264;
			GameObject.Find("Button_Purple").GetComponent<PackedSprite>().height = 264;
			GameObject.Find("Button_Purple").GetComponent<SphereCollider>().radius = 126;
		}
		
		
		foreach(PackedSprite Button in ButtonSprites)
		{
			Button.PlayAnim("AnimOne",frame0);
			Button.PauseAnim();
		}
		//BoxCollider Sizes
		float width, height;
		// Only the four main buttons get box colliders sized to their sprites; the purple one
		// keeps its sphere collider.
		for(int i = 0; i < 4; i++)		//Update the size of the boxColliders to the sprite widths/heights
		{
			width = ButtonSprites[i].width;
			height = ButtonSprites[i].height;
			
			ButtonSprites[i].gameObject.GetComponent<BoxCollider>().size = new Vector3(width, height, 0);
		}
		
		m_GameOverSprite = GameObject.Find("GameOverScreen").GetComponent<PackedSprite>();
		
		
		
		


		m_GameOverTitleSprite = GameObject.Find("GameOverTitle").GetComponent<PackedSprite>();
		m_RoundCountOneSprite = GameObject.Find("RoundCountOne").GetComponent<PackedSprite>();
		m_RoundCountTenSprite =GameObject.Find("RoundCountTen").GetComponent<PackedSprite>();
		m_RoundCountHundredSprite = GameObject.Find("RoundCountHundred").GetComponent<PackedSprite>();
		m_BestCountOneSprite =GameObject.Find("BestCountOne").GetComponent<PackedSprite>();
		m_BestCountTenSprite = GameObject.Find("BestCountTen").GetComponent<PackedSprite>();
		m_BestCountHundredSprite = GameObject.Find("BestCountHundred").GetComponent<PackedSprite>();
		m_FinalScoreOneSprite = GameObject.Find("FinalScoreOne").GetComponent<PackedSprite>();
		m_FinalScoreTenSprite = GameObject.Find("FinalScoreTen").GetComponent<PackedSprite>();
		m_FinalScoreHundredSprite = GameObject.Find("FinalScoreHundred").GetComponent<PackedSprite>();
		
		m_GameOverSprite = GameObject.Find("GameOverScreen").GetComponent<PackedSprite>();

		m_FinalScoreSprite = GameObject.Find("FinalScore").GetComponent<PackedSprite>();
		
		m_GameOverMM_Button = GameObject.Find("MM_Button").GetComponent<PackedSprite>();
		m_GameOverRetry_Button = GameObject.Find("Retry_Button").GetComponent<PackedSprite>();
		// In four-button mode purple stays hidden, and AddCPUChoice never picks index 4 because
		// its range then stops at 3.
		if(m_nButtonCount == 4)
		{
			ButtonSprites[4].Hide(true);
		}
        ResetGame();//this resets everything
	}
	
	public void ResetGame()
	{
		m_GameOverMM_Button.Hide(true);
		m_GameOverRetry_Button.Hide(true);
		// The game-over buttons are hidden and their boxes shrunk to zero size; FlashButton
		// restores them to 450x100 and 300x100.
		GameObject.Find("MM_Button").GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
		GameObject.Find("Retry_Button").GetComponent<BoxCollider>().size = new Vector3(0, 0, 0);
		m_FinalScoreSprite.Hide(true);
		m_GameOverSprite.Hide(true);
		m_GameOverTitleSprite.Hide(true);
		m_FinalScoreSprite.Hide(true);
		
		// Passing 222 takes the three-digit branch, which shows all three sprites and places them.
		// The following 0 then hides the tens and hundreds and centres the ones sprite at frame 0.
		UpdateNumber(222, m_finalScoreCenter, m_FinalScoreOneSprite, m_FinalScoreTenSprite, m_FinalScoreHundredSprite);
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
		
		m_CPUTurns.Clear();
		
		
		UpdateNumber(222, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
		UpdateNumber(0, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
		
		UpdateNumber(222, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		UpdateNumber(0, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		// After the same reset, the saved best is drawn; for example, 15 shows only the tens and
		// ones sprites.
		UpdateNumber(m_nBestSequence, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
		
		m_nTurnNumber = 0;
		m_eCurrentState = State.CPU;
		// Input stays off until StartCPUSequence finishes replaying.
		m_Buttons.m_bAllowInput = false;
		
		m_nTotalTurns = 0;
		m_eCurrentState = State.CPU;
		AddCPUChoice();
		StartCoroutine(StartCPUSequence(1));
		
	}
	
	void GameOver()
	{			
		// Reports the best sequence, not this game's m_nTotalTurns, to the achievement and
		// leaderboard calls.
		ChartboostSDK.CBExternal.showInterstitial( ChartboostSDK.CBLocation.GameOver );	
		SaveFile.AchievementMemory(m_nBestSequence);				
		GameCenterBinding.reportScore(m_nBestSequence, "MEMORY_MODE_LEADERBOARD");
	}
	
	// Update is called once per frame
	void Update () 
	{		
		// Escape leaves for MainMenu at once, and the return skips the state switch for this
		// frame.
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			// Remove material texture to avoid leakage
            GameObject.Find("Button_Blue").renderer.sharedMaterial.mainTexture = null;
        	GameObject.Find("Buttons").SetActiveRecursively(false);
       	 	Application.LoadLevel( "MainMenu" ); 
			return;
		}		
			
		switch (m_eCurrentState)
		{
		case State.CPU:
			
			break;
		case State.PLAYER:
			
			break;
		case State.GAME_OVER:
			
			// Shows the game-over screen every frame while in this state; FlashButton has already
			// unhidden it.
			m_GameOverSprite.Hide(false);
			
			if (Input.GetMouseButtonDown(0))
			{
			}
			
			break;
			
		}
	
	}
	
	void AddCPUChoice()
	{
		// Random.Range with int arguments excludes the maximum, so with four buttons the choice is
		// 0 to 3 and with five it is 0 to 4.
		m_CPUTurns.Add((Button)UnityEngine.Random.Range(0, m_nButtonCount));
	}
	
	public void ButtonPressed(Button pressed)
	{
		//Early out if Game should be over
		if(m_eCurrentState != State.PLAYER)
			return;
		//Check if we pressed the right button
		if(CheckTurn(pressed))
		{
			// For example, with three stored choices and m_nTotalTurns at 2, matching steps 0 and
			// 1 leaves the total unchanged (2 < 1 and 2 < 2 fail), while matching step 2 raises it
			// to 3. So the count rises once per round, when the player reaches the new step.
			if(m_nTotalTurns < m_nTurnNumber + 1)		//this check is discouraged but we want to use the + 1 version because it is off by one with the CPU
			{
				UpdateNumber(++m_nTotalTurns, m_roundCenter, m_RoundCountOneSprite, m_RoundCountTenSprite, m_RoundCountHundredSprite);
			}
			// The clamp follows the increment, so the stored total stays within the three digits
			// the display can show.
			if(m_nTotalTurns > 999)
			{
				m_nTotalTurns = 999;
			}
			
			// A new best is drawn and saved at once, not only at game over.
			if(m_nTotalTurns > m_nBestSequence)
			{
				m_nBestSequence = m_nTotalTurns;
				UpdateNumber(m_nBestSequence, m_bestCenter, m_BestCountOneSprite, m_BestCountTenSprite, m_BestCountHundredSprite);
				if(m_nButtonCount == 4)
				{
					PlayerPrefs.SetInt("BestMemorySequenceFour", m_nBestSequence);
				}
				else
				{
					PlayerPrefs.SetInt("BestMemorySequenceFive", m_nBestSequence);
				}
			}
			
			//Did we make it to the end ?
			if(m_nTurnNumber == (m_CPUTurns.Count - 1))
			{
				//Stop allowing input and then start the cpu sequence
				m_Buttons.m_bAllowInput = false;
				m_eCurrentState = State.CPU;
				m_nTurnNumber = 0;


				// WhiteFlashCorrect runs alongside the replay. AddCPUChoice runs before the 1.5 s
				// wait ends, so the replay includes the new choice.
				StartCoroutine (WhiteFlashCorrect());				
				AddCPUChoice();
				StartCoroutine(StartCPUSequence(1.5f));
			}
			else
			{
				// More steps remain, so the next press is checked against the following stored
				// choice.
				m_nTurnNumber += 1;
			}
		}
		else
		{
			//Tell ourselves we can't press any buttons while the fail sequence happens
			m_Buttons.m_bAllowInput = false;
			
			if ( m_eSoundStyle != SoundStyle.SILENT)
				audio.PlayOneShot( m_BuzzerAudioClip);
			// Flashes the button that should have been pressed; FlashButton then ends the game.
			StartCoroutine(FlashButton(m_CPUTurns[m_nTurnNumber]));
		}
	}
	
	/// <summary>
	/// Draws 0 to 999 with up to three digit sprites whose frame index is the digit, centring the
	/// visible digits on centerPos. Values above 999 are clamped, and anything below 10 takes the
	/// one-digit branch.
	/// </summary>
	public void UpdateNumber (int nNumber, Vector3 centerPos, PackedSprite OneSprite, PackedSprite TenSprite, PackedSprite HundredSprite)
	{
		if(nNumber > 999)
			nNumber = 999;
		if(nNumber > 99)
		{
			OneSprite.Hide(false);
			TenSprite.Hide(false);
			HundredSprite.Hide(false);
			
			
			// For example, 357 gives hundreds frame 3 and leaves a remainder of 57, which gives
			// tens frame 5 and ones frame 7.
			HundredSprite.PlayAnim(0,(nNumber / 100));
			HundredSprite.PauseAnim();
			nNumber = nNumber % 100;
			TenSprite.PlayAnim(0, nNumber / 10);
			TenSprite.PauseAnim();
			
			OneSprite.PlayAnim(0,(nNumber % 10));
			OneSprite.PauseAnim();
			
			// With all widths at 40, the hundreds digit sits at x-40, the tens at x and the ones
			// at x+40.
			HundredSprite.gameObject.transform.position = new Vector3(centerPos.x - (HundredSprite.width*.5f) - (TenSprite.width*.5f),centerPos.y,centerPos.z);
			TenSprite.gameObject.transform.position = new Vector3(centerPos.x,centerPos.y,centerPos.z);
			OneSprite.gameObject.transform.position = new Vector3(centerPos.x + (OneSprite.width*.5f) + (TenSprite.width*.5f),centerPos.y,centerPos.z);
			
		}
		else if(nNumber > 9)
		{
			HundredSprite.Hide(true);
			
			OneSprite.Hide(false);
			TenSprite.Hide(false);
			
			
			TenSprite.PlayAnim(0, nNumber/10);
			TenSprite.PauseAnim();
			
			OneSprite.PlayAnim(0, nNumber % 10);
			OneSprite.PauseAnim();
			
			// Two digits are split around the centre; with widths of 40, the tens sits at x-20 and
			// the ones at x+20.
			TenSprite.gameObject.transform.position = new Vector3(centerPos.x - (OneSprite.width*.5f),centerPos.y,centerPos.z);
			OneSprite.gameObject.transform.position = new Vector3(centerPos.x + (TenSprite.width *.5f),centerPos.y,centerPos.z);
		}
		else
		{
			HundredSprite.Hide(true);
			TenSprite.Hide(true);
			OneSprite.Hide(false);
			
			OneSprite.gameObject.transform.position = new Vector3(centerPos.x, centerPos.y, centerPos.z);
			OneSprite.PlayAnim(0,nNumber);
			OneSprite.PauseAnim();
		}
	}
	
	/// <summary>
	/// Lights each stored choice for m_fSpeed seconds with a 0.1 s gap, then gives input to the
	/// player. For example, a delay of 1.5, speed 0.3 and three choices give 2.7 s before input
	/// returns.
	/// </summary>
	IEnumerator StartCPUSequence(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		foreach (Button ColorToPlay in m_CPUTurns)
		{
			PlayButton(ColorToPlay);
			
			yield return new WaitForSeconds(m_fSpeed);
			
			StopButton(ColorToPlay);
			
			yield return new WaitForSeconds(.1f);
		}
		m_Buttons.m_bAllowInput = true;
		m_eCurrentState = State.PLAYER;
		m_nTurnNumber = 0;
	}
	
	/// <summary>
	/// Valid only while m_nTurnNumber is inside m_CPUTurns; ButtonPressed resets it to 0 after the
	/// last step, which keeps it in range.
	/// </summary>
	bool CheckTurn(Button pressed)
	{
		return m_CPUTurns[m_nTurnNumber] == pressed;
	}
																//Handles visual and sound
	void PlayButton(Button colorToPlay)
	{
		
		
		// The Button value is used directly as the ButtonSprites index.
		GameObject gameObjectPlayed = ButtonSprites[(int)colorToPlay].gameObject;
		
		// The silent style falls to the default case, so only the sprite changes.
		switch ( m_eSoundStyle )
		{
		case SoundStyle.ORIGINAL: gameObjectPlayed.audio.PlayOneShot(gameObjectPlayed.GetComponent<ButtonSounds>().clipOriginal); break;
		case SoundStyle.DIGITAL: gameObjectPlayed.audio.PlayOneShot(gameObjectPlayed.GetComponent<ButtonSounds>().clipDigital); break;
		case SoundStyle.PIANO: gameObjectPlayed.audio.PlayOneShot(gameObjectPlayed.GetComponent<ButtonSounds>().clipPiano); break;
		default:break;
		}
		
		ButtonSprites[((int)colorToPlay)].PlayAnim("AnimOne",frame1);
		ButtonSprites[(int)colorToPlay].PauseAnim();
	}
	
	void StopButton(Button colorToStop)
	{
		ButtonSprites[(int)colorToStop].PlayAnim("AnimOne",frame0);
		ButtonSprites[(int)colorToStop].PauseAnim();
	}
	
	/// <summary>
	/// Blinks the button four times over 1.6 s, then ends the game and reveals the final score and
	/// the game-over buttons.
	/// </summary>
	IEnumerator FlashButton(Button colorToFlash)
	{
		for(int i = 0 ; i < 4; i++)
		{
			ButtonSprites[(int)colorToFlash].PlayAnim("AnimOne",frame1);
			ButtonSprites[(int)colorToFlash].PauseAnim();
			
			yield return new WaitForSeconds(.2f);
			
			ButtonSprites[(int)colorToFlash].PlayAnim("AnimOne",frame0);
			ButtonSprites[(int)colorToFlash].PauseAnim();
			
			yield return new WaitForSeconds(.2f);
		}
		m_eCurrentState = State.GAME_OVER;
		GameOver();
			
		// The final score is the round count, which may be below the best sequence.
		UpdateNumber(m_nTotalTurns, m_finalScoreCenter, m_FinalScoreOneSprite, m_FinalScoreTenSprite, m_FinalScoreHundredSprite);
		
		m_GameOverMM_Button.Hide(false);
		m_GameOverRetry_Button.Hide(false);
		GameObject.Find("MM_Button").GetComponent<BoxCollider>().size = new Vector3(450, 100, 0);
		GameObject.Find("Retry_Button").GetComponent<BoxCollider>().size = new Vector3(300, 100, 0);
		
		m_FinalScoreSprite.Hide(false);
		m_GameOverSprite.Hide(false);
		
		m_GameOverTitleSprite.Hide(false);
		m_FinalScoreSprite.Hide(false);
	}
	
	IEnumerator WhiteFlashCorrect()
	{
		if ( m_eSoundStyle != SoundStyle.SILENT)
			audio.PlayOneShot(m_RoundCompleteAudioClip);
		
		iTween.PunchScale(GameObject.Find("RoundCountOne"), new Vector3(1.1f, 1.1f, 1), .7f);
		iTween.PunchScale(GameObject.Find("RoundCountTen"), new Vector3(1.1f, 1.1f, 1), .7f);
		iTween.PunchScale(GameObject.Find("RoundCountHundred"), new Vector3(1.1f, 1.1f, 1), .7f);
		// Equality means this run holds the best, since ButtonPressed has already raised
		// m_nBestSequence to match the total.
		if(m_nTotalTurns == m_nBestSequence)
		{
			iTween.PunchScale(GameObject.Find("BestCountOne"), new Vector3(1.1f, 1.1f, 1), .7f);
			iTween.PunchScale(GameObject.Find("BestCountTen"), new Vector3(1.1f, 1.1f, 1), .7f);
			iTween.PunchScale(GameObject.Find("BestCountHundred"), new Vector3(1.1f, 1.1f, 1), .7f);
		}
		
		//Generic Wait call
		yield return new WaitForSeconds(0);
	}
	
	IEnumerator WaitAndPrint(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);	
		
	}
	
	//Static singleton property
    public static GameManager instance
    {
        // Finds an existing GameManager on first use and creates a new object only if none exists;
        // OnApplicationQuit clears the cached reference.
        get
        {
           if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof (GameManager)) as GameManager;
			}
			
			//Nothing there so generate it.
			if (s_Instance == null)
			{
				var obj = new GameObject("GameManager");
				s_Instance = obj.AddComponent(typeof (GameManager)) as GameManager;
				Debug.Log("Could not locate an GameManager object. \n GameManager was Generated Automaticly.");
			}  
			return s_Instance;
       	}
   	}
	
	void OnApplicationQuit()
	{
		s_Instance = null;
   	}
	
}
