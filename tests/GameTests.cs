/*
 * Checks memory mode and the shared number display through Play, which starts the host, types
 * commands into it and keeps what the stubs print. Each test enters a mode with Play.Mode,
 * optionally setting options first, then asserts on printed sprite, audio, Game Center and
 * Chartboost lines and on PlayerPrefs values. PlayerPrefs and the scene objects are static, so
 * each test begins with a new Play, which clears the prefs and builds a fresh start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MemoryModePlaysToGameOverRetryAndMainMenu()
	{
		// Mode taps Play_Button, waits 1 s, then taps the mode's button and waits 1 s more.
		Play play = Play.Mode("Memory_Button");
		// Round n lights n buttons, so Repeat must read back 1, 2 and then 3 buttons after its 3.5
		// s wait.
		for(int nRound = 1; nRound <= 3; nRound++)
			Assert.Equal(nRound, play.Repeat().Length);
		// Sprite "RoundCountOne" playing animation "0" at frame 3 means the ones digit shows 3
		// after three rounds. The best count shows the same value.
		Assert.Contains("[sprite] RoundCountOne 0 frame 3", play.Output);
		Assert.Contains("[sprite] BestCountOne 0 frame 3", play.Output);
		Assert.Contains("[audio] GameManager: RoundComplete", play.Output);

		//Taps while the sequence plays do nothing; then a wrong button
		string sFirst = Play.Lit(play.Run("wait 1.6"))[0];
		// Only part of the fourth sequence has played after 1.6 s, so a wrong tap here is expected
		// to be ignored.
		Assert.DoesNotContain("Buzzer", play.Run("tap " + Play.s_Four.First(b => b != sFirst)));
		play.Run("wait 2");
		// Once the sequence has finished, a tap on any button but the first lit one ends the game.
		string sOver = play.Run("tap " + Play.s_Four.First(b => b != sFirst), "wait 2");
		Assert.Contains("[audio] GameManager: Buzzer", sOver);
		// Lit counts "AnimOne frame 1" lines, so the correct button is expected to flash four
		// times on game over.
		Assert.Equal(4, Play.Lit(sOver).Count(b => b == sFirst));
		Assert.Contains("[chartboost] interstitial at GameOver", sOver);
		// Three rounds were completed, so 3 goes to the leaderboard and becomes the best under the
		// four-button key.
		Assert.Contains("[gamecenter] score 3 to MEMORY_MODE_LEADERBOARD", sOver);
		Assert.Contains("[sprite] FinalScoreOne 0 frame 3", sOver);
		Assert.Contains("[sprite] Retry_Button shown", sOver);
		Assert.Equal(3, PlayerPrefs.GetInt("BestMemorySequenceFour"));

		// Later checks look only at output printed after this point, because the earlier rounds
		// already printed frame 1.
		int nRetry = play.Output.Length;
		play.Run("tap Retry_Button", "wait 0.5");
		// Retry starts a new sequence of one button. Completing it shows 1, and the best of 3
		// stays.
		Assert.Single(play.Repeat());
		Assert.Contains("[sprite] RoundCountOne 0 frame 1", play.Output.Substring(nRetry));
		Assert.Equal(3, PlayerPrefs.GetInt("BestMemorySequenceFour"));
		// Wait for round two's sequence, then fail it on purpose so that MM_Button can be tested
		// from the game over screen.
		sFirst = Play.Lit(play.Run("wait 3.5"))[0];
		play.Run("tap " + Play.s_Four.First(b => b != sFirst), "wait 2");
		Assert.Contains("[scene] MainMenu", play.Run("tap MM_Button", "wait 0.3"));
	}

	[Fact]
	public void FourButtonsIgnorePurpleAndSilentPlaysNothing()
	{
		// Dragging the sounds slider to 272 picks its last position, SILENT (index 3).
		Play play = Play.Mode("Memory_Button", "drag Slider_Sounds 272");
		Assert.Contains("[sprite] Button_Purple hidden", play.Output);
		// The hidden purple button is tapped. Nothing may light, and no audio may print at all
		// while the sound style is silent.
		string sRound = play.Run("wait 2", "tap Button_Purple", "wait 0.1");
		Assert.DoesNotContain("[audio]", sRound);
		Assert.DoesNotContain("Button_Purple AnimOne frame 1", sRound);
		// Tapping a wrong button still ends the game, but the silent style prints no buzzer.
		play.Run("tap " + Play.s_Four.First(b => b != Play.Lit(sRound)[0]), "wait 2");
		Assert.DoesNotContain("Buzzer", play.Output);
		Assert.Contains("[sprite] Retry_Button shown", play.Output);
	}

	[Fact]
	public void FiveButtonsWithDigitalSoundsAndTheirOwnBest()
	{
		// On the options screen, 272 gives five buttons and 100 gives DIGITAL. The style slider at
		// 272 gives ALTERNATE, whose texture MEL looks up by index.
		Play play = Play.Mode("Memory_Button", "drag Slider_Buttons 272", "drag Slider_Sounds 100", "drag Slider_Style 272");
		Assert.DoesNotContain("Button_Purple hidden", play.Output);
		Assert.Equal("Buttons_Alternate", GameObject.Find("Button_Red").renderer.sharedMaterial.mainTexture.name);
		Assert.Equal(126, GameObject.Find("Button_Purple").GetComponent<SphereCollider>().radius);
		string sLit = play.Repeat()[0];
		// For "Button_Red", Substring(7) drops "Button_", so the expected line is "[audio]
		// Button_Red: Red_Digital".
		Assert.Contains("[audio] " + sLit + ": " + sLit.Substring(7) + "_Digital", play.Output);
		// Five-button games keep their own best. The four-button key stays 0, since prefs were
		// cleared at the start.
		Assert.Equal(1, PlayerPrefs.GetInt("BestMemorySequenceFive"));
		Assert.Contains("[audio] Button_Purple: Purple_Digital", play.Run("wait 3.5", "tap Button_Purple"));
		Assert.Equal(0, PlayerPrefs.GetInt("BestMemorySequenceFour"));
	}

	[Theory]
	[InlineData("Memory_Button")]
	[InlineData("Speed_Button")]
	public void EscapeDuringAGameGoesBackToTheMainMenu(string sButton)
	{
		Play play = Play.Mode(sButton);
		Material material = GameObject.Find("Button_Blue").renderer.sharedMaterial;
		// Escape in either mode must end in the main menu within the same command, with no output
		// after the scene line.
		Assert.EndsWith("[scene] MainMenu", play.Run("wait 1", "key Escape").Trim());
		// The material was taken before leaving, and its texture is expected to be null
		// afterwards.
		Assert.Null(material.mainTexture);
	}

	[Theory]
	[InlineData("Memory_Button")]
	[InlineData("Speed_Button")]
	public void NumbersShowOneTwoOrThreeDigitsCentred(string sButton)
	{
		Play play = Play.Mode(sButton);
		// Both managers' UpdateNumber take the value, the centre, and the ones, tens and hundreds
		// sprites, so one check serves both modes.
		System.Action<int, Vector3, PackedSprite, PackedSprite, PackedSprite> update = sButton == "Memory_Button" ? GameManager.instance.UpdateNumber : SpeedManager.instance.UpdateNumber;
		PackedSprite[] digits = new[] { "One", "Ten", "Hundred" }.Select(d => GameObject.Find("RoundCount" + d).GetComponent<PackedSprite>()).ToArray();
		Vector3 centre = new Vector3(0, 100, -3);
		// One digit is shown alone at the centre's x.
		update(7, centre, digits[0], digits[1], digits[2]);
		Assert.Equal(new[] { false, true, true }, digits.Select(d => d.IsHidden()));
		Assert.Equal(0, digits[0].transform.position.x);
		// For 42, the ones digit sits at +20 and the tens at -20. The digits are 40 apart around x
		// 0, and the tens digit shows frame 4.
		update(42, centre, digits[0], digits[1], digits[2]);
		Assert.Equal(new[] { false, false, true }, digits.Select(d => d.IsHidden()));
		Assert.Equal(new[] { 20f, -20f }, digits.Take(2).Select(d => d.transform.position.x));
		Assert.Contains("[sprite] RoundCountTen 0 frame 4", play.Output);
		// 1234 shows all three sprites at 40, 0 and -40, keeping the centre's z of -3, and the
		// hundreds sprite is expected at frame 9.
		update(1234, centre, digits[0], digits[1], digits[2]);
		Assert.Equal(new[] { false, false, false }, digits.Select(d => d.IsHidden()));
		Assert.Equal(new[] { 40f, 0f, -40f }, digits.Select(d => d.transform.position.x));
		Assert.All(digits, d => Assert.Equal(-3, d.transform.position.z));
		Assert.Contains("[sprite] RoundCountHundred 0 frame 9", play.Output);
	}

	[Fact]
	public void AchievementsAreReportedOnceAtEachMilestone()
	{
		// Only used to reset PlayerPrefs and capture the console.
		Play play = new Play();
		// Trace with milestones 10, 20 and 30 and a separate stored key per mode. A best of 9
		// reports nothing. A best of 20 reports 10 and 20 and stores 20. 25 reports nothing new.
		// Speed at 31 reports all three. Memory at 30 then adds only 30.
		SaveFile.AchievementMemory(9);
		SaveFile.AchievementMemory(20);
		SaveFile.AchievementMemory(25);
		SaveFile.AchievementSpeed(31);
		SaveFile.AchievementMemory(30);
		// A line reads "[gamecenter] achievement ID 100%", so the third space-separated word is
		// the id.
		string[] reported = play.Output.Split('\n').Where(l => l.Contains("_MODE_")).ToArray();
		Assert.Equal(new[] { "MEMORY_MODE_10", "MEMORY_MODE_20", "SPEED_MODE_10", "SPEED_MODE_20", "SPEED_MODE_30", "MEMORY_MODE_30" }, reported.Select(l => l.Split(' ')[2]));
		Assert.Equal(30, PlayerPrefs.GetInt("AchievementMemory"));
	}
}
