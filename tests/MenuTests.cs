/*
 * Drives the main menu through Play: taps, host errors, option sliders and their saving, the help
 * screen, Escape, entering each mode, and letterboxing on screens that are not 2:3. Panels sit 700
 * units apart on x, and the visible one is at 160. Most checks therefore compare an object's x
 * with 160, 860 or 1560, or check printed lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartsAtTheMainMenuAndAnswersTaps()
	{
		// The flag is static and outlives earlier tests, so it is reset to make the Flurry start
		// print again.
		Helper.bFlurryStarted = false;
		Play play = new Play();
		string sTap = play.Run("wait 1", "tap Play_Button", "wait 1");
		Assert.Contains("[scene] MainMenu", play.Output);
		Assert.Contains("[flurry] session started", play.Output);
		Assert.Contains("[gamecenter] local player signed in", play.Output);
		Assert.Contains("[audio] Play_Button: Click", sTap);
		Assert.DoesNotContain("[error]", play.Output);
	}

	[Fact]
	public void HostMistakesChangeNothing()
	{
		Play play = new Play();
		// The host reports bad commands with "[host]" lines, and these must leave the menu where
		// it was.
		Assert.Contains("[host] no object named Nothing", play.Run("tap Nothing"));
		Assert.Contains("[host] Speed_Button is not on the screen", play.Run("tap Speed_Button"));
		Assert.Contains("[host] Memory_Button is not on the screen", play.Run("tap Memory_Button"));
		Assert.Contains("[host] unknown command", play.Run("jump"));
		// Play_Button staying at 160 shows that no panel moved.
		Assert.Equal(160, Play.X("Play_Button"));
	}

	[Theory]
	[InlineData("tap Back_Button")]
	[InlineData("key Escape")]
	public void OptionsAreSavedOnLeavingAndLoadedAtStart(string sLeave)
	{
		Play play = new Play();
		// Speed 100, sounds 200, five buttons and the alternate style are set, then the screen is
		// left by the variant under test. Both variants must save.
		play.Run("tap Options_Button", "wait 1", "drag Slider_Speed 100", "drag Slider_Sounds 200", "drag Slider_Buttons 272", "drag Slider_Style 272", sLeave, "wait 1");
		Assert.Contains("[audio] Slider_Speed: Click", play.Output);
		// Frame 2 of the sounds label is the PIANO position chosen by the 200 drag.
		Assert.Contains("[sprite] Text_Sounds AnimOne frame 2", play.Output);
		Assert.Equal(160, Play.X("Options_Button"));
		Assert.Contains("[audio] Options_Button: Click", play.Run("tap Options_Button"));
		// Quit runs OnApplicationQuit and saves PlayerPrefs, which the test then reads from
		// playerprefs.txt as key=value lines.
		Application.Quit();
		string[] saved = File.ReadAllLines("playerprefs.txt");
		Assert.Contains("Speed=0.45", saved);
		Assert.Contains("SoundStyle=2", saved);
		Assert.Contains("ButtonCount=5", saved);
		Assert.Contains("ButtonStyle=1", saved);

		// Restarting with kept prefs must place each slider from the saved options.
		new Play(bKeepPrefs: true);
		// Each expected x is the dragged position plus 700, where the options panel rests when it
		// is not shown.
		Assert.Equal(800, Play.X("Slider_Speed"));
		Assert.Equal(900, Play.X("Slider_Sounds"));
		Assert.Equal(972, Play.X("Slider_Buttons"));
		Assert.Equal(972, Play.X("Slider_Style"));
	}

	[Fact]
	public void SlidersSnapToTheNearestPositionOnly()
	{
		Play play = new Play();
		MenuTransitionManagerScript menu = GameObject.Find("MenuTransitionManager").GetComponent<MenuTransitionManagerScript>();
		play.Run("tap Options_Button", "wait 1");
		// 150 lies between speed positions 100 and 200 and snaps to 200. On the two-position
		// buttons slider, 150 snaps to 27. Neither drag is expected to click.
		string sDrag = play.Run("drag Slider_Speed 150", "drag Slider_Buttons 150");
		Assert.Equal(200, Play.X("Slider_Speed"));
		Assert.Equal(27, Play.X("Slider_Buttons"));
		Assert.DoesNotContain("[audio]", sDrag);

		float[] speeds = { 0.6f, 0.45f, 0.3f, 0.15f };
		float[] positions = { 27, 100, 200, 272 };
		for(int i = 0; i < 4; i++)
		{
			// Each slider is dragged 20 past a position and must snap back. For i = 1, speed at
			// 120 snaps to 100 and saves 0.45, and sounds at 80 snaps to 100 and saves style 1.
			play.Run("drag Slider_Speed " + (positions[i] + 20), "drag Slider_Sounds " + (positions[i] - 20));
			// Called directly so the values can be read from PlayerPrefs without leaving the
			// options screen.
			menu.SaveOptions();
			Assert.Equal(speeds[i], PlayerPrefs.GetFloat("Speed"));
			Assert.Equal(i, PlayerPrefs.GetInt("SoundStyle"));
			Assert.Equal(positions[i], Play.X("Slider_Speed"));
		}
		Assert.Contains("[sprite] Text_Speed AnimOne frame 3", play.Output);

		//Two divisions snap from further away
		play.Run("drag Slider_Buttons 160", "drag Slider_Style 160");
		menu.SaveOptions();
		// 160 on either two-position slider selects the second position, five buttons or
		// ALTERNATE. 140 goes back to four.
		Assert.Equal(5, PlayerPrefs.GetInt("ButtonCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("ButtonStyle"));
		play.Run("drag Slider_Buttons 140");
		menu.SaveOptions();
		Assert.Equal(4, PlayerPrefs.GetInt("ButtonCount"));
	}

	[Fact]
	public void MoreGamesAndGameCenter()
	{
		Play play = new Play();
		// More games goes to Chartboost's home screen list, and GC_Button opens the all-time
		// leaderboard.
		Assert.Contains("[chartboost] more apps at HomeScreen", play.Run("tap MoreGames_Button"));
		Assert.Contains("[gamecenter] leaderboard AllTime", play.Run("tap GC_Button", "wait 0.5"));
	}

	[Theory]
	[InlineData(320, 480, "0.7")]
	[InlineData(640, 960, "0.6")]
	public void BackgroundIsDimmedByScreenWidth(int nWidth, int nHeight, string sGrey)
	{
		Play play = new Play(nWidth, nHeight);
		// The expected grey is 0.7 on a 320-wide screen and 0.6 on a 640-wide one, printed as
		// three plain numbers.
		Assert.Contains("[sprite] Background_Image color " + sGrey + " " + sGrey + " " + sGrey, play.Output);
	}

	[Fact]
	public void ChooseModeHelpScreenAndBack()
	{
		Play play = new Play();
		play.Run("tap Play_Button", "wait 1");
		Assert.Equal(160, Play.X("Speed_Button"));
		Assert.Equal(160, Play.X("Memory_Button"));
		// On the choose mode screen, the back button is expected not to be in its options state.
		Assert.False(((BackButtonScript)Object.FindObjectOfType(typeof(BackButtonScript))).m_bOptions);
		play.Run("tap Help_Button", "wait 1");
		Assert.Equal(160, Play.X("Help_Screen"));
		// Help slides in to 160 while the mode buttons move 700 to the left.
		Assert.Equal(-540, Play.X("Speed_Button"));
		play.Run("tap Help_Screen", "wait 1");
		Assert.Equal(860, Play.X("Help_Screen"));
		Assert.Equal(160, Play.X("Help_Button"));
		Assert.Contains("[audio] Back_Button: Click", play.Run("tap Back_Button", "wait 1"));
		Assert.Equal(160, Play.X("Play_Button"));
		// Back returns to the main menu, pushing the choose mode panel to 860 and help to 1560.
		Assert.Equal(860, Play.X("Speed_Button"));
		Assert.Equal(1560, Play.X("Help_Screen"));
		Assert.Contains("[audio] Play_Button: Click", play.Run("tap Play_Button"));
		// No "[host]" line means every tapped object was on screen when it was tapped.
		Assert.DoesNotContain("[host]", play.Output);
	}

	[Fact]
	public void EscapeOnChooseModeReloadsTheMenuKeepingBackgroundAndPlugins()
	{
		// Reset so that the single Flurry start can be counted.
		Helper.bFlurryStarted = false;
		Play play = new Play();
		GameObject mel = GameObject.Find("MEL");
		play.Run("tap Play_Button", "wait 1", "key Escape", "wait 0.1");
		// The scene is printed twice, at start and on reload. The background colour and Flurry
		// print only once, and MEL is the same object, so they were kept across the load.
		Assert.Equal(2, play.Output.Split("[scene] MainMenu").Length - 1);
		Assert.Equal(1, play.Output.Split("Background_Image color").Length - 1);
		Assert.Equal(1, play.Output.Split("[flurry]").Length - 1);
		Assert.Same(mel, GameObject.Find("MEL"));
		Assert.Equal(160, Play.X("Play_Button"));
	}

	[Theory]
	[InlineData("Memory_Button", "[scene] Game Scene")]
	[InlineData("Speed_Button", "[scene] Speed Scene")]
	public void EachModeIsEnteredFromChooseMode(string sButton, string sScene)
	{
		Play play = new Play();
		play.Run("tap Play_Button", "wait 1", "tap " + sButton, "wait 0.4");
		// By 0.4 s GC_Button can no longer be found, yet the mode's scene line is only expected in
		// the next 0.6 s.
		Assert.Null(GameObject.Find("GC_Button"));
		Assert.EndsWith(sScene, play.Run("wait 0.6").Trim().Split('\n').First(l => l.StartsWith("[scene]")));
	}

	[Fact]
	public void WideAndTallScreensAreLetterboxedAndStillAnswerTaps()
	{
		Play play = new Play(640, 480);
		// The game is 2:3. On 640x480 (4:3) the viewport width is (2/3)/(4/3) = 0.5, centred at x
		// 0.25.
		Assert.Equal("0.250 0.000 0.500 1.000", Rect(Camera.main));
		Assert.Contains("[gamecenter] leaderboard AllTime", play.Run("tap GC_Button", "wait 0.5"));

		play = new Play(320, 600);
		// On 320x600 the height is (320/600)/(2/3) = 0.8, centred at y 0.1. The game's
		// Black_Background camera still covers the whole screen.
		Assert.Equal("0.000 0.100 1.000 0.800", Rect(Camera.main));
		play.Run("tap Play_Button", "wait 1", "tap Memory_Button", "wait 1");
		Assert.Equal("0.000 0.000 1.000 1.000", Rect(GameObject.Find("Black_Background").GetComponent<Camera>()));
		Assert.Single(play.Repeat());
		Assert.Contains("[sprite] RoundCountOne 0 frame 1", play.Output);
	}

	/// <summary>
	/// Three decimals and the invariant culture keep float noise and the system locale out of the
	/// comparison.
	/// </summary>
	private static string Rect(Camera cam)
	{
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F3} {1:F3} {2:F3} {3:F3}", cam.rect.x, cam.rect.y, cam.rect.width, cam.rect.height);
	}
}
