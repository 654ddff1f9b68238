/*
 * Colors a tk2d sprite bar for one upgrade step. Init must run first so the sprite is fetched from
 * the same object. SetActive sets the bar to the active or inactive color at once. Show starts a
 * one-time fade from inactive to active. SetPossibleToBuy(true) starts an endless pulse between
 * the backward and forward colors. Both animations step the shared _fColorTime in Update.
 */
using System;
using UnityEngine;

[Serializable]
public class UpgradeBoosterComponents
{
	public GameObject _goSprBar;
	
	public Color _cActive;
	public Color _cInactive;
	public Color _cBackward;
  public Color _cForward;

	public UpgradeBoosterComponents ()
	{
	}
}

public class UpgradeBooster : MonoBehaviour
{
  public UpgradeBoosterComponents _components;
  public eUpgradeAnimState _eState;

	bool _bIsActive = false;
	bool _bUpdateColor = false;
	bool _bPossibleToBuy = false;
  
  /// <summary>
  /// Lerp parameter shared by the fade and the pulse; it grows by 0.025 per frame, so one pass
  /// takes about 40 frames.
  /// </summary>
  float _fColorTime = 0;
  
  tk2dSprite _tk2dSprBar;

	public UpgradeBooster ()
	{
	}

	public void Init()
	{
    _tk2dSprBar = GetComponent<tk2dSprite>();
	}

	public void SetActive( bool _bActive)
	{
    _bIsActive = _bActive;
    if (_bIsActive)
    {
      SetActiveUpgrade();
    }
    else
    {
      SetInactiveUpgrade();
    }
	}

	public void SetPossibleToBuy( bool _bPossible)
	{
		_bPossibleToBuy = _bPossible;
	}

	void Update ()
	{
    updateActivation();
    updatePossibleBuy();
	}

  void updateActivation()
  {
    if (!_bUpdateColor) return;
    _fColorTime += 0.025f;
    _tk2dSprBar.color = Color.Lerp(_components._cInactive, _components._cActive, _fColorTime);
    if (_fColorTime > 1.0f)
    {
      _fColorTime = 0.0f;
      _bUpdateColor = false;
    }
  }

  void updatePossibleBuy()
  {
    if (!_bPossibleToBuy) return;
    // When t reaches 1 it restarts at 0 and the direction flips, so the color swings back and
    // forth: the backward state lerps from _cBackward to _cForward, and the forward state goes the
    // other way.
    if (_fColorTime >= 1.0f)
    {
      _fColorTime = 0.0f;
      if (_eState == eUpgradeAnimState._eBackward)
        _eState = eUpgradeAnimState._eForward;
      else
        _eState = eUpgradeAnimState._eBackward;
    }
    else _fColorTime += 0.025f;
    if (_eState == eUpgradeAnimState._eBackward)
      _tk2dSprBar.color = Color.Lerp(_components._cBackward, _components._cForward, _fColorTime); 
    else _tk2dSprBar.color = Color.Lerp(_components._cForward, _components._cBackward, _fColorTime); 
  }
	
  public void Show()
	{
	  // Show turns off the buy pulse so that only the fade advances _fColorTime; with both flags
	  // on, each would step it every frame.
	  _fColorTime = 0.0f;
	  _bPossibleToBuy = false;
	  _bUpdateColor = true;
    _bIsActive = true;
	}
	
  public void SetActiveUpgrade()
	{
	   _tk2dSprBar.color = _components._cActive;
	}
	
	public void SetInactiveUpgrade()
	{
	   _tk2dSprBar.color = _components._cInactive;
	}

  public bool IsActive()
  {
    return _bIsActive;
  }
}
