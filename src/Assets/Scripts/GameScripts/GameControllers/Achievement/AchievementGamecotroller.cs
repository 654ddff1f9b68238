/*
 * Tracks progress for the achievement pack selected by the saved achievement level. ReloadLocal
 * builds an AchievemetData entry for each type in the pack. Each entry takes its target and mode
 * from the config and its progress and unlock flag from saved data, and an unlock is saved for any
 * entry whose stored progress already meets its rule. The public increment methods find an entry
 * that is not yet achieved and add progress. They save the progress, save an unlock once the
 * target is met, and call ReloadLocal so the cached entries match saved data again.
 */
using System;
using UnityEngine;

/// <summary>
/// Runtime record for one achievement type: pack mode 0 makes it incremental, so progress must
/// reach _iValue; otherwise any progress above 0 unlocks it.
/// </summary>
[Serializable]
public class AchievemetData
{
  public bool _bIncremental;
  public int _iValue;
  public int _iCollectedValue;
  public AchievementType _eType = AchievementType.none;
  public bool _bAchieve;

  public AchievemetData()
  {
		_bIncremental = false;
		_iValue = 0;
    _iCollectedValue = 0;
		_eType = AchievementType.none;
		_bAchieve = false;
  }

  public void Init()
  {
		_bIncremental = false;
		_iValue = 0;
		_iCollectedValue = 0;
		_eType = AchievementType.none;
		_bAchieve = false;
  }

  /// <summary>
  /// The finalizer only resets fields of an object that is being collected and does not touch saved
  /// data.
  /// </summary>
  ~AchievemetData()
  {
		_bIncremental = false;
		_iValue = 0;
		_iCollectedValue = 0;
    _eType = AchievementType.none;
		_bAchieve = false;
  }
}

public class AchievementGamecotroller : MonoBehaviour
{
  int _iAchievementLevel;
  bool _IsIncremental;

	AppController _appController;
	AchievemetPack _actualPack;
  AchievemetData[] _achievementData;


  public AchievementGamecotroller ()
	{
	}

	public void Init(AppController _AppController)
	{
		_appController = _AppController;
		Reload();
	}

  void loadAchievementLevel()
  {
    _iAchievementLevel = Data.LoadAchievementLevel();
  }
  
  public void Reload()
  {
		ReloadLocal();
	}

  void ReloadLocal()
  {
    loadAchievementLevel();
    // The saved level is used directly as an index into the config's packs, so it must be a valid
    // index there.
    _actualPack = _appController.GetConfigGame()._achievements.packs[_iAchievementLevel]; 
		_achievementData = new AchievemetData[_actualPack.type.Length];
		for ( int i = 0; i < _achievementData.Length; i++ )
		{
			if ( _achievementData[i] == null )
				_achievementData[i] = new AchievemetData();
		}
		// value, mode and type are read as parallel arrays, where index i of each describes one
		// achievement.
		for ( int i = 0; i < _actualPack.value.Length; i++ )
		{
			_achievementData[i]._iValue = _actualPack.value[i];
			if (_actualPack.mode[i] == 0 )
				_achievementData[i]._bIncremental = true;
			_achievementData[i]._eType = _actualPack.type[i];
			_achievementData[i]._iCollectedValue = Data.LoadAchievementProgress( (int)_achievementData[i]._eType);
			_achievementData[i]._bAchieve = Data.IsAchievementUnlock( (int)_achievementData[i]._eType);
			if ( !_achievementData[i]._bAchieve)
			{
				if ( _achievementData[i]._bIncremental )
				{
					// Catches progress saved earlier: for example, a target of 100 with 100 stored
					// progress unlocks here. A non-incremental type unlocks on any stored progress
					// above 0.
					if ( _achievementData[i]._iCollectedValue >= _achievementData[i]._iValue)
					{
						if ( _achievementData[i]._eType == AchievementType.gain_X_coins_in_one_run)
						{
							Debug.Log ( "_achievementData[i]._iCollectedValue: "+_achievementData[i]._iCollectedValue);
							Debug.Log ( "_achievementData[i]._iValue: "+_achievementData[i]._iValue);
						}
						_achievementData[i]._bAchieve = true;
						Data.SaveAchievement( (int)_achievementData[i]._eType);
					}
				}
				else
				{
					if ( _achievementData[i]._iCollectedValue > 0)
					{
						_achievementData[i]._bAchieve = true;
						Data.SaveAchievement( (int)_achievementData[i]._eType);
					}
				}
			}
		}
	}
	
	public void IncrementalAchievement( AchievementType type, int value)
	{
		// Only an entry of this type that is not yet achieved and whose mode matches is accepted;
		// otherwise the call does nothing.
		if (!IsEnable( type, true ))
			return;

		AchievemetData data = GetData( type);
		data._iCollectedValue += value;
		Data.SaveAchievementProgress( (int)type, data._iCollectedValue);
		// Progress is saved first, and the unlock is saved once the total reaches the target; for
		// example, 80 plus 30 against a target of 100 saves 110 and the unlock.
		if ( data._iCollectedValue >= data._iValue )
		{
			Data.SaveAchievement( (int)type);
		}
		// Rebuilding from saved data refreshes _bAchieve, so IsEnable rejects later calls for an
		// unlocked type.
		ReloadLocal();
	}
	
	public void NonIncrementalAchievement( AchievementType type)
	{
		if (!IsEnable( type, false ))
			return;

		Data.SaveAchievement( (int)type);
		ReloadLocal();
	}

	public void NonIncrementalAchievement( AchievementType type, int value)
	{
		if (!IsEnable( type, false ))
			return;

		AchievemetData data = GetData( type);
		// Unlocks only when the reported value meets the target in a single call; for example, 450
		// against a target of 500 is ignored and nothing is stored.
		if ( value < data._iValue)
			return;
		
		Data.SaveAchievement( (int)type);
		ReloadLocal();
	}
	

	bool IsEnable( AchievementType type, bool incremental)
	{
		// If a type appears more than once in the pack, any unachieved entry of the requested mode
		// enables it.
		foreach ( AchievemetData data in _achievementData )
		{
			if ( data._eType == type && !data._bAchieve )
			{
				if ( data._bIncremental == incremental)
				return true;
			}
		}
		return false;
	}
	
  AchievemetData GetData( AchievementType type)
  {
			// Returns the first entry of the type, or null when the pack does not contain it; the
			// callers here reach it only after IsEnable has found the type.
			foreach ( AchievemetData data in _achievementData )
		{
      if ( data._eType == type )
        return data;
    }
		return null;
  }

	public void Run100m(){

	}

  public void Achieve( AchievementType type , int iValue)
  {

  }

  // one icrease
  public void IncAchievement(AchievementType[] type)
  {
    // The chosen entry is the first unachieved one that matches any listed type, in list order, so
    // each call moves only one achievement forward.
    AchievemetData _data = IsAchievementEnable( type);
    if (_data == null) return;
    if (_data._bAchieve) return;
    if (_data._bIncremental)
    {
      _data._iCollectedValue++;
      Data.SaveAchievementProgress( (int)_data._eType, _data._iCollectedValue);
      if (_data._iCollectedValue >= _data._iValue)
      {
				Data.SaveAchievement( (int)_data._eType);
      }
    }
    else
    {
      // Non-incremental entries unlock on the first increment, whatever _iValue is.
      _data._iCollectedValue ++;   			
      Data.SaveAchievementProgress( (int)_data._eType, _data._iCollectedValue);
			Data.SaveAchievement( (int)_data._eType);
    }
    ReloadLocal();
  }
  
  public void IncAchievement(AchievementType[] type, int[] value)
  {
    AchievemetData _data = IsAchievementEnable( type);
    if (_data == null) return;
    if (_data._bAchieve) return;
    if (_data._bIncremental)
    {
      // The amount is taken from value at the position of the matched type in type; for example,
      // types {A, B} with values {3, 7} add 7 when B is the entry found. With a repeated type, the
      // value at its first position is used.
      _data._iCollectedValue += value[Array.IndexOf(type, _data._eType)];
      Data.SaveAchievementProgress( (int)_data._eType, _data._iCollectedValue);
      if (_data._iCollectedValue >= _data._iValue)
      {
        Data.SaveAchievement( (int)_data._eType);
      }
    }
    else
    {
      _data._iCollectedValue += value[Array.IndexOf(type, _data._eType)];   
			Data.SaveAchievementProgress( (int)_data._eType, _data._iCollectedValue);
      Data.SaveAchievement( (int)_data._eType);
    }
    ReloadLocal();
  }

  /// <summary>
  /// Returns the entry itself, or null; when several entries are open, the order of the given types
  /// decides which one is returned.
  /// </summary>
  AchievemetData IsAchievementEnable( AchievementType[] type)
  {
    for (int i = 0; i < type.Length; i++)
    {
      for (int j = 0; j < _achievementData.Length; j++)
      {
        if (type[i] == _achievementData[j]._eType && !_achievementData[j]._bAchieve)
        {
          return _achievementData[j];
        }
      }
    }
    return null;
  }
  
  public void UseBooster()
  {
    // Both listed types are the magnet one, so each call advances only that achievement, by one.
    IncAchievement( new AchievementType[]
          { AchievementType.use_X_magnets,
            AchievementType.use_X_magnets});
  }
  
  public void Shop()
  {
		// The first listed type that is still unachieved in the pack gets the single increment,
		// and double coins is checked before upgrade_your_Jetacks.
		IncAchievement( new AchievementType[]
		     { AchievementType.upgrade_your_Double_coins,
			   AchievementType.upgrade_your_Jetacks,
			   AchievementType.upgrade_your_Double_coins});
  }
  
  void UnlockAchievement( AchievementType type)
  {
  }
}
