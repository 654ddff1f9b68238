/*
 * Switches between the app's screens, each a Scene component on an inspector-assigned GameObject,
 * and forwards shop, achievement and gameplay actions to the matching scene. SetActualScene is the
 * single transition path: it hides the old scene, shows the new one after the old one's hide time,
 * and pauses input until both animations finish. The back action uses the current scene's parent
 * to pick the next scene, toggles the game between playing and paused, and quits when there is no
 * parent. Init must run before any other call, since it fetches, initialises and deactivates the
 * scenes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ApplicationScenes
{
	[Header("Application Scenes")]
	public GameObject	_goSceneMenu;
	public GameObject	_goSceneGame;
	public GameObject	_goSceneGamePause;
	public GameObject	_goSceneGameOver;
	public GameObject	_goSceneShop;
	public GameObject	_goSceneAchievements;
	public GameObject	_goSceneInfo;
	public GameObject _goSceneLastChance;
}

public class ScenesController : MonoBehaviour
{
	public ApplicationScenes		_scenes;
	[Header("Actual showed scene")]
	public eScenes					_eActualScene;

	private AppController			_appController;
	private Scene					_scrSceneActual;
	private SceneMenu				_scrSceneMenu;
	private SceneGame				_scrSceneGame;
	private SceneShop				_scrSceneShop;
	private SceneInfo				_scrSceneInfo;
	private SceneAchievements		_scrSceneAchievements;
	private SceneGamePause			_scrSceneGamePause;
	private SceneGameOver			_scrSceneGameOver;
	private SceneLastChance			_scrSceneLastChance;

	/// <summary>
	/// Static record of the scene type left by the most recent transition.
	/// </summary>
	public static eScenes previousScene;

	public void Init(AppController _AppController)
	{
		_appController = _AppController;
		initVars();
		initComponents();
		initScenes();
		deactivateScene();
	}

	void initVars()
	{
		_scrSceneActual			= null;
		// Starting at the empty scene with no current script makes the first SetActualScene show
		// the menu at once, without a music fade.
		setScene(eScenes._eSceneEmpty);

	}

	void initComponents()
	{
		_scrSceneMenu			= _scenes._goSceneMenu.GetComponent<SceneMenu>();
		_scrSceneShop			= _scenes._goSceneShop.GetComponent<SceneShop>();
		_scrSceneAchievements	= _scenes._goSceneAchievements.GetComponent<SceneAchievements>();
		_scrSceneInfo			= _scenes._goSceneInfo.GetComponent<SceneInfo>();
		_scrSceneGame			= _scenes._goSceneGame.GetComponent<SceneGame>();
		_scrSceneGamePause		= _scenes._goSceneGamePause.GetComponent<SceneGamePause>();
		_scrSceneLastChance = _scenes._goSceneLastChance.GetComponent<SceneLastChance>();
	}

	void initScenes()
	{
		_scrSceneGame.Init(_appController);
		_scrSceneAchievements.Init(_appController);
		_scrSceneShop.Init(_appController);
		_scrSceneMenu.Init(_appController);
		_scrSceneInfo.Init(_appController);
		_scrSceneGamePause.Init(_appController);
		_scrSceneLastChance.Init(_appController);
	}

	void deactivateScene()
	{
		_scrSceneMenu.Deactivate();
		_scrSceneShop.Deactivate();
		_scrSceneAchievements.Deactivate();
		_scrSceneInfo.Deactivate();
		_scrSceneGame.Deactivate();
		_scrSceneGamePause.Deactivate();
		_scrSceneLastChance.Deactivate();
	}

	public void SetHomeScene()
	{
		_scrSceneGame.Reload();
		_scrSceneShop.Reload();
		_scrSceneShop.ReloadCoins();
		_scrSceneAchievements.Reload();
		SetActualScene(eScenes._eSceneMenu, _scrSceneMenu, _scrSceneActual);
	}

	public void SetActualScene(eScenes _eScene, Scene _scrNewScene, Scene _scrOldScene)
	{
		if(_eScene == eScenes._eSceneMenu)
		{
			// Menu music fades in only when leaving gameplay, pause or last chance; other returns
			// to the menu keep the current track.
			if(_eActualScene == eScenes._eSceneGame || _eActualScene == eScenes._eSceneGamePause || _eActualScene == eScenes._eSceneLastChance)
				_appController.GetMusicController().PlayMenu();
			_scrSceneShop.Reload();
			_scrSceneShop.ReloadCoins();
			_scrSceneAchievements.Reload();
		}

		float	_fDelay = 0;

		_eActualScene = _eScene;
		if(_scrOldScene != null){
			_fDelay = _scrOldScene.GetHideTime();
			_scrOldScene.HideAndDeactivate();
			previousScene = _scrOldScene._eActualScene;
		}
		_scrSceneActual = _scrNewScene;
		if(_scrOldScene != null){ 

			// Leaving the game for the pause scene keeps the game scene's memory so play can
			// resume; any other transition frees the old scene.
			if(_eScene == eScenes._eSceneGamePause)
			{
				Debug.Log("DO NOT FREE MMORY");
			}
			else
				_scrOldScene.FreeMemory();
			
			_scrSceneActual.ShowWithDelay(_fDelay);
			// Input stays paused for the old scene's hide time plus the new scene's show time. For
			// example, a 0.5 s hide and a 0.3 s show block input for 0.8 s.
			StartCoroutine(_appController.PauseInput(_fDelay + _scrSceneActual.GetShowTime()));
		}else{
			_scrSceneActual.Show();
			StartCoroutine(_appController.PauseInput(_scrSceneActual.GetShowTime()));
		}
	}

	void setBackScene()
	{
		setPreviousScene();
	}

	public void SetSceneShop()
	{
		SetActualScene(eScenes._eSceneShop, _scrSceneShop, _scrSceneActual);
	}

	public void SceneShopShowBoosters()
	{
		_scrSceneShop.ShowOffersBoosters();
	}

	public void SceneShopShowSkins()
	{
		_scrSceneShop.ShowOffersSkins();
	}

	public bool SceneShopBuyBoosterJetpack()
	{
		return _scrSceneShop.BuyBoosterJetpack();
	}

	public bool SceneShopBuyBoosterMultiplicator()
	{
		return _scrSceneShop.BuyBoosterMultiplicator();
	}

	public bool SceneShopBuyBoosterMagnet()
	{
		return _scrSceneShop.BuyBoosterMagnet();
	}

	public void SetSceneAchievements()
	{
		SetActualScene(eScenes._eSceneAchievemets, _scrSceneAchievements, _scrSceneActual);
	}

	public void SetSceneLastChance()
	{
		SetActualScene(eScenes._eSceneLastChance, _scrSceneLastChance, _scrSceneActual);
	}

	public void SetSceneInstructions()
	{
		SetActualScene(eScenes._eSceneInfo, _scrSceneInfo, _scrSceneActual);
	}

	public void SetSceneGame()
	{
		// Computed before SetActualScene replaces the current scene, so it uses the outgoing
		// scene's hide time.
		float dt = _scrSceneActual.GetHideTime() + _scrSceneGame.GetShowTime();

		_appController.GetMusicController().PlayGame();
		SetActualScene(eScenes._eSceneGame, _scrSceneGame, _scrSceneActual);
		StartCoroutine(StartGame(dt));
	}

	public void SetSceneGameContinue()
	{
		float dt = _scrSceneActual.GetHideTime() + _scrSceneGame.GetShowTime();
		SetActualScene(eScenes._eSceneGame, _scrSceneGame, _scrSceneActual);
		StartCoroutine(StartGame(dt));
	}

	IEnumerator StartGame(float _fDelay)
	{
		yield return new WaitForSeconds(0f);
		_scrSceneGame.StartGame();
	}

	public bool IsSceneAchievementEnable()
	{
		return _scrSceneAchievements.IsSomeAchievementEnable();
	}

	public bool PossibleToBuy()
	{
		return _scrSceneShop.PossibleToBuy();
	}

	/// <summary>
	/// Maps the current scene type to the scene shown on back: game goes to pause and pauses the
	/// game, pause goes to game and resumes it, and every other type goes to the menu. Because of
	/// these side effects, call it only when that transition actually happens.
	/// </summary>
	Scene getScene(eScenes _scene)
	{
		if(_scene == eScenes._eSceneMenu)
			return _scrSceneMenu;
		else if(_scene == eScenes._eSceneGame)
		{
			Pause(); 
			return _scrSceneGamePause;
		}
		else if(_scene == eScenes._eSceneGamePause)
		{
			Continue();
			return _scrSceneGame;
		}
		else if(_scene == eScenes._eSceneGameOver)
			return _scrSceneMenu;
		else return _scrSceneMenu;
	}

	void setPreviousScene()
	{
		// The parent value becomes the recorded scene type, while getScene picks the script from
		// the current scene's own type; an empty parent marks the root, so back quits.
		if(_scrSceneActual.GetParentScene() != eScenes._eSceneEmpty)
		{
			Debug.Log("Previous scene: " + _scrSceneActual.GetParentScene());
			SetActualScene(_scrSceneActual.GetParentScene(), getScene(_scrSceneActual.GetScene()), _scrSceneActual);
		}
		else{
			_appController.QuitApplication();
		}
	}

	public void CallButtonBack()
	{
		// From last chance, the run is saved before going back.
		if(_eActualScene == eScenes._eSceneLastChance)
		{
			_scrSceneGame.Save();
		}

		if(_eActualScene == eScenes._eSceneGame){
			// The pause flag is set before the crash check, so a crashed character leaves it set
			// while staying in the game scene.
			SceneGame._bGamePaused = true;

			if (((SceneGame)_scrSceneActual)._scrGame._scrMainCharacter._bCrash) { return; }
		}


		Debug.Log("Pause state: " + SceneGame._bGamePaused);
		setBackScene();
	}

	public bool IsGameScene()
	{
		return _eActualScene == eScenes._eSceneGame;
	}

	public void GameCharacterJump()
	{
		// Gameplay input reaches the game only while the game scene is current, not during pause
		// or last chance.
		if(!IsGameScene())
			return;
		
		_scrSceneGame.CharacterJump();
	}

	public void GameCharacterSlide()
	{
		if(!IsGameScene())
			return;

		_scrSceneGame.CharacterSlide();
	}

	public void GameCharacterFly()
	{
		if(!IsGameScene())
			return;

		_scrSceneGame.CharacterFlyUp();
	}

	public bool SelectBoy()
	{
		return _scrSceneShop.SelectBoy();
	}

	public bool SelectPanda()
	{
		return _scrSceneShop.SelectPanda();
	}
	
	public bool SelectSkeleton()
	{
		return _scrSceneShop.SelectSkeleton();
	}

	public void ReloadCoins()
	{
		_scrSceneShop.ReloadCoins();
	}

	public void ReloadCoinsAfterBuy()
	{
		_scrSceneShop.ReloadCoinsAfterBuyCharacter();
	}

	public void ReloadCoinsAch()
	{
		_scrSceneAchievements.Reload();
	}

	public void Pause()
	{
		_scrSceneGame.Pause();
	}

	public void Continue()
	{
		_scrSceneGame.Continue();
	}

	private void setScene(eScenes _eNewScene)
	{
		_eActualScene = _eNewScene;
	}

	public eScenes GetActualScene()
	{
		return _eActualScene;
	}

	public void FreeSceneMemory()
	{
		_scrSceneActual.FreeMemory();
	}

	public void BuyContinue()
	{
		// Shows the game scene first, then lets it resume the run.
		SetActualScene(eScenes._eSceneGame, _scrSceneGame, _scrSceneActual);
		_scrSceneGame.BuyContinue();
		
	}

	public void GameOverForced()
	{
		// Goes through ButtonsController so its input-paused check applies before the back action.
		_appController.GetButtonController().ButtonBack();
	}
}
