/*
 * Acts as a hub that other scripts call into. Most public methods forward straight to the
 * character controller or the scene script, so those references must be assigned before any
 * gameplay call arrives. Init only chooses the input mode. StartGame and RestartGame both clear
 * the total distance and reapply the character's game settings. Update polls input each frame only
 * while input is enabled, and ReloadGame tears down active boosters and running sequences.
 */
using UnityEngine;

[System.Serializable]
public class GameComponents
{
	[Header("Main Character")]
	public GameObject _goCharacter;
	public GameObject _goCharacterShadow;
	public GameObject _goMoveableContainer;
}

public class Game : MonoBehaviour 
{
	public GameComponents _components;

	//Input Control///
	private bool _bControlsTouch;
	private bool _bMouseRealTimeDown;
	private bool _bEnableInput; 
	private bool _bEnableRealTimeMouse;

	private bool _bCountDistance;
	private bool _bUpdateDistanceText;

	public float _fDefaultDistancePerSecond;
	private float _fDistancePerSecond;

	private float _fTotalDistance;
	private float _fDistanceTime;

	private Vector2 _v2Fp;   //First touch position
	private Vector2 _v2Lp;   //Last touch position

	private int[,] _iWorld;
	GameConfig _configGame ;
	LevelConfig _configLevel;

	///Scripts 

	public ChacracterController _scrMainCharacter;
	public MoveContainer _scrMoveContainer;
	public SceneGame _scrSceneGame;

    public void Init () 
	{
		initInputControls();
	}
	/// <summary>
	/// Looks up the controller on the character object, replacing whatever was assigned to
	/// _scrMainCharacter.
	/// </summary>
	void initScripts()
	{
		_scrMainCharacter = _components._goCharacter.GetComponent<ChacracterController>();
	}

	void initInputControls()
	{
		// The flag first becomes true on desktop, editor and web players, and the next statement
		// inverts it, so touch input is chosen only on the remaining platforms.
		_bControlsTouch = Application.platform == RuntimePlatform.WindowsPlayer ||
						   Application.platform == RuntimePlatform.WindowsEditor ||
							Application.platform == RuntimePlatform.WindowsWebPlayer ||
							Application.platform == RuntimePlatform.OSXEditor ||
							Application.platform == RuntimePlatform.OSXPlayer ||
							Application.platform == RuntimePlatform.OSXWebPlayer ||
							Application.platform == RuntimePlatform.LinuxPlayer ||
							Application.platform == RuntimePlatform.WebGLPlayer;

        _bControlsTouch = (false == _bControlsTouch);

	}
	public void StartGame ()
	{
        resetVars();
	}
	public void RestartGame()
	{
		resetVars();
	}
	public void ContinueGame()
	{
		_scrMainCharacter.GameSettings();
	}
	public void Free()
	{

	}
    public void Decors()
	{
		_scrSceneGame.Decors();
	}
	public void ReloadGame()
	{

		_scrMainCharacter.DeactivateBoosterMultiCoin();
		_scrMainCharacter.DeactivateBoosterMagnet();
		// The jetpack flag is read through the ChacracterController type rather than this
		// instance, and flight is stopped immediately only when the jetpack was on.
		Debug.Log ("ReloadGame. Jetpack enabled:"+ ChacracterController._bJetpackEnable);
		if (ChacracterController._bJetpackEnable)
		{
			_scrMainCharacter.DeactivateBoosterJetpack();
			_scrSceneGame.StopFlyImmediate();
		}
		// Boosters and both sequence containers are stopped through the scene's component
		// references after the character's own boosters are cleared.
		_scrSceneGame._components._scrBoosters.Stop ();
		_scrSceneGame._components._scrSequenceContainer.StopThis ();
		_scrSceneGame._components._scrFlySequenceContainer.StopThis ();
	}
	/// <summary>
	/// Only the total distance is zeroed here; the distance speed and timer fields keep their
	/// values.
	/// </summary>
	void resetVars()
	{
		_fTotalDistance = 0f;
		_scrMainCharacter.GameSettings();
	}

	public void Pause()
	{
		// Deactivating the character object halts its per-frame updates before StopThis runs.
		_scrMainCharacter.gameObject.SetActive(false);
		_scrMainCharacter.StopThis();
	}
	public void Continue()
	{
		// Mirrors Pause: the object is reactivated first, so StartThis runs on an active object.
		_scrMainCharacter.gameObject.SetActive(true);
		_scrMainCharacter.StartThis();
	}

	public void Fall()
	{
		_scrSceneGame.Fall();
	}

	public void StopFly()
	{
		_scrMainCharacter.StopFly();
	}

	void Update () 
	{
		updateInput();
	}

	bool updateInput()
	{
		// _bEnableInput starts false, so nothing is polled until SetEnableInput(true) is called.
		if (false == IsEnableInput())
		{
			return false;
		}
	
		inputKeyboard();
		if (_bControlsTouch )
		{
			inputTouch();
		}
		else
		{
			// Without touch, the real-time mouse flag decides between press-and-release handling
			// and press-only handling of Fire1.
			if (_bEnableRealTimeMouse == false)
			{
				inputMouse();
			}
			else
			{
				inputMouseRealTime();
			}
		}
		return false;
	}

	void inputKeyboard()
	{
	}
	
	void inputTouch()
	{
	}

	void inputMouse()
	{
		if (Input.GetButtonDown("Fire1"))
		{
		}
		else if (Input.GetButtonUp("Fire1"))
		{
		}
	}

	void inputMouseRealTime()
	{
		if (Input.GetButtonDown("Fire1"))
		{
		}
	}

	void createLevel()
	{
	
	}
	#region publicMethods

	
	
	public bool IsEnableInput()
	{
		return _bEnableInput;
	}
	public void SetEnableInput(bool _bValue)
	{
		_bEnableInput = _bValue;
	}

	public void CharacterJump()
	{
		_scrMainCharacter.Jump();
	}

	public void CharacterSlide()
	{
		_scrMainCharacter.Slide();
	}

	public void CharacterFlyUp()
	{
		_scrMainCharacter.FlyUp();
	}

	public void CharacterFlyDown()
	{
		_scrMainCharacter.FlyDown();
	}
  
    #endregion  
   
   	#region Gameplay


	public void IncCoins(int _iValue)
	{
	}
	public void ActivateBooster(eBoosterType _type)
	{
		_scrSceneGame.ShowBoosterStatusBar(_type);
	}
	public void DeactivateBooster(eBoosterType _type)
	{
		// Each booster type is checked separately, and only the jetpack also ends the scene's
		// flight.
		if (_type == eBoosterType._eMultiCoins)
		{
			_scrMainCharacter.DeactivateBoosterMultiCoin();
		}
		if (_type == eBoosterType._eMagnet)
		{
			_scrMainCharacter.DeactivateBoosterMagnet();
		}
		if (_type == eBoosterType._eJetpact)
		{
			_scrMainCharacter.DeactivateBoosterJetpack();
			_scrSceneGame.StopFly();
		}
	}
	public void StartFly()
	{
		_scrSceneGame.StartFly();
	}
	public void DisableBooster()
	{
		_scrMainCharacter.DeactivateBooster();
	}
	public void GetLetter()
	{
		_scrSceneGame.GetLetter();
	}
	public Collider GetCharacterCollider()
	{
		// Returns the Collider on the character's object, or null if it has none.
		return _scrMainCharacter.GetComponent<Collider>();
	}

	public GameObject GetCharacter()
	{
		return _scrMainCharacter.gameObject;
	}

	public void StartMoveLocalDecor()
	{
		_scrSceneGame.StartUpdateLocalDecor();
	}
	
	#endregion

	#region getsetMethods

	public int GetCollectedCoins()
	{
		return _scrMainCharacter.GetCollectedCoins();
	}
	public void StopSequences()
	{
		_scrSceneGame.StopSequence();
	}

	public bool FallInProgress()
	{
		return _scrSceneGame.FallInProgress();
	}

	public void Reset()
	{
		_scrMainCharacter.Reset();
	}

	public void IncDash()
	{
		_scrSceneGame.IncDash();

	}

	public void IncMaster()
	{
		_scrSceneGame.IncMaster();

	}

	#endregion

}
