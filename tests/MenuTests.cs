/*
 * Checks the menu and its sub-screens through Player. Each test starts on a fresh saved game,
 * waits out the three-second intro, clicks buttons or presses Escape, and then reads either the
 * printed screen or the values saved in Data. Restart is used where a setting or a purchase must
 * survive a new start on the same prefs file. The waits after clicks let scene changes finish,
 * because input typed during a change is ignored.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuShowsNotificationsAsTheSavedGameSays()
	{
		Player p = new Player(() => { Data.SaveCoins(300); Data.SaveAchievement((int)AchievementType.run_X_meters); });
		// Type returns only what the last command printed, so the asserts read the screen printed
		// by show.
		string _sMenu = p.Type("wait 3", "show");
		Assert.Contains("ShopNotifyText: !", _sMenu);
		Assert.Contains("AchievementNotifyText: !", _sMenu);

		// With 200 coins and no unlocked achievement neither mark is printed, while 300 coins and
		// one unlocked achievement showed both.
		_sMenu = new Player(() => Data.SaveCoins(200)).Type("wait 3", "show");
		Assert.DoesNotContain("ShopNotifyText", _sMenu);
		Assert.DoesNotContain("AchievementNotifyText", _sMenu);
	}

	[Fact]
	public void MusicSwitchedOffStaysOffAtTheNextStart()
	{
		Player p = new Player();
		Assert.Contains("Icon: sprite img_buttons/2", p.Type("wait 3", "click BtnSounds", "show"));
		Assert.False(Object.FindObjectOfType<MusicController>().GetComponent<AudioSource>().isPlaying);

		// Restart reuses the same prefs file, so the switched-off music is read back on the new
		// start.
		Player later = p.Restart();
		Assert.Contains("Icon: sprite img_buttons/2", later.Type("wait 3", "show"));
		Assert.False(Object.FindObjectOfType<MusicController>().GetComponent<AudioSource>().isPlaying);
		later.Type("click BtnSounds");
		Assert.True(Object.FindObjectOfType<MusicController>().GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void InfoShowsTheInstructionsAndGoesBack()
	{
		Player p = new Player();
		string _sInfo = p.Type("wait 3", "click BtnInfo", "wait 0.5", "click BtnBack", "wait 1", "show");   // a back during the change is ignored
		Assert.Contains("scene: _eSceneInfo", _sInfo);
		Assert.Contains("FntTitle: Instructions", _sInfo);
		Assert.Contains("FntInstructions: Jump over low obstacles", _sInfo);
		string _sMenu = p.Type("click BtnBack", "wait 2", "show");
		Assert.Contains("scene: _eSceneMenu", _sMenu);
		Assert.Contains("button: BtnPlay", _sMenu);
	}

	[Fact]
	public void BookmarksSwitchTheOffer()
	{
		Player p = new Player();
		p.Type("wait 3", "click BtnShop", "wait 1");
		string _sSkins = p.Type("click BtnSkins", "wait 1", "show");
		Assert.Contains("BtnSkins: sprite img_table_special_transparent", _sSkins);
		Assert.Contains("BtnUpgrades: sprite img_table_info_transparent", _sSkins);
		foreach (string _sButton in new[] { "BtnBoy", "BtnPanda", "BtnSkeleton" })
			Assert.Contains("button: " + _sButton, _sSkins);
		Assert.DoesNotContain("button: BtnUpgradeJetpack", _sSkins);
		string _sUpgrades = p.Type("click BtnUpgrades", "wait 1", "show");
		Assert.Contains("button: BtnUpgradeJetpack", _sUpgrades);
		Assert.DoesNotContain("button: BtnPanda", _sUpgrades);
		Assert.Contains("scene: _eSceneMenu", p.Type("click BtnUpgrades", "wait 1", "key Escape", "wait 2", "show"));   // back after the same bookmark twice
	}

	[Fact]
	public void UpgradeBoughtWithEnoughCoinsOnlyAndTheLastLevelHidesTheButton()
	{
		// Magnet level 7 with 8250 coins: the next magnet level costs 8000, since the coins drop
		// to 250 after the purchase checked below.
		Player p = new Player(() => { Data.SaveCoins(8250); Data.SaveAchievementLevel(3); Data.SaveMagnetLevel(7); });
		Assert.Contains("button: BtnUpgradeMagnet", p.Type("wait 3", "click BtnShop", "wait 1", "show"));
		p.Type("click BtnUpgradeMagnet", "wait 1");
		Assert.Equal(8, Data.LoadMagnetLevel());
		Assert.Equal(250, Data.LoadCoins());
		ButtonFuncion _scrJetpack = GameObject.Find("BtnUpgradeJetpack").GetComponent<ButtonFuncion>();
		// With 250 coins left the jetpack button still has the available sound; buying it for 250
		// leaves 0 coins, and the button then switches to the unavailable sound.
		Assert.Equal(QuickFix.instance.btnUpgradeAvailableSound, _scrJetpack._sounds._acPressed);
		p.Type("click BtnUpgradeJetpack", "wait 1");
		Assert.Equal(QuickFix.instance.btnUpgradeUnavailableSound, _scrJetpack._sounds._acPressed);
		Assert.Equal(0, Data.LoadCoins());
		Assert.Equal(1, Data.LoadJetpackLevel());
		Assert.True(Data.IsAchievementUnlock((int)AchievementType.upgrade_your_Jetacks));
		// At 0 coins the double-coins upgrade, which costs 500, is refused and its level stays 0;
		// magnet level 8 is the last level, so the magnet button is gone.
		string _sShop = p.Type("click BtnUpgradeDoubleCoins", "wait 1", "show");
		Assert.Equal(0, Data.LoadMultiplicatorLevel());
		Assert.Contains("FntCoins: 0", _sShop);
		Assert.Contains("FntCost: 500", _sShop);
		Assert.DoesNotContain("button: BtnUpgradeMagnet", _sShop);
	}

	[Fact]
	public void SkinsBoughtSelectedAndKeptForTheNextRun()
	{
		Player p = new Player(() => Data.SaveCoins(1500));
		// 1500 coins buy the panda for 1000, which leaves 500, and the bought skin is selected.
		p.Type("wait 3", "click BtnShop", "wait 1", "click BtnSkins", "click BtnPanda", "wait 3");
		Assert.Equal(500, Data.LoadCoins());
		Assert.Contains("CharacterSkeleton: skin panda_normal", p.Type("show"));

		// With 500 coins the skeleton is refused and stays locked; the boy and the panda, already
		// owned, are selected again at no cost.
		p.Type("click BtnSkeleton", "wait 3");
		Assert.Equal(500, Data.LoadCoins());
		Assert.Equal((int)eCharacterState._eLock, Data.LoadCharacterState(2));

		p.Type("click BtnBoy", "wait 3");
		Assert.Equal(500, Data.LoadCoins());
		Assert.Equal(0, Data.LoadCharacterSelected());
		p.Type("click BtnPanda", "wait 3");
		Assert.Equal(500, Data.LoadCoins());

		Assert.Contains("CharacterSkeleton: skin panda_normal", p.Restart().Type("wait 3", "click BtnPlay", "wait 2", "show"));
	}

	[Fact]
	public void FinishedAchievementClaimedUnfinishedRefused()
	{
		Player p = new Player(() => { Data.SaveCoins(10); Data.SaveAchievement((int)AchievementType.run_X_meters); });
		// Achievement2 is not finished, so claiming it leaves the coins at 10; Achievement1,
		// unlocked before the start, pays 100 and becomes gone.
		p.Type("wait 3", "click BtnAchievements", "wait 1", "click 1.AchievemetPack/Achievement2/BtnClaim");
		Assert.Equal(10, Data.LoadCoins());
		string _sScreen = p.Type("click 1.AchievemetPack/Achievement1/BtnClaim", "wait 1", "show");
		Assert.Equal(110, Data.LoadCoins());
		Assert.True(Data.IsAchievementGone((int)AchievementType.run_X_meters));
		Assert.Contains("FntCoins: 110", _sScreen);
		Assert.Contains("Claimed: claimed", _sScreen);
	}

	[Fact]
	public void FinishedPackRaisesTheLevelAndUnlocksTheNextWindow()
	{
		// Three achievement ids saved as unlocked finish the first pack, so opening the
		// achievements screen raises the level to 1, unmasks window 2 and keeps window 3 masked.
		Player p = new Player(() => { foreach (int a in new[] { 28, 34, 30 }) Data.SaveAchievement(a); });
		p.Type("wait 3", "click BtnAchievements", "wait 1");
		Assert.Equal(1, Data.LoadAchievementLevel());
		Assert.False(GameObject.Find("2.AchievemetPack").GetComponent<AchievemetWindow>()._components._goLockedMask.activeSelf);
		Assert.True(GameObject.Find("3.AchievemetPack").GetComponent<AchievemetWindow>()._components._goLockedMask.activeSelf);
	}

	[Fact]
	public void EscapeGoesBackToTheParentScene()
	{
		Player p = new Player();
		p.Type("wait 3");
		foreach (string _sButton in new[] { "BtnShop", "BtnAchievements", "BtnInfo" })
		{
			p.Type("click " + _sButton, "wait 2");
			Assert.Contains("scene: _eSceneMenu", p.Type("key Escape", "wait 2", "show"));
		}
		// Escape typed right after clicking Info, while the scene is still changing, is ignored.
		p.Type("click BtnInfo", "key Escape");
		Assert.Contains("scene: _eSceneInfo", p.Type("show"));
		Assert.False(Application.isQuitting);
		// From Info, Escape goes back to the menu, and Escape on the menu quits the application.
		p.Type("wait 2", "key Escape", "wait 2", "key Escape");
		Assert.True(Application.isQuitting);
	}
}
