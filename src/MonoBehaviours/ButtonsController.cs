/*
 * Receives tk2d UI item callbacks and routes them. Generic press, release and click feedback goes
 * to each item's Button component, while menu, shop, achievement and gameplay buttons forward to
 * the ScenesController reached through the AppController. Most handlers return at once while input
 * is paused, which PauseInput sets during scene transitions. The static last-pressed button and
 * blockClick flag are shared by all instances, and they make scene-switching buttons ignore a
 * repeated press of the same button.
 */
using UnityEngine;

public class ButtonsController : MonoBehaviour
{

	/// <summary>
	/// Static, so shared by every ButtonsController; ButtonPressed compares against it to detect
	/// repeated presses.
	/// </summary>
	public static Button lastPressedBtn = null;
	public static Button lastReleasedBtn = null;
	private AppController	_appController;
	public bool _bInputPaused = false;
	/// <summary>
	/// Set in ButtonPressed and read by the scene-switching handlers. For example, pressing Shop
	/// and then Shop again with no other press between sets it true, so the second
	/// ButtonSetSceneShop is ignored.
	/// </summary>
	public static bool blockClick = false;

	public void Init(AppController _AppController)
	{
		SetAppController(_AppController);
	}

	public void SetAppController(AppController _AppController)
	{
		_appController = _AppController;
	}

	public void SetInputPaused(bool _bPaused)
	{
		_bInputPaused = _bPaused;
	}

	public bool IsInputPaused()
	{
		return _bInputPaused;
	}

	public void ButtonPressed(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		Button button = _item.GetComponent<Button>();

		if(button == lastPressedBtn)
		{
			Debug.Log("Pressed the same");
			blockClick = true;
		}else
		{
			Debug.Log("Pressed new");
			blockClick = false;
		}

		lastPressedBtn = button;

		if(button == null)
		{
			Util.WriteLog(GetType().ToString(), "#ButtonPressed", "Missing button script");
			return;
		}
		
		button.Pressed(_appController.IsEnableMusic());

	}

	public void ButtonReleased(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		Button button = _item.GetComponent<Button>();

		if(button == null) 
		{
			Util.WriteLog(GetType().ToString(), "#ButtonPressed", "Missing button script");
			return;
		}
		
		button.Released(_appController.IsEnableMusic());

	}

	public void ButtonClicked(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		Button button = _item.gameObject.GetComponent<Button>();
		if(button == null) { Util.WriteLog(GetType().ToString(), "#ButtonPressed", "Missing button script"); return; }
		button.Clicked(_appController.IsEnableMusic());
	}

	public void ButtonSwitchMusic(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		Debug.Log("Switch music");
		ButtonFuncion button = _item.GetComponent<ButtonFuncion>();	
		// SwitchMusic returns the new enabled state, and that state chooses the sprite.
		button.ChangeButtonMusicSprite(_appController.GetMusicController().SwitchMusic());
	}

	public void ButtonSetSceneShop()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SetSceneShop();
	}

	public void ButtonSetSceneAchievements()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SetSceneAchievements();
	}

	public void ButtonSetSceneInstruction()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SetSceneInstructions();
	}

	public void ButtonSwitchOffersBoosters()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SceneShopShowBoosters();
	}

	public void ButtonSwitchOffersSkins()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SceneShopShowSkins();
	}

	public void ButtonSelectOrBuyCharacter(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		ButtonCharacter button = _item.GetComponent<ButtonCharacter>();

		// A locked character needs enough coins, while an unlocked one can be selected at any
		// balance. For example, with a cost of 500 and 300 coins, this returns only if the
		// character is locked.
		if(button.GetCharacterCost() > Data.LoadCoins() && button.IsLocked())
			return;

		switch(button.GetCharacterType())
		{
			case((int)ECharacter.HERO_BOY_INDEX):
				// The selection is saved before BuyOrSelect runs; coins are deducted only when
				// BuyOrSelect returns true, and a false result leaves the balance unchanged.
				if(!_appController.GetSceneController().SelectBoy())
					return;
				Data.SaveCharacterSelected(button.GetCharacterType());
				if(!button.BuyOrSelect(button.GetCharacterType()))
					return;

				Data.SaveCoins(Data.LoadCoins() - button.GetCharacterCost());
				_appController.GetSceneController().ReloadCoinsAfterBuy();
				break;

			case((int)ECharacter.HERO_PANDA_INDEX):
				if(!_appController.GetSceneController().SelectPanda())
					return;
				Data.SaveCharacterSelected(button.GetCharacterType());
				if(!button.BuyOrSelect(button.GetCharacterType()))
					return;
				Data.SaveCoins(Data.LoadCoins() - button.GetCharacterCost());
				_appController.GetSceneController().ReloadCoinsAfterBuy();
				break;

			case((int)ECharacter.HERO_SKELETON_INDEX):
				if(!_appController.GetSceneController().SelectSkeleton())
					return;
				Data.SaveCharacterSelected(button.GetCharacterType());

				if(!button.BuyOrSelect(button.GetCharacterType()))
					return;

				Data.SaveCoins(Data.LoadCoins() - button.GetCharacterCost());
				_appController.GetSceneController().ReloadCoinsAfterBuy();
			break;

		}
	}

	public void ButtonUpgradeBoosterJetpack(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		_appController.GetSceneController().SceneShopBuyBoosterJetpack();
	}

	public void ButtonUpgradeBoosterMultiplicator(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		_appController.GetSceneController().SceneShopBuyBoosterMultiplicator();
	}

	public void ButtonUpgradeBoosterMagnet(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		_appController.GetSceneController().SceneShopBuyBoosterMagnet();
	}

	public void ButtonClaimReward(tk2dUIItem _item)
	{
		if(IsInputPaused())
			return;

		// The Achievement component sits on the item's parent, and a disabled achievement claims
		// nothing.
		Achievement achievement = _item.transform.parent.GetComponent<Achievement>();

		if(!achievement.IsEnable())
			return;

		Button button = _item.transform.GetComponent<Button>();

		button.Clicked(_appController.IsEnableMusic());

		// Marks the achievement as claimed before crediting its reward, then refreshes the
		// achievements scene's display.
		Data.SaveAchievementGone((int)achievement.GetType());
		Data.SaveCoins(Data.LoadCoins() + achievement.GetReward());

		_appController.GetSceneController().ReloadCoinsAch();
	}

	public void ButtonGameJump()
	{
		// Jump and slide are ignored while the jetpack is active; flying up has no such check, and
		// ScenesController limits all three to the game scene.
		if(ChacracterController._bJetpackEnable)
			return;

		_appController.GetSceneController().GameCharacterJump();
	}

	public void ButtonGameSlide()
	{
		if(ChacracterController._bJetpackEnable)
			return;

		_appController.GetSceneController().GameCharacterSlide();
	}

	public void ButtonGameFlyUp()
	{
		_appController.GetSceneController().GameCharacterFly();
	}

	/// <summary>
	/// Deducts a fixed 200 coins, then returns to the game scene and resumes the run via
	/// ScenesController.
	/// </summary>
	public void BuyContine()
	{
		Data.SaveCoins(Data.LoadCoins() - 200);
		_appController.GetSceneController().BuyContinue();
	}

	public void ButtonPlay()
	{
		if(IsInputPaused() || blockClick)
			return;

		_appController.GetSceneController().SetSceneGame();
	}

	public void ButtonBack()
	{
		if(IsInputPaused())
			return;

		Debug.Log("Btn back");
		_appController.GetSceneController().CallButtonBack();
	}

	public void ButtonHome()
	{
		if(IsInputPaused() || blockClick)
			return;

		// Clears the static pause flag that CallButtonBack sets when leaving the game scene,
		// before going home.
		SceneGame._bGamePaused = false;
		_appController.GetSceneController().SetHomeScene();
	}

	void OnApplicationPause(bool pause)
	{
	
	}
	
	/// <summary>
	/// Polled every frame from AppController.Update while its input flag is on; Escape, which Unity
	/// also reports for the Android back key, triggers the same back action.
	/// </summary>
	public void BackButton()
	{
		if(IsInputPaused())
			return;
			
		if(Input.GetKeyDown(KeyCode.Escape))
			_appController.GetSceneController().CallButtonBack();
	}
}
