/*
 * Turns the TextConfigData asset into a language-by-text string table and answers text lookups in
 * the device language. init or loadConfig must run first: each picks the language from the system
 * setting, obtains the asset, and fills the table through initVar. getString, getFullString and
 * getTextHeight then read only the selected language's row. Entries may carry '~' followed by a
 * number, which getString strips and getTextHeight parses, and missing or empty entries come back
 * as the text "NaN".
 */
using UnityEngine;
using System;

public class TextConfig : MonoBehaviour
{
    /// <summary>
    /// Row indices into the table. Index i of every TextConfigData array must hold that language's
    /// text, so the arrays must follow this order.
    /// </summary>
    public const int _LANG_SK = 0;
    public const int _LANG_EN = 1;
    public const int _LANG_DE = 2;
    public const int _LANG_FR = 3;
    public const int _LANG_PT = 4;
    public const int _LANG_ES = 5;
    public const int _LANG_IT = 6;
    /// <summary>
    /// Count of the language indices 0 to 6; getString and getFullString return "NaN" when the
    /// selected language is above it.
    /// </summary>
    private const int _LANG_TOTAL = 7;

    /// <summary>
    /// Column indices into the table, one per text, numbered from 1. initVar fills each column from
    /// a named TextConfigData array, so adding a text needs a new constant, an array in the asset
    /// and a line in initVar.
    /// </summary>
    public const int _TEXT_RESTART = 1;
    public const int _TEXT_INSTRUCTIONS = 2;
    public const int _TEXT_SHOP = 3;
    public const int _TEXT_ACHIEVEMENTS = 4;
    public const int _TEXT_PAUSE = 5;
    public const int _TEXT_CONTROLS_TOUCH = 6;
    public const int _TEXT_SKINS = 7;
    public const int _TEXT_UPGRADE = 8;
    public const int _TEXT_CLAIM = 9;
    public const int _TEXT_COINS = 10;
    public const int _TEXT_YOU_GAIN = 11;
    public const int _TEXT_SAVE_ME = 12;
    public const int _TEXT_CONTINUE_RUN = 13;
    public const int _TEXT_YOU_TRIP = 14;
    public const int _TEXT_YOU_BANG = 15;
    public const int _TEXT_YOU_CRASH = 16;
    public const int _TEXT_REALLY_QUIT = 17;
    public const int _TEXT_LEVEL = 18;
    public const int _TEXT_COMPLETED = 19;
    public const int _TEXT_SCORE = 20;
    public const int _TEXT_GAME_OVER = 21;
    public const int _TEXT_NEW_RECORD = 22;
    public const int _TEXT_WIN = 23;
    public const int _TEXT_LOSE = 24;
    public const int _TEXT_TRY_AGAIN = 25;
    public const int _TEXT_BEST_SCORE = 26;
    public const int _TEXT_POINTS = 27;

    /// <summary>
    /// Achievement texts occupy ids 28 to 63, and the _P_ set below repeats the same order from 64
    /// to 99. Each _P_ id is its plain id plus 36, e.g. _TEXT_A_RUN_X_METERS 28 and
    /// _TEXT_A_P_RUN_X_METERS 64.
    /// </summary>
    public const int _TEXT_A_RUN_X_METERS = 28;
    public const int _TEXT_A_CLAIM_X_COINS = 29;
    public const int _TEXT_A_GAIN_X_COINS = 30;
    public const int _TEXT_A_GAIN_X_COINS_ONE_RUN = 31;
    public const int _TEXT_A_RUN_X_PIPES = 32;
    public const int _TEXT_A_RUN_X_TRAINS = 33;
    public const int _TEXT_A_JUMP_X_OBSTACLES = 34;
    public const int _TEXT_A_USE_X_JETPACKS = 35;
    public const int _TEXT_A_USE_X_MAGNET = 36;
    public const int _TEXT_A_USE_X_POWERUPS = 37;
    public const int _TEXT_A_GET_X_BONUS_LEVEL = 38;
    public const int _TEXT_A_BANG_X_TO_HEAD = 39;
    public const int _TEXT_A_TRIP_X_TIMES = 40;
    public const int _TEXT_A_SPEND_X_COINS = 41;
    public const int _TEXT_A_BUY_ALL_UPGRADES = 42;
    public const int _TEXT_A_BUY_ALL_SKINS = 43;
    public const int _TEXT_A_COLLECT_DASH = 44;
    public const int _TEXT_A_COLLECT_DASH_X_TIMES = 45;
    public const int _TEXT_A_COLLECT_DASH_MASTER = 46;
    public const int _TEXT_A_COLLECT_DASH_MASTER_X_TIMES = 47;
    public const int _TEXT_A_DONT_COLLECT_COINS_FLY = 48;
    public const int _TEXT_A_SLIDE_X_TIMES_ONE_RUN = 49;
    public const int _TEXT_A_SLIDE_X_TIMES = 50;
    public const int _TEXT_A_BANG_TO_HEAD_10_SEC = 51;
    public const int _TEXT_A_TRIP_10_SEC = 52;
    public const int _TEXT_A_CONTINUE_RUN = 53;
    public const int _TEXT_A_CONTINUE_RUN_X_TIMES = 54;
    public const int _TEXT_A_UPGRADE_MAGNET = 55;
    public const int _TEXT_A_UPGRADE_JETPACK = 56;
    public const int _TEXT_A_UPGRADE_MULTIPLICATOR = 57;
    public const int _TEXT_A_COLLECT_DASH_4_DAYS = 58;
    public const int _TEXT_A_COLLECT_DASH_MASTER_4_DAYS = 59;
    public const int _TEXT_A_COLLECT_MYSTERY_BOX = 60;
    public const int _TEXT_A_JUMP_20_OBSTACLES = 61;
    public const int _TEXT_A_RUN_200_METERS = 62;
    public const int _TEXT_A_GAIN_150_COINS_ONE_RUN = 63;

    public const int _TEXT_A_P_RUN_X_METERS = 64;
    public const int _TEXT_A_P_CLAIM_X_COINS = 65;
    public const int _TEXT_A_P_GAIN_X_COINS = 66;
    public const int _TEXT_A_P_GAIN_X_COINS_ONE_RUN = 67;
    public const int _TEXT_A_P_RUN_X_PIPES = 68;
    public const int _TEXT_A_P_RUN_X_TRAINS = 69;
    public const int _TEXT_A_P_JUMP_X_OBSTACLES = 70;
    public const int _TEXT_A_P_USE_X_JETPACKS = 71;
    public const int _TEXT_A_P_USE_X_MAGNET = 72;
    public const int _TEXT_A_P_USE_X_POWERUPS = 73;
    public const int _TEXT_A_P_GET_X_BONUS_LEVEL = 74;
    public const int _TEXT_A_P_BANG_X_TO_HEAD = 75;
    public const int _TEXT_A_P_TRIP_X_TIMES = 76;
    public const int _TEXT_A_P_SPEND_X_COINS = 77;
    public const int _TEXT_A_P_BUY_ALL_UPGRADES = 78;
    public const int _TEXT_A_P_BUY_ALL_SKINS = 79;
    public const int _TEXT_A_P_COLLECT_DASH = 80;
    public const int _TEXT_A_P_COLLECT_DASH_X_TIMES = 81;
    public const int _TEXT_A_P_COLLECT_DASH_MASTER = 82;
    public const int _TEXT_A_P_COLLECT_DASH_MASTER_X_TIMES = 83;
    public const int _TEXT_A_P_DONT_COLLECT_COINS_FLY = 84;
    public const int _TEXT_A_P_SLIDE_X_TIMES_ONE_RUN = 85;
    public const int _TEXT_A_P_SLIDE_X_TIMES = 86;
    public const int _TEXT_A_P_BANG_TO_HEAD_10_SEC = 87;
    public const int _TEXT_A_P_TRIP_10_SEC = 88;
    public const int _TEXT_A_P_CONTINUE_RUN = 89;
    public const int _TEXT_A_P_CONTINUE_RUN_X_TIMES = 90;
    public const int _TEXT_A_P_UPGRADE_MAGNET = 91;
    public const int _TEXT_A_P_UPGRADE_JETPACK = 92;
    public const int _TEXT_A_P_UPGRADE_MULTIPLICATOR = 93;
    public const int _TEXT_A_P_COLLECT_DASH_4_DAYS = 94;
    public const int _TEXT_A_P_COLLECT_DASH_MASTER_4_DAYS = 95;
    public const int _TEXT_A_P_COLLECT_MYSTERY_BOX = 96;
    public const int _TEXT_A_P_JUMP_20_OBSTACLES = 97;
    public const int _TEXT_A_P_RUN_200_METERS = 98;
    public const int _TEXT_A_P_GAIN_150_COINS_ONE_RUN = 99;
    public const int _TEXT_LAST_CHANCE = 100;


    /// <summary>
    /// One past the highest id, 100. Lookups with an id above this return "NaN", and the asset's
    /// text count must be at least this value because initVar writes column 100.
    /// </summary>
    public const int _TEXT_TOTAL = 101;



    private bool _bInited = false;
    /// <summary>
    /// Rows are languages and columns are text ids, sized from the asset's TextProperties and
    /// rebuilt by each initVar call.
    /// </summary>
    private string[,] _sAllTexts;
    /// <summary>
    /// Set by loadConfig, or loaded from Resources by init while still null.
    /// </summary>
    private TextConfigData _configTexts;

    /// <summary>
    /// Row index used by every lookup; stays -1 until init or loadConfig selects a language.
    /// </summary>
    private int _iDeviceLanguage = -1;

    /// <summary>
    /// Entry point when the asset comes from Resources. It loads "TextConfigData" only if
    /// loadConfig has not already supplied an asset, so a later call rebuilds the table from the
    /// same asset.
    /// </summary>
    public void init()
    {
        _bInited = true;
        // Either order of these two steps would work, since initVar fills every language row
        // regardless of the chosen one.
        initDeviceLanguage();
        // Resources.Load returns null when no asset of this type and name sits in a Resources
        // folder; initVar then throws on its first read of _configTexts.
        if (_configTexts == null)
            _configTexts = Resources.Load<TextConfigData>("TextConfigData");
        initVar();
    }

    private void initDeviceLanguage()
    {
        // Application.systemLanguage.ToString() yields the enum member name, so cases match names
        // such as "German". Slovak, English and every unlisted language select _LANG_EN, and Dutch
        // shares _LANG_DE with German, so no case here selects _LANG_SK.
        switch(Application.systemLanguage.ToString())
        {
            case "Slovak":
                _iDeviceLanguage = _LANG_EN;
                break;
            case "English":
                _iDeviceLanguage = _LANG_EN;
                break;
            case "Dutch":
                _iDeviceLanguage = _LANG_DE;
                break;
            case "French":
                _iDeviceLanguage = _LANG_FR;
                break;
            case "German":
                _iDeviceLanguage = _LANG_DE;
                break;
            case "Italian":
                _iDeviceLanguage = _LANG_IT;
                break;
            case "Portuguese":
                _iDeviceLanguage = _LANG_PT;
                break;
            case "Spanish":
                _iDeviceLanguage = _LANG_ES;
                break;
            default:
                _iDeviceLanguage = _LANG_EN;
                break;
        }
    }

    /// <summary>
    /// Allocates a new table on each call, then, for each language row i, copies element i of each
    /// asset array into that text's column. Several columns share a source.
    /// _TEXT_A_JUMP_20_OBSTACLES, _TEXT_A_RUN_200_METERS and _TEXT_A_GAIN_150_COINS_ONE_RUN reuse
    /// the X-count arrays, as do their _P_ twins. _TEXT_CONTINUE_RUN and _TEXT_A_CONTINUE_RUN both
    /// read _sContinueRun. Every array read here needs at least _iTotalSupportLanguages entries, or
    /// the indexing throws.
    /// </summary>
    private void initVar()
    {
        _sAllTexts = new string[_configTexts.textProperies._iTotalSupportLanguages, _configTexts.textProperies._iTotoalTexts];
        for (int i = 0; i < _configTexts.textProperies._iTotalSupportLanguages; i++)
        {
            _sAllTexts[i, _TEXT_RESTART] = _configTexts._sRestart[i];
            _sAllTexts[i, _TEXT_INSTRUCTIONS] = _configTexts._sInstructions[i];
            _sAllTexts[i, _TEXT_SHOP] = _configTexts._sShop[i];
            _sAllTexts[i, _TEXT_ACHIEVEMENTS] = _configTexts._sAchievements[i];
            _sAllTexts[i, _TEXT_PAUSE] = _configTexts._sPause[i];
            _sAllTexts[i, _TEXT_CONTROLS_TOUCH] = _configTexts._sControlsTouch[i];
            _sAllTexts[i, _TEXT_SKINS] = _configTexts._sSkins[i];
            _sAllTexts[i, _TEXT_UPGRADE] = _configTexts._sUpgrades[i];
            _sAllTexts[i, _TEXT_CLAIM] = _configTexts._sClaim[i];
            _sAllTexts[i, _TEXT_COINS] = _configTexts._sCoins[i];
            _sAllTexts[i, _TEXT_YOU_GAIN] = _configTexts._sYouGain[i];
            _sAllTexts[i, _TEXT_SAVE_ME] = _configTexts._sSaveMe[i];
            _sAllTexts[i, _TEXT_CONTINUE_RUN] = _configTexts._sContinueRun[i];
            _sAllTexts[i, _TEXT_YOU_TRIP] = _configTexts._sYouTrip[i];
            _sAllTexts[i, _TEXT_YOU_BANG] = _configTexts._sYouBang[i];
            _sAllTexts[i, _TEXT_YOU_CRASH] = _configTexts._sYouCrash[i];                 
            _sAllTexts[i, _TEXT_REALLY_QUIT] = _configTexts._sReallyQuit[i];
            _sAllTexts[i, _TEXT_LEVEL] = _configTexts._sLevel[i];
            _sAllTexts[i, _TEXT_COMPLETED] = _configTexts._sCompleted[i];
            _sAllTexts[i, _TEXT_SCORE] = _configTexts._sScore[i];
            _sAllTexts[i, _TEXT_GAME_OVER] = _configTexts._sGameOver[i];
            _sAllTexts[i, _TEXT_NEW_RECORD] = _configTexts._sNewRecord[i];
            _sAllTexts[i, _TEXT_WIN] = _configTexts._sWin[i];
            _sAllTexts[i, _TEXT_LOSE] = _configTexts._sLose[i];
            _sAllTexts[i, _TEXT_TRY_AGAIN] = _configTexts._sTryAgain[i];
            _sAllTexts[i, _TEXT_BEST_SCORE] = _configTexts._sBestScore[i];
            _sAllTexts[i, _TEXT_POINTS] = _configTexts._sPoints[i];
            _sAllTexts[i, _TEXT_A_RUN_X_METERS] = _configTexts._sRunXmeters[i];
            _sAllTexts[i, _TEXT_A_CLAIM_X_COINS] = _configTexts._sClaimXcoins[i];
            _sAllTexts[i, _TEXT_A_GAIN_X_COINS] = _configTexts._sGaimXcoins[i];
            _sAllTexts[i, _TEXT_A_GAIN_X_COINS_ONE_RUN] = _configTexts._sGaimXcoinsInOneRun[i];
            _sAllTexts[i, _TEXT_A_RUN_X_PIPES] = _configTexts._sRunXpipes[i];
            _sAllTexts[i, _TEXT_A_RUN_X_TRAINS] = _configTexts._sRunXtrains[i];
            _sAllTexts[i, _TEXT_A_JUMP_X_OBSTACLES] = _configTexts._sJumpXobstacles[i];
            _sAllTexts[i, _TEXT_A_USE_X_JETPACKS] = _configTexts._sUseXjetpacks[i];
            _sAllTexts[i, _TEXT_A_USE_X_MAGNET] = _configTexts._sUseXmagnet[i];
            _sAllTexts[i, _TEXT_A_USE_X_POWERUPS] = _configTexts._sUseXpowerups[i];
            _sAllTexts[i, _TEXT_A_GET_X_BONUS_LEVEL] = _configTexts._sGetXbonusLevel[i];
            _sAllTexts[i, _TEXT_A_BANG_X_TO_HEAD] = _configTexts._sBangXtoHead[i];
            _sAllTexts[i, _TEXT_A_TRIP_X_TIMES] = _configTexts._sTripXtimes[i];
            _sAllTexts[i, _TEXT_A_SPEND_X_COINS] = _configTexts._sSpendXcoins[i];
            _sAllTexts[i, _TEXT_A_BUY_ALL_UPGRADES] = _configTexts._sBuyAllUpgrades[i];
            _sAllTexts[i, _TEXT_A_BUY_ALL_SKINS] = _configTexts._sBuyAllSkins[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH] = _configTexts._sCollectDash[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH_X_TIMES] = _configTexts._sCollectDashXtimes[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH_MASTER] = _configTexts._sCollectDashMaster[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH_MASTER_X_TIMES] = _configTexts._sCollectDashMasterXtimes[i];
            _sAllTexts[i, _TEXT_A_DONT_COLLECT_COINS_FLY] = _configTexts._sDontCollectCoinsInFly[i];
            _sAllTexts[i, _TEXT_A_SLIDE_X_TIMES_ONE_RUN] = _configTexts._sSlideXtimesOneRun[i];
            _sAllTexts[i, _TEXT_A_SLIDE_X_TIMES] = _configTexts._sSlideXtimes[i];
            _sAllTexts[i, _TEXT_A_BANG_TO_HEAD_10_SEC] = _configTexts._sBangToHeadFirst10sec[i];
            _sAllTexts[i, _TEXT_A_TRIP_10_SEC] = _configTexts._sTripFirst10sec[i];
            _sAllTexts[i, _TEXT_A_CONTINUE_RUN] = _configTexts._sContinueRun[i];
            _sAllTexts[i, _TEXT_A_CONTINUE_RUN_X_TIMES] = _configTexts._sContiunueRunXtimes[i];
            // Jetpack is written before magnet although its id, 56, follows magnet's, 55. Each
            // assignment targets its own column, so the order of these lines does not matter.
            _sAllTexts[i, _TEXT_A_UPGRADE_JETPACK] = _configTexts._sUpgradeJetPack[i];
            _sAllTexts[i, _TEXT_A_UPGRADE_MAGNET] = _configTexts._sUpgradeMagnet[i];
            _sAllTexts[i, _TEXT_A_UPGRADE_MULTIPLICATOR] = _configTexts._sUpgradeMultiplicator[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH_4_DAYS] = _configTexts._sCollectDash4days[i];
            _sAllTexts[i, _TEXT_A_COLLECT_DASH_MASTER_4_DAYS] = _configTexts._sCollectDashMaster4Days[i];
            _sAllTexts[i, _TEXT_A_COLLECT_MYSTERY_BOX] = _configTexts._sCollectMysteryBox[i];      
            _sAllTexts[i, _TEXT_A_JUMP_20_OBSTACLES] = _configTexts._sJumpXobstacles[i];
            _sAllTexts[i, _TEXT_A_RUN_200_METERS] = _configTexts._sRunXmeters[i];
            _sAllTexts[i, _TEXT_A_GAIN_150_COINS_ONE_RUN] = _configTexts._sGaimXcoinsInOneRun[i];
            _sAllTexts[i, _TEXT_A_P_RUN_X_METERS] = _configTexts._sRunXmeters_Pause[i];
            _sAllTexts[i, _TEXT_A_P_CLAIM_X_COINS] = _configTexts._sClaimXcoins_Pause[i];
            _sAllTexts[i, _TEXT_A_P_GAIN_X_COINS] = _configTexts._sGaimXcoins_Pause[i];
            _sAllTexts[i, _TEXT_A_P_GAIN_X_COINS_ONE_RUN] = _configTexts._sGaimXcoinsInOneRun_Pause[i];
            _sAllTexts[i, _TEXT_A_P_RUN_X_PIPES] = _configTexts._sRunXpipes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_RUN_X_TRAINS] = _configTexts._sRunXtrains_Pause[i];
            _sAllTexts[i, _TEXT_A_P_JUMP_X_OBSTACLES] = _configTexts._sJumpXobstacles_Pause[i];
            _sAllTexts[i, _TEXT_A_P_USE_X_JETPACKS] = _configTexts._sUseXjetpacks_Pause[i];
            _sAllTexts[i, _TEXT_A_P_USE_X_MAGNET] = _configTexts._sUseXmagnet_Pause[i];
            _sAllTexts[i, _TEXT_A_P_USE_X_POWERUPS] = _configTexts._sUseXpowerups_Pause[i];
            _sAllTexts[i, _TEXT_A_P_GET_X_BONUS_LEVEL] = _configTexts._sGetXbonusLevel_Pause[i];
            _sAllTexts[i, _TEXT_A_P_BANG_X_TO_HEAD] = _configTexts._sBangXtoHead_Pause[i];
            _sAllTexts[i, _TEXT_A_P_TRIP_X_TIMES] = _configTexts._sTripXtimes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_SPEND_X_COINS] = _configTexts._sSpendXcoins_Pause[i];
            _sAllTexts[i, _TEXT_A_P_BUY_ALL_UPGRADES] = _configTexts._sBuyAllUpgrades_Pause[i];
            _sAllTexts[i, _TEXT_A_P_BUY_ALL_SKINS] = _configTexts._sBuyAllSkins_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH] = _configTexts._sCollectDash_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH_X_TIMES] = _configTexts._sCollectDashXtimes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH_MASTER] = _configTexts._sCollectDashMaster_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH_MASTER_X_TIMES] = _configTexts._sCollectDashMasterXtimes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_DONT_COLLECT_COINS_FLY] = _configTexts._sDontCollectCoinsInFly_Pause[i];
            _sAllTexts[i, _TEXT_A_P_SLIDE_X_TIMES_ONE_RUN] = _configTexts._sSlideXtimesOneRun_Pause[i];
            _sAllTexts[i, _TEXT_A_P_SLIDE_X_TIMES] = _configTexts._sSlideXtimes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_BANG_TO_HEAD_10_SEC] = _configTexts._sBangToHeadFirst10sec_Pause[i];
            _sAllTexts[i, _TEXT_A_P_TRIP_10_SEC] = _configTexts._sTripFirst10sec_Pause[i];
            _sAllTexts[i, _TEXT_A_P_CONTINUE_RUN] = _configTexts._sContinueRun_Pause[i];
            _sAllTexts[i, _TEXT_A_P_CONTINUE_RUN_X_TIMES] = _configTexts._sContiunueRunXtimes_Pause[i];
            _sAllTexts[i, _TEXT_A_P_UPGRADE_JETPACK] = _configTexts._sUpgradeJetPack_Pause[i];
            _sAllTexts[i, _TEXT_A_P_UPGRADE_MAGNET] = _configTexts._sUpgradeMagnet_Pause[i];
            _sAllTexts[i, _TEXT_A_P_UPGRADE_MULTIPLICATOR] = _configTexts._sUpgradeMultiplicator_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH_4_DAYS] = _configTexts._sCollectDash4days_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_DASH_MASTER_4_DAYS] = _configTexts._sCollectDashMaster4Days_Pause[i];
            _sAllTexts[i, _TEXT_A_P_COLLECT_MYSTERY_BOX] = _configTexts._sCollectMysteryBox_Pause[i];
            _sAllTexts[i, _TEXT_A_P_JUMP_20_OBSTACLES] = _configTexts._sJumpXobstacles_Pause[i];
            _sAllTexts[i, _TEXT_A_P_RUN_200_METERS] = _configTexts._sRunXmeters_Pause[i];
            _sAllTexts[i, _TEXT_A_P_GAIN_150_COINS_ONE_RUN] = _configTexts._sGaimXcoinsInOneRun_Pause[i];
            // Reads _sContiuneRun, a separate array from the _sContinueRun behind
            // _TEXT_CONTINUE_RUN, so the two texts can differ.
            _sAllTexts[i, _TEXT_LAST_CHANCE] = _configTexts._sContiuneRun[i];
        }
    }

    private void checkStringFormat()
    {
        
    }

    [SerializeField]
    public void loadConfig(TextConfigData _dataTexts)
    {
        // Same steps as init but with a caller-supplied asset. Because _configTexts is now set, a
        // later init keeps this asset instead of loading one from Resources; a null argument
        // leaves initVar nothing to read.
        initDeviceLanguage();
        _configTexts = _dataTexts;
        _bInited = true;
        initVar();
    }

    /// <summary>
    /// Returns the selected language's text for the id, cut at the first '~'. It returns "NaN" when
    /// the language or id is above its limit or the entry is empty. E.g. an entry "Shop~1.5" gives
    /// "Shop".
    /// </summary>
    public string getString(int _iTxtIdx)
    {
        // A text that is literally "NaN" cannot be told apart from this result, and getTextHeight
        // treats both as not found.
        string _sResultStr = "NaN"; // return if translate not found
        if(_iDeviceLanguage > _LANG_TOTAL){ return _sResultStr; }
        if((_iTxtIdx > _TEXT_TOTAL)){ return _sResultStr; }
        // Empty entries count as missing, so a blank text in the asset shows "NaN" rather than an
        // empty label.
        if(_sAllTexts[_iDeviceLanguage, _iTxtIdx].Equals(string.Empty)){ return _sResultStr; }
        _sResultStr = _sAllTexts[_iDeviceLanguage, _iTxtIdx];
        // With no '~' in the entry, Split returns the whole string as split[0], so entries without
        // a suffix come back unchanged.
        string[] split = _sResultStr.Split('~');
        return split[0];
    }

    /// <summary>
    /// Runs the same checks as getString but returns the entry untouched, so "Shop~1.5" stays
    /// whole; getTextHeight relies on getting the suffix this way.
    /// </summary>
    public string getFullString(int _iTxtIdx)
    {
        string _sResultStr = "NaN"; // return if translate not found
        if(_iDeviceLanguage > _LANG_TOTAL){ return _sResultStr; }
        if((_iTxtIdx > _TEXT_TOTAL)){ return _sResultStr; }
        if(_sAllTexts[_iDeviceLanguage, _iTxtIdx].Equals(string.Empty)){ return _sResultStr; }
        _sResultStr = _sAllTexts[_iDeviceLanguage, _iTxtIdx];
        return _sResultStr;
    }

    /// <summary>
    /// Returns the number between the first and second '~' of the entry, parsed in the current
    /// culture's float format. It returns 0 when the lookup gives "NaN", the entry has no '~', or
    /// that part does not parse. E.g. "Shop~1.5" gives 1.5 and "Shop" gives 0.
    /// </summary>
    public float getTextHeight(int _iTxtIdx)
    {
        float _fResult = 0f;
        string _sFullStr = getFullString(_iTxtIdx);
        if(_sFullStr != "NaN")
        {
            string[] split = _sFullStr.Split('~');
            if(split.Length > 1)
            {
                // TryParse sets _fResult to 0 on failure, so an unparsable suffix still yields 0.
                float.TryParse(split[1], out _fResult);
            }
        }
        return _fResult;
    }
}
