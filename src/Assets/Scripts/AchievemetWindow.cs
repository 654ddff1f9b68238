/*
 * Shows one level's group of achievements and reports whether the group is finished. SetWindow
 * stores three parallel arrays (type, target value, reward) and feeds entry i of each to the i-th
 * achievement view, then asks every view to reload its state. A locked-mask object is shown or
 * hidden to mark whether the level is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievemetWindow : MonoBehaviour
{
	public AchievemetWindowComponents _components;
	private AppController _appController;

	private bool _bIsUnlocked;
	private float _fTimeColor;

	private tk2dSlicedSprite _tk2dSprMask;

	public int[] _iValue;
	public int[] _iReward;
	public AchievementType[] _eType;

	public void Init (AppController _AppController, int _iOrder)
	{
		_appController = _AppController;

		// A zero-based order becomes a one-based, lower-cased title, so order 0 gives "level 1".
		_components._fntTitle.Text = ("Level " + (_iOrder + 1)).ToLower();

	}

	public bool SetWindow(AchievementType[] _type, int[] _ivalue, int [] _ireward)
	{
		_eType = _type;
		_iValue = _ivalue;
		_iReward = _ireward;

		return initAchievements ();
	}

	/// <summary>
	/// The arrays are read by the view index, so each must hold at least as many entries as there
	/// are views. The result is true only when Data reports every type as unlocked or gone, and
	/// true when there are no views.
	/// </summary>
	private bool initAchievements()
	{
		bool _bComplete = true;

		for (int i = 0; i < _components._scrAchievements.Length; i++) 
		{
			_components._scrAchievements [i].Init (_appController);
			_components._scrAchievements [i].SetProperties (_eType [i], _iValue [i], _iReward [i]);
			_bComplete &= (Data.IsAchievementUnlock ((int)_eType [i]) || Data.IsAchievementGone ((int)_eType [i]));
		}
		// The result of this reload is dropped; the returned value comes from Data alone.
		Reload ();

		return _bComplete;
	}

	public bool Reload()
	{
		bool _bComplete = true;
		for (int i = 0; i < _components._scrAchievements.Length; i++) 
		{
			_components._scrAchievements[i].ReloadState();
			_bComplete &= _components._scrAchievements[i].IsAchieveOrGone();
		}
		return _bComplete;
	}

	/// <summary>
	/// Stops at the first enabled view; false when there are no views.
	/// </summary>
	public bool IsSomeEnable()
	{
		for (int i = 0; i < _components._scrAchievements.Length; i++) 
		{
			if (_components._scrAchievements[i].IsEnable()) 
			{
				return true;	 
			}
		}
		return false;
	}



	public void SetLock(bool _bUnlock)
	{
		if (_bUnlock) Unlock();
		else
			Lock ();
	}

	private void Unlock()
	{
		_components._goLockedMask.SetActive (false);
	}

	private void Lock()
	{
		_components._goLockedMask.SetActive (true);
	}
}
