/*
 * Checks speed mode: NextCall waits for the SpeedManager voice line naming a colour, and the test
 * taps that button in time, late, wrongly or not at all. It checks the round and best counts, the
 * time limit at the first two levels, game over and retry, and how often the game over ad shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SpeedTests
{
	[Fact]
	public void SpeedModePlaysToGameOverRetryAndMainMenu()
	{
		Play play = Play.Mode("Speed_Button");
		// Tapping each called colour must never buzz. After three rounds the count and the best
		// under the four-button key are 3.
		for(int nRound = 1; nRound <= 3; nRound++)
			Assert.DoesNotContain("Buzzer", play.Run("tap " + play.NextCall()));
		Assert.Contains("[sprite] RoundCountOne 0 frame 3", play.Output);
		Assert.Contains("[sprite] BestCountOne 0 frame 3", play.Output);
		Assert.Equal(3, PlayerPrefs.GetInt("BestSpeedTotalFour"));

		string sCalled = play.NextCall();
		// A wrong button ends the game, and the called one is expected to flash four times.
		string sOver = play.Run("tap " + Play.s_Four.First(b => b != sCalled), "wait 2");
		Assert.Contains("[audio] SpeedManager: Buzzer", sOver);
		Assert.Equal(4, Play.Lit(sOver).Count(b => b == sCalled));
		Assert.Contains("[sprite] FinalScoreOne 0 frame 3", sOver);
		Assert.Contains("[gamecenter] score 3 to SPEED_MODE_LEADERBOARD", sOver);
		Assert.Contains("[sprite] Retry_Button shown", sOver);

		//Retry starts from round 0; no tap before the timer runs out loses
		play.Run("tap Retry_Button");
		// Unlike memory mode, the count restarts at 0.
		Assert.Contains("[sprite] RoundCountOne 0 frame 0", play.Run("wait 0.5"));
		play.NextCall();
		// Not tapping within 2 s of a call loses.
		Assert.Contains("[audio] SpeedManager: Buzzer", play.Run("wait 2"));
		Assert.Contains("[sprite] FinalScoreOne shown", play.Run("wait 2"));
		Assert.Equal(3, PlayerPrefs.GetInt("BestSpeedTotalFour"));
		Assert.Contains("[scene] MainMenu", play.Run("tap MM_Button", "wait 0.3"));
	}

	[Fact]
	public void TheTimerShortensAndTheBeatChangesEveryTenRounds()
	{
		Play play = Play.Mode("Speed_Button", "drag Slider_Buttons 272");
		//1.66 s at level 0
		string sCalled = play.NextCall();
		// A tap 1.3 s after the call is still in time.
		play.Run("wait 1.3", "tap " + sCalled);
		for(int nRound = 2; nRound <= 10; nRound++)
			play.Run("tap " + play.NextCall());
		Assert.DoesNotContain("Buzzer", play.Output);
		Assert.Contains("[audio] SpeedManager: RoundComplete", play.Output);
		// After round 10, BeatLevel1 plays, and ten rounds are the best under the five-button key.
		Assert.Contains("[audio] SpeedManager: BeatLevel1", play.Run("wait 3.1"));
		Assert.Equal(10, PlayerPrefs.GetInt("BestSpeedTotalFive"));
		//1.25 s at level 1
		play.NextCall();
		// 1.4 s without a tap is already too late at this level.
		Assert.Contains("[audio] SpeedManager: Buzzer", play.Run("wait 1.4"));
	}

	[Fact]
	public void EverySeventhGameOverShowsAnAd()
	{
		Play play = Play.Mode("Speed_Button");
		// Set after entering the mode. A game over with no taps in 7 s raises it to 6 without an
		// ad. The next game over shows the ad and resets it to 0.
		PlayerPrefs.SetInt("adcount", 5);
		Assert.DoesNotContain("[chartboost]", play.Run("wait 7"));
		Assert.Equal(6, PlayerPrefs.GetInt("adcount"));
		Assert.Contains("[chartboost] interstitial at GameOver", play.Run("tap Retry_Button", "wait 7"));
		Assert.Equal(0, PlayerPrefs.GetInt("adcount"));
	}
}
