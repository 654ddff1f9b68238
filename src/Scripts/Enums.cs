/*
 * Declares the game's shared enumerations and a few small types. Most enums number their members
 * from 0 in declaration order, so a member's position is its stored value. AchievementType and
 * textsLanguage.eTextTitle instead take their numbers from TextConfig text indices, and TEXTS_ID
 * does the same for a constant. TransformData groups the world and local placement of a transform
 * with its parent.
 */
using UnityEngine;

// Achievements: a member's value is the TextConfig index of its text (its pause text is 36 further on)
public enum AchievementType
{
	none = 0,
	/// <summary>
	/// Only this member is given a value, and each later one is one more than the one above. So
	/// claim_X_coins is _TEXT_A_RUN_X_METERS + 1, and gain_150_coins_in_one_run, 35 members on, is
	/// _TEXT_A_RUN_X_METERS + 35. Inserting or reordering members therefore moves them onto other
	/// texts.
	/// </summary>
	run_X_meters = TextConfig._TEXT_A_RUN_X_METERS,
	claim_X_coins,
	gain_X_coins,
	gain_X_coins_in_one_run,
	run_through_X_pipes,
	run_through_X_trains,
	jump_over_X_obstacles,
	use_X_jet_packs,
	use_X_magnets,
	use_collectively_X_power_ups,
	get_X_bonus_level,
	bang_your_head_X_times,
	trip_X_times,
	spend_X_coins,
	buy_all_upgrades,
	buy_all_skins,
	collect_the_word_DASH,
	collect_the_word_DASH_X_times,
	collect_the_words_DASH_MASTER,
	collect_the_words_DASH_MASTER_X_times,
	dont_collect_coins_in_fly,
	slide_X_times_during_one_run,
	slide_X_times,
	bang_your_head_in_first_10_seconds_of_a_run,
	trip_in_first_10_seconds_of_a_run,
	continue_your_run_after_crashing,
	continue_your_run_after_crashing_X_times,
	upgrade_your_magnet,
	upgrade_your_Jetacks,
	upgrade_your_Double_coins,
	collect_the_word_DASH_X_days_in_a_row,
	collect_the_words_DASH_MASTER_X_days_in_a_row,
	collect_mystery_box,
	jump_over_X_obstacles_20,
	run_200_meters,
	gain_150_coins_in_one_run
}

public enum eScenes
{
	_eSceneEmpty = 0,
	_eSceneMenu,
	_eSceneGame,
	_eSceneGamePause,
	_eSceneGameOver,
	_eSceneShop,
	_eSceneAchievemets,
	_eSceneInfo,
	_eSceneLastChance
}

public enum ECharacter
{
	/// <summary>
	/// Same numbers in the same order as eCharacterType, so a value cast from one enum to the other
	/// names the same character.
	/// </summary>
	HERO_BOY_INDEX = 0,
	HERO_PANDA_INDEX = 1,
	HERO_SKELETON_INDEX = 2
}

public enum eCharacterType
{
	boy = 0,
	panda = 1,
	skeleton = 2
}

public enum eCharacterState
{
	_eLock = 0,
	_eBought,
	_eSelected
}

// Spine skins: the normal ones first, in the order of the characters
public enum eSkinName
{
	boy_normal = 0,
	panda_normal,
	skel_normal,
	/// <summary>
	/// Each magnet skin is its normal skin plus 3, the number of characters: panda_normal is 1 and
	/// panda_magnet is 4.
	/// </summary>
	boy_magnet,
	panda_magnet,
	skel_magnet
}

public enum eBoosterType
{
	_eJetpact = 0,
	_eMagnet,
	_eMultiCoins,
	_eMultiScore
}

/// <summary>
/// Members run from 0 to 43 by position. Unity stores an enum field by its number, so a member
/// inserted before the end changes what every saved later value means.
/// </summary>
public enum ObstacleType
{
	_eNone = 0,
	_eBoxBrown,
	_eBoxRed,
	_eBoxYellow,
	_eCylinderGrey,
	_eCylinderYellow,
	_eCylinderHangGrey,
	_eCylinderHangYellow,
	_ePanelGrey,
	_ePanelYellow,
	_ePipesHangGrey,
	_ePipesHangYellow,
	_eTrainClima,
	_eTrainSwiches,
	_eTrain_Empty_Start,
	_eTrain_Empty_Middle,
	_eTrain_Empty_End,
	_eTrain_Pipe_R_Start,
	_eTrain_Pipe_R_Middle,
	_eTrain_Pipe_R_End,
	_eTrain_Red_Engine,
	_eTrain_Red_Start,
	_eTrain_Red_Middle,
	_eTrain_Red_End,
	_eTrain_Yellow_Engine,
	_eTrain_Yellow_Start,
	_eTrain_Yellow_Middle,
	_eTrain_Yellow_End,
	_eObstacle_Jump,
	_eObstacle_Slide,
	_eObstacle_Universal,
	_eObstaclePillarJump,
	_eObstaclePillarSlide,
	_eObstaclePillarUni,
	_eObstacleRandom,
	_eBoosterCoin,
	_eBoosterCharacter,
	_eBoosterDouble,
	_eBoosterJetpack,
	_eBooster_Magnet,
	_eBoosterRandom,
	_eBooster_Randooom,
	_error1,
	_error2
}

public enum ObstacleDiff
{
	_eEasy = 0,
	_eMedium,
	_eHard
}

public enum SequenceDiff
{
	_eEasy = 0,
	_eMedium,
	_eHard
}

public enum HitDirection
{
	None,
	Top,
	Bottom,
	Forward,
	Back,
	Left,
	Right
}

public enum NightState
{
	Day,
	Activate,
	Deactivate
}

public enum TunelMaskState
{
	none,
	show,
	hide
}

public enum eChangeSkinState
{
	Out,
	In
}

public enum eCamera
{
	_eCameraPortrait = 0,
	_eCameraLadscape
}

public enum eGameState
{
	_eGameStateNone = 0,
	_eGameStateRun,
	_eGameStatePause,
	_eGameStateOver
}

public enum eGameMode
{
	_eGameModeEndless = 0
}

public enum eAnimationType
{
	_eUnityAnimation = 0
}

public enum eUpgradeAnimState
{
	_eForward = 0,
	_eBackward
}

public enum eButtonType
{
	_eTypeNone = 0,
	_eTypeNotification,
	_eTypeText,
	_eTypeTextAndNotification
}

public enum eObjectInputState
{
	_eInputNone = 0
}

public enum eType
{
	_eTypeNone = 0
}

// The inspector's choices for CollidersController's and BoosterWindowController's settings
public enum Action
{
	None = 0
}

public enum Trigger
{
	None = 0
}

public enum Variable
{
	None = 0
}

public enum MyBool
{
	False = 0,
	True
}

public class textsLanguage
{
	// TextConfig indices of the shop's title, its upgrades tab and its skins tab
	public enum eTextTitle
	{
		/// <summary>
		/// These values are TextConfig text indices rather than positions, so the three members
		/// need not be consecutive.
		/// </summary>
		upgrades = TextConfig._TEXT_SHOP,
		boosters = TextConfig._TEXT_UPGRADE,
		skins = TextConfig._TEXT_SKINS
	}
}

public static class TEXTS_ID
{
	public const int SCENE_LAST_CHANCE_TITLE = TextConfig._TEXT_LAST_CHANCE;
}

public class TransformData
{
	public Vector3 position;
	public Vector3 localPosition;
	public Quaternion rotation;
	public Quaternion localRotation;
	public Vector3 localScale;
	public Transform parent;
}

namespace childGameComponents
{
}
