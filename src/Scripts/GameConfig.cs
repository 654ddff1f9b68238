/*
 * Holds the game's tunable numbers as serialized fields of a component: twelve achievement packs,
 * booster durations and shop prices by upgrade level, character prices, and grid constants. The
 * pack helper turns one reward and three parallel arrays into an AchievemetPack, so every
 * achievement in a pack pays the same. In Unity, values saved with a scene or prefab replace these
 * field initializers.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievemetPack
{
	// one entry per achievement of the pack; mode 0 is incremental (counted over runs)
	public AchievementType[] type;
	public int[] value;
	public int[] reward;
	public int[] mode;
}

[Serializable]
public class AchievemetPacks
{
	public AchievemetPack[] packs;
}

public class GameConfig : MonoBehaviour
{
	[Header("Achievements")]
	public AchievemetPacks _achievements = new AchievemetPacks { packs = new AchievemetPack[] {
		pack(100, new[] { AchievementType.run_X_meters, AchievementType.jump_over_X_obstacles, AchievementType.gain_X_coins }, new[] { 100, 5, 50 }, new[] { 1, 0, 0 }),
		pack(150, new[] { AchievementType.slide_X_times, AchievementType.gain_X_coins_in_one_run, AchievementType.use_X_magnets }, new[] { 10, 30, 1 }, new[] { 0, 1, 0 }),
		pack(200, new[] { AchievementType.collect_the_word_DASH, AchievementType.run_through_X_pipes, AchievementType.upgrade_your_magnet }, new[] { 1, 10, 1 }, new[] { 1, 0, 1 }),
		pack(250, new[] { AchievementType.use_X_jet_packs, AchievementType.run_through_X_trains, AchievementType.upgrade_your_Jetacks }, new[] { 2, 10, 1 }, new[] { 0, 0, 1 }),
		pack(300, new[] { AchievementType.trip_X_times, AchievementType.slide_X_times_during_one_run, AchievementType.upgrade_your_Double_coins }, new[] { 5, 5, 1 }, new[] { 0, 1, 1 }),
		pack(350, new[] { AchievementType.continue_your_run_after_crashing, AchievementType.bang_your_head_X_times, AchievementType.collect_the_word_DASH_X_times }, new[] { 1, 5, 3 }, new[] { 1, 0, 0 }),
		pack(400, new[] { AchievementType.run_200_meters, AchievementType.use_collectively_X_power_ups, AchievementType.gain_150_coins_in_one_run }, new[] { 200, 10, 150 }, new[] { 1, 0, 1 }),
		pack(450, new[] { AchievementType.jump_over_X_obstacles_20, AchievementType.collect_the_words_DASH_MASTER, AchievementType.trip_in_first_10_seconds_of_a_run }, new[] { 20, 1, 1 }, new[] { 0, 1, 1 }),
		pack(500, new[] { AchievementType.continue_your_run_after_crashing_X_times, AchievementType.collect_the_words_DASH_MASTER_X_times, AchievementType.collect_the_word_DASH_X_days_in_a_row }, new[] { 3, 3, 4 }, new[] { 0, 0, 0 }),
		pack(600, new[] { AchievementType.buy_all_upgrades, AchievementType.claim_X_coins, AchievementType.spend_X_coins }, new[] { 1, 1000, 1000 }, new[] { 1, 0, 0 }),
		pack(700, new[] { AchievementType.buy_all_skins, AchievementType.get_X_bonus_level, AchievementType.dont_collect_coins_in_fly }, new[] { 1, 1, 1 }, new[] { 1, 1, 1 }),
		pack(1000, new[] { AchievementType.bang_your_head_in_first_10_seconds_of_a_run, AchievementType.collect_the_words_DASH_MASTER_X_days_in_a_row, AchievementType.collect_mystery_box }, new[] { 1, 4, 1 }, new[] { 1, 0, 1 }),
	} };

	[Header("Boosters: duration in seconds by upgrade level")]
	public float[] _fMagnetDur = { 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f };
	public float[] _fMultiDur = { 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f };
	public float[] _fJetpackDur = { 5f, 6f, 7f, 8f, 9f, 10f, 11f, 12f, 13f };

	[Header("Shop: cost of each upgrade level and of each character")]
	public int[] _iMagnetCost = { 0, 250, 500, 1000, 2000, 3000, 4500, 6000, 8000 };
	public int[] _iMultiplCost = { 0, 250, 500, 1000, 2000, 3000, 4500, 6000, 8000 };
	public int[] _iJetpackCost = { 0, 250, 500, 1000, 2000, 3000, 4500, 6000, 8000 };
	/// <summary>
	/// Three entries, as many as ECharacter has members; the first is 0.
	/// </summary>
	public int[] _iCharacterCost = { 0, 1000, 2000 };

	[Header("Level grid")]
	public int _iStartValue = 0;
	public int _iDefIntVal = 1;
	public int _iDefNegIntVal = -1;
	public int _iMultiplicator = 2;
	public float _fTileWidth = 1f;
	public float _fTileHeight = 1f;
	public float _fIndexZ = -1f;
	public Vector3 _v3Scale = Vector3.one;
	public Vector3 _v3ScaleInv = Vector3.zero;
	public string _sStaticGameObjName = "SprGameObjectStatic";
	public string _sWorldSpriteNameS = "SprGameObjectStaticShadow";
	public string _sWorldBlockName = "SprGameObjectBlock";
	public string _sSeparator = "_";

	static AchievemetPack pack(int _iReward, AchievementType[] _types, int[] _iValues, int[] _iModes)
	{
		// The reward array always has three entries, so each pack built here should be given
		// exactly three types, values and modes.
		return new AchievemetPack { type = _types, value = _iValues, reward = new[] { _iReward, _iReward, _iReward }, mode = _iModes };
	}
}
