/*
 * Holds the localised game texts as a Unity asset: a size block, one labelled string per language,
 * and one string array per text, each indexed by language. TextConfig loads the asset by resource
 * name or receives it directly, then copies elements from these arrays into its language-by-text
 * table. The inspector headers only group fields for editing and change nothing at run time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes of TextConfig's lookup table, whose rows are languages and whose columns are text ids.
/// TextConfig writes columns up to 100 and reads each copied array once per language. So
/// _iTotoalTexts must be at least 101, and every copied array must hold at least
/// _iTotalSupportLanguages entries.
/// </summary>
[System.Serializable]
public class TextProperties
{
    public int _iTotalSupportLanguages;
    public int _iTotoalTexts;
}

/// <summary>
/// One string field per language, declared in the same order as TextConfig's _LANG_ constants from
/// 0 to 6.
/// </summary>
[System.Serializable]
public class SupportedLanguages
{
    public string _SK;
    public string _EN;
    public string _DE;
    public string _FR;
    public string _PT;
    public string _ES;
    public string _IT;
}


public class TextConfigData : ScriptableObject
{
    [SerializeField][Header("Texts Properties")]
    public TextProperties textProperies;

    [SerializeField][Header("Supported Languages")]
    public SupportedLanguages supportedLanguages;

    /// <summary>
    /// Each array holds one entry per language, index 0 for _LANG_SK through 6 for _LANG_IT,
    /// matching the row TextConfig reads for the device language. An entry may add '~' and a number
    /// after its text; getString drops that part and getTextHeight parses it. An empty entry makes
    /// lookups return "NaN".
    /// </summary>
    [Header("Texts")]
    public string[] _sRestart;
    [Header("Titles")]
    public string[] _sInstructions;
    public string[] _sShop;
    public string[] _sAchievements;
    public string[] _sPause;
    [Header("Instructions")]
    public string[] _sControlsTouch;
    [Header("Buttons")]
    public string[] _sSkins;
    public string[] _sUpgrades;
    public string[] _sClaim;
    [Header("Other")]
    public string[] _sCoins;
    public string[] _sYouGain;
    public string[] _sSaveMe;
    /// <summary>
    /// _sContiuneRun feeds TextConfig's _TEXT_LAST_CHANCE column, while _sContinueRun below feeds
    /// _TEXT_CONTINUE_RUN and _TEXT_A_CONTINUE_RUN.
    /// </summary>
    public string[] _sContiuneRun;
    public string[] _sYouTrip;
    public string[] _sYouBang;
    public string[] _sYouCrash;
    public string[] _sReallyQuit;
    public string[] _sLevel;
    public string[] _sCompleted;
    public string[] _sScore;
    public string[] _sGameOver;
    public string[] _sNewRecord;
    public string[] _sWin;
    public string[] _sLose;
    public string[] _sTryAgain;
    public string[] _sBestScore;
    public string[] _sPoints;
    [Header("Achievements")]
    public string[] _sRunXmeters;
    public string[] _sClaimXcoins;
    public string[] _sGaimXcoins;
    public string[] _sGaimXcoinsInOneRun;
    public string[] _sRunXpipes;
    public string[] _sRunXtrains;
    public string[] _sJumpXobstacles;
    public string[] _sUseXjetpacks;
    public string[] _sUseXmagnet;
    public string[] _sUseXpowerups;
    public string[] _sGetXbonusLevel;
    public string[] _sBangXtoHead;
    public string[] _sTripXtimes;
    public string[] _sSpendXcoins;
    public string[] _sBuyAllUpgrades;
    public string[] _sBuyAllSkins;
    public string[] _sCollectDash;
    public string[] _sCollectDashXtimes;
    public string[] _sCollectDashMaster;
    public string[] _sCollectDashMasterXtimes;
    public string[] _sDontCollectCoinsInFly;
    public string[] _sSlideXtimesOneRun;
    public string[] _sSlideXtimes;
    public string[] _sBangToHeadFirst10sec;
    public string[] _sTripFirst10sec;
    public string[] _sContinueRun;
    public string[] _sContiunueRunXtimes;
    public string[] _sUpgradeMagnet;
    public string[] _sUpgradeJetPack;
    public string[] _sUpgradeMultiplicator;
    public string[] _sCollectDash4days;
    public string[] _sCollectDashMaster4Days;
    public string[] _sCollectMysteryBox;
    public string[] _sJump20obstacles;
    public string[] _sRun200meters;
    public string[] _sGaim150coinsInOneRun;

    /// <summary>
    /// Counterparts of the achievement arrays above, copied into TextConfig columns 64 to 99, each
    /// 36 above the column of its matching plain array.
    /// </summary>
    [Header("Achievements")]
    public string[] _sRunXmeters_Pause;
    public string[] _sClaimXcoins_Pause;
    public string[] _sGaimXcoins_Pause;
    public string[] _sGaimXcoinsInOneRun_Pause;
    public string[] _sRunXpipes_Pause;
    public string[] _sRunXtrains_Pause;
    public string[] _sJumpXobstacles_Pause;
    public string[] _sUseXjetpacks_Pause;
    public string[] _sUseXmagnet_Pause;
    public string[] _sUseXpowerups_Pause;
    public string[] _sGetXbonusLevel_Pause;
    public string[] _sBangXtoHead_Pause;
    public string[] _sTripXtimes_Pause;
    public string[] _sSpendXcoins_Pause;
    public string[] _sBuyAllUpgrades_Pause;
    public string[] _sBuyAllSkins_Pause;
    public string[] _sCollectDash_Pause;
    public string[] _sCollectDashXtimes_Pause;
    public string[] _sCollectDashMaster_Pause;
    public string[] _sCollectDashMasterXtimes_Pause;
    public string[] _sDontCollectCoinsInFly_Pause;
    public string[] _sSlideXtimesOneRun_Pause;
    public string[] _sSlideXtimes_Pause;
    public string[] _sBangToHeadFirst10sec_Pause;
    public string[] _sTripFirst10sec_Pause;
    public string[] _sContinueRun_Pause;
    public string[] _sContiunueRunXtimes_Pause;
    public string[] _sUpgradeMagnet_Pause;
    public string[] _sUpgradeJetPack_Pause;
    public string[] _sUpgradeMultiplicator_Pause;
    public string[] _sCollectDash4days_Pause;
    public string[] _sCollectDashMaster4Days_Pause;
    public string[] _sCollectMysteryBox_Pause;
    public string[] _sJump20obstacles_Pause;
    public string[] _sRun200meters_Pause;
    public string[] _sGaim150coinsInOneRun_Pause;
}
