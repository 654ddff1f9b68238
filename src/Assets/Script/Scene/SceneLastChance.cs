/*
 * Runs the last-chance scene: a countdown, drawn as a two-half clock dial, during which the player
 * can still buy a continue before the scene controller forces game over. ShowWithDelay and Show
 * reset the dial and texts through SetSceneProperty and SetTexts. Only ShowWithDelay starts the
 * countdown, after GetShowTime seconds, by setting the flag that Update checks every frame. When
 * the remaining time reaches zero the flag is cleared, so GameOverForced is called once per run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastChanceComponents
{
	public ButtonFuncion 	_scrBtnBack;
	public ButtonFuncion 	_scrBtnBuy;

	public EasyFontTextMesh _fntTitle;
	public EasyFontTextMesh _fntCost;
	public EasyFontTextMesh _fntCoins;

	public UniversalAVComponents _scrUnvWindow;

	public GameObject _goSprClockLight;
	public GameObject _goSprClockDark;

	public tk2dSprite _tkSprClockLight;
	public tk2dSprite _tkSprClockDark;

	public Color green;
	public Color orange;
	public Color red;
}

public class SceneLastChance : Scene 
{
	[SerializeField]
	private LastChanceComponents _components;

	private bool _bUpdateTime;
	private float _fTimeElapsed;
	/// <summary>
	/// Both timers start at 10 seconds: _fTimeToBuyContinue is the full span used for the dial
	/// fraction, while _fTimeToBuyContinueDefault counts down to zero and ends the scene.
	/// </summary>
	private float _fTimeToBuyContinue = 10;
	private float _fTimeToBuyContinueDefault = 10;

	public override void Init(AppController _controller)
	{
		base.Init(_controller);
			
		initVars();
		initComponents();
		initScripts();
	}

	private void initVars()
	{
		SetReverseAnimation(false);
	}

	private void initComponents()
	{}

	private void initScripts()
	{
		_components._scrBtnBack.Init();
		_components._scrBtnBuy.Init();

		_components._scrUnvWindow.Init();
		RegisterAnimationElement(_components._scrUnvWindow);

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay(IsReverse());
	}

	private void SetTexts()
	{
		_components._fntTitle.Text 	= _appController.GetConfigTexts().getString(TEXTS_ID.SCENE_LAST_CHANCE_TITLE);
		_components._fntTitle.Size 	= _appController.GetConfigTexts().getTextHeight(TEXTS_ID.SCENE_LAST_CHANCE_TITLE);

		_components._fntCoins.Text 	= string.Empty + Data.LoadCoins();
	}

	public void SetSceneProperty()
	{
		// Both dial halves start at 180 degrees with only the light half visible, matching the
		// first frame of updateTime.
		_components._goSprClockLight.transform.rotation = Quaternion.Euler(0, 0, 180);
		_components._goSprClockDark.transform.rotation 	= Quaternion.Euler(0, 0, 180);

		_components._goSprClockLight.transform.localScale 	= Vector3.one;
		_components._goSprClockDark.transform.localScale 	= Vector3.zero;
		_fTimeElapsed						= 0;


		_fTimeToBuyContinue 				= 10;
		_fTimeToBuyContinueDefault 			= 10;
	}

	void Update()
	{ updateTime(); }
	
	private void updateTime()
	{
		if(!_bUpdateTime) { return; }

		float fTime = Time.deltaTime;
		// Clamp the remaining time at zero so a large frame delta cannot push it negative.
		if(_fTimeToBuyContinueDefault > 0)
		{
			if(_fTimeToBuyContinueDefault - fTime > 0)
			{ _fTimeToBuyContinueDefault -= fTime; }
			else
			{ _fTimeToBuyContinueDefault = 0; }
		}

		int 	iTime = (int)Mathf.Round(_fTimeToBuyContinueDefault);

		_fTimeElapsed += Time.deltaTime;
		float 	fVal = _fTimeElapsed/_fTimeToBuyContinue;
		if(fVal > 1) { fVal = 1; }

		// A dial fraction from 0 to 0.5 turns the light half from -180 to -360 degrees; after the
		// halfway swap the dark half turns from -540 to -720. Example: 7.5 s elapsed of 10 gives
		// 0.75 and -630 degrees.
		if(fVal < 0.5f)
		{
			_components._goSprClockLight.transform.rotation = Quaternion.Euler(0, 0, -fVal*360 - 180);
		}
		else
		{
			// The swap runs once, on the first frame past halfway, while the light half still has
			// a nonzero scale.
			if(_components._goSprClockLight.transform.localScale.x > 0)
			{
				_components._goSprClockLight.transform.localScale 	= Vector3.zero;
				_components._goSprClockDark.transform.localScale 	= Vector3.one;
			}

			_components._goSprClockDark.transform.rotation	= Quaternion.Euler(0, 0, -fVal*360 - 360);
			fVal -= 0.5f;
		}

		if(_fTimeToBuyContinueDefault <= 0)
		{
			_bUpdateTime = false;
			_appController.GetSceneController().GameOverForced();
		}
	}

	public override void ShowWithDelay(float _fDelay)
	{
		SetSceneProperty();
		SetTexts();

		base.ShowWithDelay(_fDelay);
		StartCoroutine(WaitForTimer());
	}

	IEnumerator WaitForTimer()
	{
		yield return new WaitForSeconds(GetShowTime());
		_bUpdateTime = true;
	}
	
	public override void Show()
	{
		SetSceneProperty();
		SetTexts();

		Activate();
		base.Show();
		ShowAllElements();
	}

	public override void Hide()
	{
		HideAllElements();
		base.Hide();
	}
}
