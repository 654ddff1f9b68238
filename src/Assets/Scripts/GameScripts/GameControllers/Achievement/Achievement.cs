/*
 * One row in the achievements list. Init stores the app controller, sets up the claim button and
 * sends its tk2d messages to the button controller's object. SetProperties fills the description
 * from the config text for the achievement type and sets the reward amount. ReloadState reads from
 * saved data whether the achievement is unlocked and whether it is gone. It then shows one of
 * three looks: gone shows the lock object, unlocked and not gone shows the unlock object, and
 * otherwise the mask and a text-only reward appear.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementComponents
{
  public ButtonFuncion _scrBtnClaim;
  public EasyFontTextMesh _fntTitle;
  public EasyFontTextMesh _fntReward;
  public EasyFontTextMesh _fntDescription;
  public EasyFontTextMesh _fntTxtOnly;
	
	public GameObject _goUnlock;
	public GameObject _goLock;
  public GameObject _goMask;
  public GameObject _goTextOnly;
}

public class Achievement : MonoBehaviour
{
  public AchievementComponents _components;

	bool _bIsAchieve;
	bool _bIsGone = false;

  int _iMyID;
	int _iReward;

  AppController _appController;
  AchievementType _eType;

	ButtonFuncion _scrBtnClaim;

	public Achievement()
	{
	}
	
	public void Init( AppController _AppController )
	{
		_appController = _AppController;
		initComponent();
	}

	void initComponent()
	{
		_scrBtnClaim = _components._scrBtnClaim;
		_scrBtnClaim.Init();
    _scrBtnClaim.gameObject.transform.GetComponent<tk2dUIItem>().sendMessageTarget = _appController.GetButtonController().gameObject;
	}
		
	public void SetProperties( AchievementType _type, int _ivalue, int _ireward)
	{
		_eType = _type;
		_iReward = _ireward;
		String _sTitle = _appController.GetConfigTexts().getString((int)_type);
		// A '#' in the config text marks where the target value goes: "run # meters" with value
		// 500 becomes "run 500 meters". Text after a second '#' is dropped, and text without any
		// '#' is used unchanged.
		string[] _strs = _sTitle.Split( '#');
		if ( _strs.Length > 1)
		{
			_sTitle = _strs[0]+_ivalue+_strs[1];
		}
		_components._fntDescription.Size = _appController.GetConfigTexts().getTextHeight((int)_type);
		_components._fntDescription.Text = _sTitle.ToLower();
    _components._fntReward.Text = _ireward.ToString();
	}
	
	void setMyID()
	{
	}
	
	public bool IsAchieve()
	{
		return _bIsAchieve;
	}
	
  public void ReloadState()
  {
    _bIsAchieve = Data.IsAchievementUnlock((int)_eType);
		_bIsGone = Data.IsAchievementGone( (int)_eType);
		// Copies the reward label written by SetProperties, so SetProperties must run before
		// ReloadState.
		_components._fntTxtOnly.Text = _components._fntReward.Text;
		if ( _bIsGone )
		{
			_components._goLock.SetActive(true);
			_components._goUnlock.SetActive(false);
			_components._goMask.SetActive( false);
			_components._goTextOnly.SetActive(false);
		}
		else
		{
			if ( _bIsAchieve ) 
			{
			
				_components._goLock.SetActive(false);
				_components._goUnlock.SetActive(true);
				_components._goMask.SetActive(false);
				_components._goTextOnly.SetActive(false);
			}
			else
			{
				_components._goMask.SetActive(true);
				_components._goLock.SetActive(false);
				_components._goUnlock.SetActive(false);
				_components._goTextOnly.SetActive(true);
			}
		}
  }
	
	public bool IsEnable()
	{
		// True only for an achievement that is unlocked and not gone.
		return _bIsAchieve && !_bIsGone;
	}

	public bool IsAchieveOrGone()
	{
		return _bIsAchieve || _bIsGone;
	}

  /// <summary>
  /// On an Achievement-typed reference this hides object.GetType and returns the achievement type
  /// instead of the runtime type.
  /// </summary>
  public AchievementType GetType()
  {
    return _eType;
  }

  public int GetReward()
  {
    return _iReward;
  }
}
