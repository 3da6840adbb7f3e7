using UnityEngine;

public class SaveFile
{
	public static void AchievementMemory(int nBest)
	{
		Achievement(nBest, "AchievementMemory", "MEMORY_MODE_");
	}
	
	public static void AchievementSpeed(int nBest)
	{
		Achievement(nBest, "AchievementSpeed", "SPEED_MODE_");
	}
	
	//Reports each milestone of 10, 20 and 30 that the best has reached and that was not reported before
	static void Achievement(int nBest, string sKey, string sPrefix)
	{
		int nReported = PlayerPrefs.GetInt(sKey, 0);
		for(int nMilestone = 10; nMilestone <= 30; nMilestone += 10)
		{
			if(nBest >= nMilestone && nReported < nMilestone)
			{
				GameCenterBinding.reportAchievement(sPrefix + nMilestone, 100);
				nReported = nMilestone;
			}
		}
		PlayerPrefs.SetInt(sKey, nReported);
	}
}
