/*
 * Bootstraps the app from Awake: it sets startup flags, initialises the config manager, fetches
 * and initialises the music, buttons and scene controllers, then opens the home scene. After that
 * it is the hub the controllers call back into to reach each other and the config data. It owns
 * the input flag that PauseInput flips around scene transitions, and Update polls the back key
 * through it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controllers
{
	[Header("Application Controllers")]
	public GameObject	_goControllerButtons;
	public GameObject	_goControllerCamera;
	public GameObject	_goControllerMusic;
	public GameObject	_goControllerScenes;
}

public class AppController : MonoBehaviour
{
	public AppComponents	_components;
	public Controllers		_controllers;
	private ConfigManager	_configManager;
	private bool			_bEnablePremiumBuild;
	/// <summary>
	/// Gates the per-frame back-key polling in Update; PauseInput keeps it and the buttons
	/// controller's paused flag as opposites.
	/// </summary>
	private bool			_bEnableInput;
	private ButtonsController _scrControllerButtons;
	private CameraController _scrControllerCamera;
	private MusicController	_scrControllerMusic;
	private ScenesController _scrControllerScenes;

	void Awake()
	{
		init();
	}

	void Update()
	{
		if(_bEnableInput) {
			_scrControllerButtons.BackButton();	
		}
	}

	void init()
	{
		// Order matters: the config manager is ready before controllers and scenes initialise, and
		// SetHomeScene needs the scenes controller that initControllers fetches.
		initVars();
		initManager();
		initControllers();
		_scrControllerScenes.SetHomeScene();
	}

	private void ResetSaves()
	{

		Data.SaveJetpackLevel(0);
		Data.SaveMultiplicatorLevel(0);
		Data.SaveMagnetLevel(0);
		Data.SaveCoins(100000);
		Data.SaveCharacterState((int)ECharacter.HERO_BOY_INDEX, 0);
		Data.SaveCharacterState((int)ECharacter.HERO_PANDA_INDEX, 0);
		Data.SaveCharacterState((int)ECharacter.HERO_SKELETON_INDEX, 0);
		Data.SaveCharacterSelected((int)ECharacter.HERO_BOY_INDEX);
		for(int i = 28; i < 62; i++)
		{
			Data.ResetAchievement(i);
			Data.ResetAchievementGone(i);
			Data.SaveAchievementProgress(i, 0);
		}

	}

	void initVars()
	{
		Util._bEnableLogging = false;
		_bEnableInput = true;
		_bEnablePremiumBuild = false;
	}

	void initManager()
	{
		_configManager = _components._goManager.GetComponent<ConfigManager>();
		_configManager.Init();
	}

	void initControllers()
	{
		_scrControllerButtons		= _controllers._goControllerButtons.GetComponent<ButtonsController>();
		_scrControllerCamera		= _controllers._goControllerCamera.GetComponent<CameraController>();
		_scrControllerMusic			= _controllers._goControllerMusic.GetComponent<MusicController>();
		_scrControllerScenes		= _controllers._goControllerScenes.GetComponent<ScenesController>();

		_scrControllerMusic.Init(this);
		_scrControllerButtons.Init(this);
		_scrControllerScenes.Init(this);
	}

	
	/// <summary>
	/// When the app goes to the background during gameplay, this takes the same back action as the
	/// on-screen back button, which moves the game to its pause scene.
	/// </summary>
	void OnApplicationPause(bool _bPause)
	{
		if(_bPause) {
			if(_scrControllerScenes.IsGameScene())
			_scrControllerButtons.ButtonBack();
		}
	}

	/// <summary>
	/// Coroutine started by ScenesController on each scene change; it flips input off for the
	/// delay, then flips it back. Because it toggles rather than assigns, it restores the earlier
	/// state only if no other run toggles it during the wait.
	/// </summary>
	public IEnumerator PauseInput(float _fDelay)
	{
		_bEnableInput = !_bEnableInput;
		_scrControllerButtons.SetInputPaused(!_bEnableInput);
		yield return new WaitForSeconds(_fDelay);
		_bEnableInput = !_bEnableInput;
		_scrControllerButtons.SetInputPaused(!_bEnableInput);
	}

	public bool IsEnableMusic()
	{
		return GetMusicController().IsEnableMusic();
	}

	public bool IsEnableSounds()
	{
		return GetMusicController().IsEnableSounds();
	}

	public void QuitApplication()
	{
		Application.Quit();
	}

	public ButtonsController GetButtonController()
	{
		return _scrControllerButtons;
	}

	public ScenesController GetSceneController()
	{
		return _scrControllerScenes;
	}

	public MusicController GetMusicController()
	{
		return _scrControllerMusic;
	}

	public AppConfig GetConfigApp()
	{
		return _configManager._confApp;
	}

	public LevelConfig GetConfigLevel()
	{
		return _configManager._confLevel;
	}

	public TextConfig GetConfigTexts()
	{
		return _configManager._confText;
	}

	public GameConfig GetConfigGame()
	{
		if(_configManager == null)
			Debug.Log("_configManager is null");
		return _configManager._confGame;
	}
}
