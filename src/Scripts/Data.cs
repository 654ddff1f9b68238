/*
 * Stores the player's coins, distance, booster levels, characters, achievements, sound settings
 * and message progress in PlayerPrefs under fixed keys. Each loader returns a default when its key
 * was never written. Flags are kept as the ints 1 and 0. Encrypt is a separate helper that
 * AES-encrypts the part of a string after a given index and leaves the part before it readable.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// The saved game, kept in PlayerPrefs
/// </summary>
public static class Data
{
	/// <summary>
	/// Keys ending in an underscore are prefixes joined with an int index. For example,
	/// "character_state_" + 2 gives the key "character_state_2", so each character or achievement
	/// type gets its own entry.
	/// </summary>
	private const string _sCoins			= "coins";
	private const string _sDistance			= "distance";
	private const string _sJetpackLevel		= "jetpack_level";
	private const string _sMultiplLevel		= "multiplicator_level";
	private const string _sMagnetLevel		= "magnet_level";
	private const string _sCharacterState	= "character_state_";
	private const string _sCharacterSelected= "character_selected";
	private const string _sAchievement		= "achievement_";
	private const string _sAchievementGone	= "achievement_gone_";
	private const string _sAchievementProg	= "achievement_progress_";
	private const string _sAchievementLevel	= "achievement_level";
	private const string _sMusic			= "music";
	private const string _sSounds			= "sounds";
	private const string _sMessage			= "message";
	private const string _sLetter			= "letter";
	private const string _sDate				= "date";

	// [{ coins and distance
	public static void SaveCoins(int _iCoins)				{ PlayerPrefs.SetInt(_sCoins, _iCoins); }
	/// <summary>
	/// Coins, distance and booster levels all read as 0 until first saved.
	/// </summary>
	public static int LoadCoins()							{ return PlayerPrefs.GetInt(_sCoins, 0); }
	public static void SaveDistance(float _fDistance)		{ PlayerPrefs.SetFloat(_sDistance, _fDistance); }
	public static float LoadDistance()						{ return PlayerPrefs.GetFloat(_sDistance, 0f); }
	// }]

	// [{ boosters' upgrade levels
	public static void SaveJetpackLevel(int _iLevel)		{ PlayerPrefs.SetInt(_sJetpackLevel, _iLevel); }
	public static int LoadJetpackLevel()					{ return PlayerPrefs.GetInt(_sJetpackLevel, 0); }
	public static void SaveMultiplicatorLevel(int _iLevel)	{ PlayerPrefs.SetInt(_sMultiplLevel, _iLevel); }
	public static int LoadMultiplicatorLevel()				{ return PlayerPrefs.GetInt(_sMultiplLevel, 0); }
	public static void SaveMagnetLevel(int _iLevel)			{ PlayerPrefs.SetInt(_sMagnetLevel, _iLevel); }
	public static int LoadMagnetLevel()						{ return PlayerPrefs.GetInt(_sMagnetLevel, 0); }
	// }]

	// [{ characters: eCharacterState by character, and the selected one
	public static void SaveCharacterState(int _iCharacter, int _iState)	{ PlayerPrefs.SetInt(_sCharacterState + _iCharacter, _iState); }
	/// <summary>
	/// A character that was never saved reads as locked. The stored int is an eCharacterState
	/// value.
	/// </summary>
	public static int LoadCharacterState(int _iCharacter)	{ return PlayerPrefs.GetInt(_sCharacterState + _iCharacter, (int)eCharacterState._eLock); }
	public static void SaveCharacterSelected(int _iCharacter)	{ PlayerPrefs.SetInt(_sCharacterSelected, _iCharacter); }
	/// <summary>
	/// With no saved choice, the boy hero's index is selected.
	/// </summary>
	public static int LoadCharacterSelected()				{ return PlayerPrefs.GetInt(_sCharacterSelected, (int)ECharacter.HERO_BOY_INDEX); }
	// }]

	// [{ achievements: unlocked (finished), gone (reward claimed), progress, and the achievement level
	public static void SaveAchievement(int _iType)			{ PlayerPrefs.SetInt(_sAchievement + _iType, 1); }
	public static void ResetAchievement(int _iType)			{ PlayerPrefs.SetInt(_sAchievement + _iType, 0); }
	public static bool IsAchievementUnlock(int _iType)		{ return PlayerPrefs.GetInt(_sAchievement + _iType, 0) == 1; }
	public static void SaveAchievementGone(int _iType)		{ PlayerPrefs.SetInt(_sAchievementGone + _iType, 1); }
	public static void ResetAchievementGone(int _iType)		{ PlayerPrefs.SetInt(_sAchievementGone + _iType, 0); }
	public static bool IsAchievementGone(int _iType)		{ return PlayerPrefs.GetInt(_sAchievementGone + _iType, 0) == 1; }
	public static void SaveAchievementProgress(int _iType, int _iValue)	{ PlayerPrefs.SetInt(_sAchievementProg + _iType, _iValue); }
	public static int LoadAchievementProgress(int _iType)	{ return PlayerPrefs.GetInt(_sAchievementProg + _iType, 0); }
	public static void SaveAchievementLevel(int _iLevel)	{ PlayerPrefs.SetInt(_sAchievementLevel, _iLevel); }
	public static int LoadAchievementLevel()				{ return PlayerPrefs.GetInt(_sAchievementLevel, 0); }
	// }]

	// [{ settings, on by default
	public static void SaveMusicSettings(bool _bEnable)		{ PlayerPrefs.SetInt(_sMusic, _bEnable ? 1 : 0); }
	/// <summary>
	/// Music and sounds default to 1, so both start enabled before the player changes them.
	/// </summary>
	public static bool LoadMusicSettings()					{ return PlayerPrefs.GetInt(_sMusic, 1) == 1; }
	public static void SaveSoundsSettings(bool _bEnable)	{ PlayerPrefs.SetInt(_sSounds, _bEnable ? 1 : 0); }
	public static bool LoadSoundsSettings()					{ return PlayerPrefs.GetInt(_sSounds, 1) == 1; }
	// }]

	// [{ the DASH / MASTER message: the word, the next letter, and the day they were collected on
	public static void SaveMessage(int _iMessage)			{ PlayerPrefs.SetInt(_sMessage, _iMessage); }
	/// <summary>
	/// The word and letter indices both start at 0.
	/// </summary>
	public static int LoadMessage()							{ return PlayerPrefs.GetInt(_sMessage, 0); }
	public static void SaveLetter(int _iLetter)				{ PlayerPrefs.SetInt(_sLetter, _iLetter); }
	public static int LoadLetter()							{ return PlayerPrefs.GetInt(_sLetter, 0); }
	public static void SaveDate(string _sNewDate)			{ PlayerPrefs.SetString(_sDate, _sNewDate); }
	public static string GetDate()							{ return PlayerPrefs.GetString(_sDate, string.Empty); }
	// }]

	/// <summary>
	/// AES encryption of a text to base64: the key and the vector are hashed from their strings,
	/// the key cut to _iSecurity bits; the text from its _iStart-th character on is encrypted, the part before stays plain
	/// </summary>
	public static string Encrypt(string _sText, string _sKey, string _sVector, int _iSecurity, int _iStart)
	{
		using (Aes _aes = Aes.Create())
		{
			// The key is the SHA-256 of the UTF-8 key string cut to _iSecurity / 8 bytes. For
			// example, 256 gives all 32 bytes and 128 gives the first 16. A value that is not 128,
			// 192 or 256 makes either the segment or the AES key setter throw.
			_aes.Key = new ArraySegment<byte>(SHA256.HashData(Encoding.UTF8.GetBytes(_sKey)), 0, _iSecurity / 8).ToArray();
			// The IV is the first 16 bytes of the SHA-256 of the vector string, matching AES's
			// block size.
			_aes.IV = new ArraySegment<byte>(SHA256.HashData(Encoding.UTF8.GetBytes(_sVector)), 0, 16).ToArray();
			// _iStart must lie between 0 and the text length, or Substring throws. A value of 0
			// encrypts the whole text.
			byte[] _bytes = Encoding.UTF8.GetBytes(_sText.Substring(_iStart));
			// EncryptCbc pads with PKCS7 by default. For example, "abcdef" with _iStart 3 encrypts
			// the 3 bytes "def" into one 16-byte block, giving "abc" followed by 24 Base64
			// characters.
			return _sText.Substring(0, _iStart) + Convert.ToBase64String(_aes.EncryptCbc(_bytes, _aes.IV));
		}
	}
}
