/*
 * Saves coins and two achievement flags to a fresh prefs file, reloads that file after an engine
 * reset, and checks that unlocked and gone are separate flags kept for each achievement.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void CoinsAndAchievementFlagsOutliveTheRun()
	{
		// A random file name keeps this save apart from every other test.
		string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		PlayerPrefs.FilePath = file;
		Data.SaveCoins(150);
		Data.SaveAchievement((int)AchievementType.gain_X_coins);
		Data.SaveAchievementGone((int)AchievementType.run_X_meters);

		Engine.Reset();   // a later run reads the file anew

		Assert.Equal(150, Data.LoadCoins());
		Assert.True(Data.IsAchievementUnlock((int)AchievementType.gain_X_coins));
		Assert.False(Data.IsAchievementGone((int)AchievementType.gain_X_coins));
		Assert.True(Data.IsAchievementGone((int)AchievementType.run_X_meters));
		Assert.False(Data.IsAchievementUnlock((int)AchievementType.run_X_meters));
	}
}
