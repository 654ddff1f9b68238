/*
 * Scrolls the layered level backdrop and now and then runs a tunnel across it. Each frame, Update
 * moves the background, grass, sky and tunnel left by fixed per-frame amounts while movement is
 * enabled, then steps the tunnel mask colour fade. A tunnel may start only past distance 45 and
 * outside night; it loops a random number of times, fades its mask out, exits, and then blocks new
 * tunnels for a random pause. The flags _bEnableGenerateTunel and _bWait carry this cycle between
 * frames and the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene references and colours set in the inspector: the scrolling layers, the start and end
/// markers for their loops, the tunnel masks with their two fade colours, and the game and night
/// scripts queried for distance and time of day.
/// </summary>
[System.Serializable]
public class BgComponent{

	public GameObject _goBackground;
	public GameObject _goTunel;
	public GameObject _goSky;
	public GameObject _goGrass;

	public tk2dSprite[] _sprBg;
	public tk2dSprite[] _sprFg;

	public GameObject _goStartPos;
	public GameObject _goEndPos;
	public GameObject _goStartTunelRepeat;
	public GameObject _goEndTunelRepeat;
	public GameObject _goStartTunelPos;
	public GameObject _goEndFinalTunelPos;
	public GameObject _goTunelShadow;

	public SceneGame _scrScnGame;

	public tk2dSprite _tk2dTunelMask;
	public tk2dSprite _tk2dTunelMaskAdd;
	public Color _colorEnable;
	public Color _colorDisable;

	public Night _scrNight;
}

public class Background : MonoBehaviour {

	[SerializeField]
	private BgComponent _component;

	[SerializeField]
	private float fSpeed;
	[SerializeField]
	private float fSpeedTunel;
	[SerializeField]
	private float fSpeedSky;
	[SerializeField]
	private float fSpeedGrass;
	[SerializeField]
	private float fSpeedMaskShow;
	[SerializeField]
	private float fSpeedMaskHide;
	private float fTime;

	private TunelMaskState maskState;
	private Color tunelActual;

	public bool _bEnable;
	public bool _bEnableGenerateTunel;
	private bool _bWait;

	/// <summary>
	/// Number of loops the current tunnel makes and how many it has made so far.
	/// </summary>
	public int _iTunelRepeat;
	public int _iTunelRepeatCounter;

	/// <summary>
	/// Bounds of the random pause after a tunnel, in whole seconds.
	/// </summary>
	public int _iWaitMin = 5;
	public int _iWaitMax = 45;

	/// <summary>
	/// A roll from 0 to 99 starts a tunnel only when strictly between these bounds; with 30 and 45
	/// that is 31 to 44, 14 values out of 100, tried each eligible frame.
	/// </summary>
	public int _iTunelRangeMin = 30;
	public int _iTunelRangeMax = 45;

	public float fMaskDelay = 0.2f;

	// Use this for initialization
	void Start () {
		_bEnable = true;
	}

	public void StartMove()
	{
		_bEnable = true;
	}

	public void StopMove()
	{
		_bEnable = false;
	}
	
	// Update is called once per frame
	void Update () {
		updateBackground ();
		UpdateMask ();
	}

	private void updateSky()
	{
		if (!_bEnable) 
			return;
		
		_component._goSky.gameObject.transform.position -= new Vector3 (fSpeedSky, 0, 0);
		
		// Once past the end marker the layer jumps back to the start marker, making an endless
		// loop.
		if (_component._goSky.gameObject.transform.position.x < _component._goEndPos.transform.position.x) 
			_component._goSky.gameObject.transform.position = _component._goStartPos.transform.position;
	}

	private void updateBackground()
	{
		if (!_bEnable) 
			return;
		
		_component._goBackground.gameObject.transform.position -= new Vector3 (fSpeed, 0, 0);

		if(_component._goBackground.gameObject.transform.position.x < _component._goEndPos.transform.position.x)
			_component._goBackground.gameObject.transform.position = _component._goStartPos.transform.position;

		// These layers, and the tunnel, move only while _bEnable is set, because this method
		// returns early otherwise.
		updateGrass ();
		updateSky ();
		updateTunel ();
	}

	private void updateGrass()
	{
		if (!_bEnable) 
			return;
		
		_component._goGrass.gameObject.transform.position -= new Vector3 (fSpeedGrass, 0, 0);
		
		if (_component._goGrass.gameObject.transform.position.x < _component._goEndPos.transform.position.x) 
			_component._goGrass.gameObject.transform.position = _component._goStartPos.transform.position;
	}

	private void updateTunel()
	{
		if (!_bEnableGenerateTunel) 
			GenerateTunel ();
		else
		{
			if (_component._scrNight.IsNight ()) 
				GenerateTunel ();
			else
			{

				_component._goTunel.gameObject.transform.position -= new Vector3 (fSpeedTunel, 0, 0);

				// Each time the tunnel passes the repeat end marker it is put back at the repeat
				// start and the counter rises. With _iTunelRepeat 3, wraps take the counter 1, 2,
				// 3 (the mask starts fading at 3) and then 4; from then on it is above 3, so the
				// tunnel runs on to the final marker and is hidden.
				if (_iTunelRepeatCounter <= _iTunelRepeat)
				{
					if (_component._goTunel.gameObject.transform.position.x < _component._goEndTunelRepeat.transform.position.x) 
					{
						_component._goTunel.gameObject.transform.position = _component._goStartTunelRepeat.transform.position;
						_iTunelRepeatCounter ++;
						if (_iTunelRepeatCounter >= _iTunelRepeat) 
							HideMask ();
					}
				}
				else
				{
					if (_component._goTunel.gameObject.transform.position.x < _component._goEndFinalTunelPos.transform.position.x) 
						HideTunel ();
				}
			}
		}
	}

	private void GenerateTunel()
	{
		if (_bWait)
			return;

		if (_bEnableGenerateTunel)
			return;
		
		if (_component._scrScnGame.GetDistance () < 45f)
			return;

		if (_component._scrNight.IsNight ())
			return;
		
		// Random.Range with integers excludes the upper bound, so the roll is 0 to 99 and the loop
		// count 3 to 9.
		int iRandomNumber = Random.Range (0, 100);
		_bEnableGenerateTunel = iRandomNumber > _iTunelRangeMin && iRandomNumber < _iTunelRangeMax;
		if (_bEnableGenerateTunel) {
			_iTunelRepeat = Random.Range (3, 10);
			_iTunelRepeatCounter = 0;
			_component._goTunel.transform.position = _component._goStartTunelPos.transform.position;
			_component._goTunel.SetActive (_bEnableGenerateTunel);
			_component._goTunelShadow.SetActive (_bEnableGenerateTunel);
			ShowMask ();
		}
	}

	private void HideTunel()
	{
		// _bWait stays set until the coroutine ends, so GenerateTunel returns early during the
		// pause.
		_bWait = true;
		_bEnableGenerateTunel = false;
		_component._goTunel.SetActive (_bEnableGenerateTunel);
		_component._goTunelShadow.SetActive (_bEnableGenerateTunel);
		_component._goTunel.transform.position = _component._goStartTunelPos.transform.position;
		StartCoroutine (WaitForGenerate ());
	}

	IEnumerator WaitForGenerate()
	{
		// The integer overload is used, so the pause is a whole number of seconds from _iWaitMin
		// up to one less than _iWaitMax.
		yield return new WaitForSeconds(Random.Range(_iWaitMin, _iWaitMax));
		_bWait = false;
	}

	public bool IsTunel()
	{
		return _bEnableGenerateTunel;
	}

	private void ShowMask()
	{
	}

	IEnumerator WaitForMask()
	{
		yield return new WaitForSeconds(fMaskDelay);
		maskState = TunelMaskState.show;
	}

	private void HideMask()
	{
		fTime = 0;
		maskState = TunelMaskState.hide;
	}

	/// <summary>
	/// fTime rises by a fixed step each frame and drives the colour blend; when it reaches 1 the
	/// final colour is kept in tunelActual, which is the starting colour for the next hide, and the
	/// fade stops.
	/// </summary>
	private void UpdateMask()
	{
		if (maskState == TunelMaskState.none) 
			return;

		if (maskState == TunelMaskState.show) 
		{
			fTime += fSpeedMaskShow;
			_component._tk2dTunelMask.color = Color.Lerp(_component._colorDisable, _component._colorEnable, fTime);
			_component._tk2dTunelMaskAdd.color = Color.Lerp(_component._colorDisable, _component._colorEnable, fTime);
		} 
		else 
		{
			fTime += fSpeedMaskHide;
			_component._tk2dTunelMask.color = Color.Lerp(tunelActual, _component._colorDisable, fTime);
			_component._tk2dTunelMaskAdd.color = Color.Lerp(tunelActual, _component._colorDisable, fTime);
		}

		if (fTime >= 1) 
		{
			tunelActual = _component._tk2dTunelMask.color;
			maskState = TunelMaskState.none;
		}
	}
}
