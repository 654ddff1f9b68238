/*
 * Runs the upgrade shop screen. It loads saved coins and booster levels, then shows level
 * indicators and next-level prices for the magnet, multiplicator and jetpack boosters. It sells
 * those upgrades and switches between the boosters and skins tabs and the three selectable
 * characters. Init must run first, because it caches component references, builds the indicator
 * arrays and sets the state every later call relies on. Coins spent but not yet counted down on
 * screen sit in _iCoinsTmp, so spending checks use _iCoins minus _iCoinsTmp, while Update drains
 * _iCoinsTmp into the displayed figure a step per frame.
 */
using UnityEngine;
using System.Collections;

public class SceneShop : Scene 
{
	#region Enum
		enum eOffertType
		{
			_eBoosters,
			_eSkins

		}
	#endregion
	
	#region Private property
		/// <summary>
		/// Scene references filled in the inspector; initComponents reads every cached script below
		/// from these objects.
		/// </summary>
		[SerializeField] public SceneShopComponents _components;
		/// <summary>
		/// Which tab is showing; initVars starts it on boosters, and it lets the ShowOffers methods
		/// skip a switch to the tab already shown.
		/// </summary>
		private eOffertType _eOfferType;

		#region Control scripts
			#region Buttons
				private ButtonFuncion _scrBtnBack;
				private ButtonFuncion _scrBtnUpgradeMagnet;
				private ButtonFuncion _scrBtnUpgradeMultipl;
				private ButtonFuncion _scrBtnUpgradeJetpack;
				private ButtonFuncion _scrBtnUpgrades;
				private ButtonFuncion _scrBtnSkins;
				private ButtonCharacter _scrBtnBoy;
				private ButtonCharacter _scrBtnPanda;
				private ButtonCharacter _scrBtnSkeleton;
			#endregion

			#region Fonts
				private EasyFontTextMesh _scrFntCoins;
				private EasyFontTextMesh _scrFntCostMagnet;
				private EasyFontTextMesh _scrFntCostMultipl;
				private EasyFontTextMesh _scrFntCostJetpack;
				private EasyFontTextMesh _scrFntTitle;
			#endregion

			#region Boosters
				/// <summary>
				/// One indicator per upgrade level, in the same order as the matching _goLvls
				/// object arrays; initComponents sizes these and initBoostersState fills them.
				/// </summary>
				private UpgradeBooster[] _scrBoosterMagnet;
				private UpgradeBooster[] _scrBoosterMultipl;
				private UpgradeBooster[] _scrBoosterJetpack;
			#endregion

			#region UA
				private UniversalAVComponents _scrUnvGroupTables;
			#endregion

		#endregion

		
	#endregion

	#region Public property
		/// <summary>
		/// Set when any booster's next level is affordable. initBoostersState only ever raises it,
		/// so callers clear it before prices or coins change, and ShowUpgradeNotification shows the
		/// badge from it.
		/// </summary>
		public bool _bPossibleToBuy;
		/// <summary>
		/// Coin figure on screen; it stays above the saved balance until UpdateCoins has drained
		/// _iCoinsTmp.
		/// </summary>
		public int _iCoins;
		/// <summary>
		/// Coins already spent but not yet subtracted from _iCoins on screen; _iCoins minus this is
		/// the spendable balance.
		/// </summary>
		public int _iCoinsTmp;
		/// <summary>
		/// Divisor for the per-frame countdown in UpdateCoins; it must not be zero.
		/// </summary>
		public int _iCoinsDelimiter = 2;

		/// <summary>
		/// Saved upgrade levels: at level n, indicators 0 to n-1 are lit and the next upgrade costs
		/// entry n+1 of the config cost array.
		/// </summary>
		public int _iLevelMagnet;
		public int _iLevelMultipl;
		public int _iLevelJetpack;

	#endregion

	#region Base derived methods
		void Update () 
		{
			if(Input.GetKeyDown(KeyCode.G))
			{
				Debug.Log ("Save This");
				_components._scrAchievementController.NonIncrementalAchievement(AchievementType.continue_your_run_after_crashing);
				Data.SaveAchievement((int)AchievementType.continue_your_run_after_crashing);
			}

			// Runs every frame, so a purchase's cost counts down on the coin label over several
			// frames.
			UpdateCoins();
		}
	#endregion

	#region Init
		/// <summary>
		/// Order matters: saved values load before indicators are built from them, component
		/// references are cached before their scripts are initialised, and texts are set once the
		/// font components exist.
		/// </summary>
		public override void Init(AppController _controller)
		{
			base.Init (_controller);
			initVars();
			initComponents();
			initScripts ();
			localizedScene();
			setEarnedCoins();
			setTexts();

			// Button sounds are reloaded half a second after Init returns.
			StartCoroutine(delayInit());
		}

		IEnumerator delayInit()
		{
			yield return new WaitForSeconds(0.5f);
			QuickFix.instance.reloadBtnSounds();
		}

		private void initVars()
		{
			SetReverseAnimation(false);
			_iCoins = Data.LoadCoins();
			_iLevelMagnet = Data.LoadMagnetLevel();
			_iLevelMultipl = Data.LoadMultiplicatorLevel();
			_iLevelJetpack = Data.LoadJetpackLevel();

			// The boosters tab is shown first, matching the switchButtonGraphics(true) call in
			// initScripts.
			_eOfferType = eOffertType._eBoosters;
		}


		private void initComponents()
		{
			_scrBtnBack = _components._goBtnBack.GetComponent<ButtonFuncion>();
			_scrBtnUpgradeJetpack = _components._goBtnUpgradeJetpack.GetComponent<ButtonFuncion>();
			_scrBtnUpgradeMagnet = _components._goBtnUpgradeMagnet.GetComponent<ButtonFuncion>();
			_scrBtnUpgradeMultipl = _components._goBtnUpgradeMultiplicator.GetComponent<ButtonFuncion>();
			_scrBtnSkins = _components._goBtnSkins.GetComponent<ButtonFuncion>();
			_scrBtnUpgrades = _components._goBtnUpgrades.GetComponent<ButtonFuncion>();
			_scrFntCoins = _components._goFntEarnedCoins.GetComponent<EasyFontTextMesh>();
			_scrFntTitle = _components._goFntTitle.GetComponent<EasyFontTextMesh>();
			_scrFntCostJetpack = _components._goFntCostJetpack.GetComponent<EasyFontTextMesh>();
			_scrFntCostMagnet = _components._goFntCostMagnet.GetComponent<EasyFontTextMesh>();
			_scrFntCostMultipl = _components._goFntCostMultipl.GetComponent<EasyFontTextMesh>();
			_scrUnvGroupTables = _components._goGrpTables.GetComponent<UniversalAVComponents>();

			// Arrays are only sized here; initBoostersState fetches and initialises each
			// UpgradeBooster.
			_scrBoosterMagnet = new UpgradeBooster[_components._goLvlsMagnet.Length];
			_scrBoosterMultipl = new UpgradeBooster[_components._goLvlsMultipl.Length];
			_scrBoosterJetpack = new UpgradeBooster[_components._goLvlsJetpack.Length];

			_scrBtnBoy = _components._goBtnBoy.GetComponent<ButtonCharacter>();
			_scrBtnPanda = _components._goBtnPanda.GetComponent<ButtonCharacter>();
			_scrBtnSkeleton = _components._goBtnSkeleton.GetComponent<ButtonCharacter>();

			if(_components._scrAchievementController == null)
			{
				Debug.Log ("Kokot null");
			}
			_components._scrAchievementController.Init(_appController);

			// These need the booster arrays, button scripts and font references cached above.
			initBoostersState();
			reloadBuyButtons();
			SetStartCharacter();
		}

		/// <summary>
		/// Rebuilds every level indicator of the three boosters from the current levels and the
		/// spendable balance, using the same rule in each loop. Indicators below the level are lit.
		/// The indicator at the level is unlit and offered for purchase when a next price exists
		/// and the balance covers it. Indicators above it are unlit and not for sale. Example:
		/// magnet level 2, balance 400 and cost[3] 300 light indicators 0 and 1, mark indicator 2
		/// buyable and raise _bPossibleToBuy.
		/// </summary>
		private void initBoostersState()
		{
			for(int i=0; i<_components._goLvlsMagnet.Length; i++)
			{
				_scrBoosterMagnet[i] = _components._goLvlsMagnet[i].GetComponent<UpgradeBooster>();
				_scrBoosterMagnet[i].Init();
				
				if(_iLevelMagnet > i)
				{
					_scrBoosterMagnet[i].SetActive(true);
					_scrBoosterMagnet[i].SetPossibleToBuy(false);
				}
				else if(_iLevelMagnet < i+1 &&	i == _iLevelMagnet)
				{
					_scrBoosterMagnet[i].SetActive(false);

					// cost[i+1] is the price of the next level; at the last configured level there
					// is no next price, so nothing is offered.
					if(i+1 < _appController.GetConfigGame()._iMagnetCost.Length)
					{
						if(_iCoins - _iCoinsTmp >= _appController.GetConfigGame()._iMagnetCost[i+1])
						{
							if(!_bPossibleToBuy)
							{
								_bPossibleToBuy = true;
							}

							_scrBoosterMagnet[i].SetPossibleToBuy(true);
						}
						else
						{
							_scrBoosterMagnet[i].SetPossibleToBuy(false);
						}
					}
					else
					{
						_scrBoosterMagnet[i].SetPossibleToBuy(false);
					}

				}
				else
				{
					_scrBoosterMagnet[i].SetActive(false);
					_scrBoosterMagnet[i].SetPossibleToBuy(false);
				}
				
			}
			
			for(int i=0; i<_components._goLvlsMultipl.Length; i++)
			{
				_scrBoosterMultipl[i] = _components._goLvlsMultipl[i].GetComponent<UpgradeBooster>();
				_scrBoosterMultipl[i].Init();
				
				if(_iLevelMultipl > i)
				{
					_scrBoosterMultipl[i].SetActive(true);
					_scrBoosterMultipl[i].SetPossibleToBuy(false);
				}
				else if(_iLevelMultipl < i+1 &&	i == _iLevelMultipl)
				{
					_scrBoosterMultipl[i].SetActive(false);

					if(i+1 < _appController.GetConfigGame()._iMultiplCost.Length)
					{
						if(_iCoins - _iCoinsTmp >= _appController.GetConfigGame()._iMultiplCost[i+1])
						{
							if(!_bPossibleToBuy)
							{
								_bPossibleToBuy = true;
							}

							_scrBoosterMultipl[i].SetPossibleToBuy(true);
						}
						else
						{
							_scrBoosterMultipl[i].SetPossibleToBuy(false);
						}
					}
					else
					{
						_scrBoosterMultipl[i].SetPossibleToBuy(false);
					}
				}
				else
				{
					_scrBoosterMultipl[i].SetActive(false);
					_scrBoosterMultipl[i].SetPossibleToBuy(false);
				}
			}
			
			for(int i=0; i<_components._goLvlsJetpack.Length; i++)
			{
				_scrBoosterJetpack[i] = _components._goLvlsJetpack[i].GetComponent<UpgradeBooster>();
				_scrBoosterJetpack[i].Init();
				
				if(_iLevelJetpack > i)
				{
					_scrBoosterJetpack[i].SetActive(true);
					_scrBoosterJetpack[i].SetPossibleToBuy(false);
				}
				else if(_iLevelJetpack < i+1 &&	i == _iLevelJetpack)
				{
					_scrBoosterJetpack[i].SetActive(false);

					if(i+1 < _appController.GetConfigGame()._iJetpackCost.Length)
					{
						if(_iCoins  - _iCoinsTmp>= _appController.GetConfigGame()._iJetpackCost[i+1])
						{
							if(!_bPossibleToBuy)
							{
								_bPossibleToBuy = true;
							}

							_scrBoosterJetpack[i].SetPossibleToBuy(true);

						}
						else
						{
							_scrBoosterJetpack[i].SetPossibleToBuy(false);
						}
					}
					else
					{
						_scrBoosterJetpack[i].SetPossibleToBuy(false);
					}
			
			
					
				}
				else
				{
					_scrBoosterJetpack[i].SetActive(false);
					_scrBoosterJetpack[i].SetPossibleToBuy(false);
				}
				
			}
		}

		/// <summary>
		/// Shows each booster's next-level price, read from cost[level+1], while its level is 7 or
		/// below, so each cost array needs at least nine entries. Above 7 the upgrade button is
		/// hidden. When all three are above 7, the buy-all achievement is reported; then the badges
		/// are refreshed.
		/// </summary>
		private void reloadBuyButtons()
		{
			if(_iLevelJetpack <= 7)
			{
				_scrFntCostJetpack.Text = _appController.GetConfigGame()._iJetpackCost[_iLevelJetpack+1].ToString();
			}
			else
			{
				_components._goBtnUpgradeJetpack.gameObject.SetActive(false);
			}

			if(_iLevelMultipl <= 7)
			{
				_scrFntCostMultipl.Text = _appController.GetConfigGame()._iMultiplCost[_iLevelMultipl+1].ToString();
			}
			else
			{
				_components._goBtnUpgradeMultiplicator.gameObject.SetActive(false);
			}

			if(_iLevelMagnet <= 7)
			{
				_scrFntCostMagnet.Text = _appController.GetConfigGame()._iMagnetCost[_iLevelMagnet+1].ToString();
			}
			else
			{
				_components._goBtnUpgradeMagnet.gameObject.SetActive(false);
			}

			if(_iLevelMagnet > 7 && _iLevelMultipl > 7 && _iLevelJetpack > 7)
			{
				_components._scrAchievementController.NonIncrementalAchievement(AchievementType.buy_all_upgrades);
			}


			SetNotification();
		}

		private void initScripts()
		{
			_scrBtnBack.Init();
			_scrBtnUpgradeJetpack.Init();
			_scrBtnUpgradeMagnet.Init();
			_scrBtnUpgradeMultipl.Init();
			_scrBtnSkins.Init();
			_scrBtnUpgrades.Init();
			_scrUnvGroupTables.Init();
			// Each character button gets its price from the config character cost array, indexed
			// by the character's enum value.
			_scrBtnBoy.Init(_appController.GetConfigGame()._iCharacterCost[(int)ECharacter.HERO_BOY_INDEX]);
			_scrBtnPanda.Init(_appController.GetConfigGame()._iCharacterCost[(int)ECharacter.HERO_PANDA_INDEX]);
			_scrBtnSkeleton.Init(_appController.GetConfigGame()._iCharacterCost[(int)ECharacter.HERO_SKELETON_INDEX]);

			_scrBtnBoy.SetMyDependencies(new ButtonCharacter[]{_scrBtnPanda, _scrBtnSkeleton});
			_scrBtnPanda.SetMyDependencies(new ButtonCharacter[]{_scrBtnBoy, _scrBtnSkeleton});
			_scrBtnSkeleton.SetMyDependencies(new ButtonCharacter[]{_scrBtnBoy, _scrBtnPanda});

			// Only the back button and the tables group take part in the scene's show and hide
			// animations; the delays are computed after both are registered.
			RegisterAnimationElement(_scrBtnBack);
			RegisterAnimationElement(_scrUnvGroupTables);
			AutoSetShowElementsDelay();
			AutoSetHideElementsDelay(IsReverse());

			switchButtonGraphics(true);
		}

		private void setTexts()
		{
			// The title and both tab labels take their size and text from the language config, by
			// title enum index.
			_scrFntTitle.Size = _appController.GetConfigTexts().getTextHeight((int)textsLanguage.eTextTitle.upgrades);
			_scrFntTitle.Text = _appController.GetConfigTexts().getString((int)textsLanguage.eTextTitle.upgrades);

			_components._fntBookmarkBoosters.Size = _appController.GetConfigTexts().getTextHeight((int)textsLanguage.eTextTitle.boosters);
			_components._fntBookmarkBoosters.Text = _appController.GetConfigTexts().getString((int)textsLanguage.eTextTitle.boosters);

			_components._fntBookmarkSkins.Size = _appController.GetConfigTexts().getTextHeight((int)textsLanguage.eTextTitle.skins);
			_components._fntBookmarkSkins.Text = _appController.GetConfigTexts().getString((int)textsLanguage.eTextTitle.skins);

		}


		private void localizedScene()
		{
		}

	#endregion

	#region Visibility
		public void ShowOffersBoosters()
		{
			// Returns at once when the boosters tab is already shown, so the switch animation does
			// not replay.
			if(_eOfferType == eOffertType._eBoosters)
			{
				return;
			}

			_eOfferType = eOffertType._eBoosters;
			_components._animationOffer.Play("showUpgrades");
			switchButtonGraphics(true);

		}

		public void ShowOffersSkins()
		{
			if(_eOfferType == eOffertType._eSkins)
			{
				return;
			}

			_eOfferType = eOffertType._eSkins;
			_components._animationOffer.Play("showSkins");
			switchButtonGraphics(false);
		}

		/// <summary>
		/// Swaps the tab sprites and label colours, so the chosen tab uses the selected colour and
		/// the other tab uses the free colour.
		/// </summary>
		private void switchButtonGraphics(bool _bBoosters)
		{
			if(_bBoosters)
			{
				_components._tk2dBookmarkBoosters.SetSprite("img_table_special_transparent");
				_components._tk2dBookmarkSkins.SetSprite("img_table_info_transparent");

				_components._fntBookmarkBoosters.FontColorTop = _components._cBookmarkSelected;
				_components._fntBookmarkBoosters.FontColorBottom = _components._cBookmarkSelected ;
				_components._fntBookmarkSkins.FontColorTop = _components._cBookmarkFree;
				_components._fntBookmarkSkins.FontColorBottom = _components._cBookmarkFree;

				// Each label is switched off and on with updateAlwaysOnEnable set, so the text
				// mesh rebuilds on enable with the new colours.
				_components._fntBookmarkBoosters.updateAlwaysOnEnable = true;
				_components._fntBookmarkSkins.updateAlwaysOnEnable = true;
				_components._fntBookmarkSkins.gameObject.SetActive(false);
				_components._fntBookmarkSkins.gameObject.SetActive(true);
				_components._fntBookmarkBoosters.gameObject.SetActive(false);
				_components._fntBookmarkBoosters.gameObject.SetActive(true);
			}
			else
			{
				_components._tk2dBookmarkSkins.SetSprite("img_table_special_transparent");
				_components._tk2dBookmarkBoosters.SetSprite("img_table_info_transparent");
				
				_components._fntBookmarkSkins.FontColorTop = _components._cBookmarkSelected;
				_components._fntBookmarkSkins.FontColorBottom = _components._cBookmarkSelected;
				_components._fntBookmarkBoosters.FontColorTop = _components._cBookmarkFree;
				_components._fntBookmarkBoosters.FontColorBottom = _components._cBookmarkFree;

				_components._fntBookmarkBoosters.updateAlwaysOnEnable = true;
				_components._fntBookmarkSkins.updateAlwaysOnEnable = true;
				_components._fntBookmarkSkins.gameObject.SetActive(false);
				_components._fntBookmarkSkins.gameObject.SetActive(true);
				_components._fntBookmarkBoosters.gameObject.SetActive(false);
				_components._fntBookmarkBoosters.gameObject.SetActive(true);
			}
		}
	#endregion
	
	#region Buy
		/// <summary>
		/// Buys the next jetpack level when the spendable balance covers cost[level+1]; otherwise
		/// it returns false and changes nothing. The new balance is saved at once, while the
		/// display counts down through _iCoinsTmp. Example: _iCoins 500, _iCoinsTmp 0, level 2 and
		/// cost[3] 300 give level 3, _iCoinsTmp 300 and a saved balance of 200.
		/// </summary>
		public bool BuyBoosterJetpack()
		{
			if(_iCoins - _iCoinsTmp < _appController.GetConfigGame()._iJetpackCost[_iLevelJetpack + 1])
			{
				return false;
			}
		
			_iLevelJetpack++;
			
			// After the increment, cost[_iLevelJetpack] is the same price that was checked above.
			_iCoinsTmp += _appController.GetConfigGame()._iJetpackCost[_iLevelJetpack];

			Data.SaveCoins(_iCoins - _iCoinsTmp);
			// Cleared before initBoostersState, which raises it again if another upgrade is still
			// affordable.
			_bPossibleToBuy = false;
			Data.SaveJetpackLevel(_iLevelJetpack);

			initBoostersState();
			reloadBuyButtons();
			_components._scrAchievementController.NonIncrementalAchievement(AchievementType.upgrade_your_Jetacks);
			QuickFix.instance.reloadBtnSounds();
			
			return true;
		}	

		/// <summary>
		/// Same steps as BuyBoosterJetpack, using the multiplicator's cost array, saved level and
		/// achievement.
		/// </summary>
		public bool BuyBoosterMultiplicator()
		{
			if(_iCoins - _iCoinsTmp < _appController.GetConfigGame()._iMultiplCost[_iLevelMultipl + 1])
			{
				return false;
			}
			
			_iLevelMultipl++;

			_iCoinsTmp += _appController.GetConfigGame()._iMultiplCost[_iLevelMultipl];

			Data.SaveCoins(_iCoins - _iCoinsTmp);
			Data.SaveMultiplicatorLevel(_iLevelMultipl);
			_bPossibleToBuy = false;

			initBoostersState();
			reloadBuyButtons();
			_components._scrAchievementController.NonIncrementalAchievement(AchievementType.upgrade_your_Double_coins);
			QuickFix.instance.reloadBtnSounds();
			return true;
		}	

		private void reloadAfterBuy()
		{
		}	

		/// <summary>
		/// Same steps as BuyBoosterJetpack, using the magnet's cost array, saved level and
		/// achievement.
		/// </summary>
		public bool BuyBoosterMagnet()
		{
			if(_iCoins - _iCoinsTmp < _appController.GetConfigGame()._iMagnetCost[_iLevelMagnet + 1])
			{
				return false;
			}
			
			_iLevelMagnet++;
			
			_iCoinsTmp += _appController.GetConfigGame()._iMagnetCost[_iLevelMagnet];

			Data.SaveCoins(_iCoins - _iCoinsTmp);
			Data.SaveMagnetLevel(_iLevelMagnet);
			_bPossibleToBuy = false;

			initBoostersState();
			reloadBuyButtons();
			_components._scrAchievementController.NonIncrementalAchievement(AchievementType.upgrade_your_magnet);
			QuickFix.instance.reloadBtnSounds();
			return true;
		}	


	#endregion
		
	#region get set

		private void setEarnedCoins()
		{
			// Shows _iCoins, which still includes coins not yet counted down, rather than the
			// spendable balance.
			_scrFntCoins.Text = string.Empty + _iCoins;
		}

		public bool PossibleToBuy()
		{
			return _bPossibleToBuy;
		}
	#endregion

	#region Comunication
		private void reloadCoind()
		{
			_iCoins = Data.LoadCoins();
			setEarnedCoins();
		}

		/// <summary>
		/// Refreshes prices, badges and achievements without reloading coins or rebuilding the
		/// indicators.
		/// </summary>
		public void Reload()
		{
			if(QuickFix.instance != null)
			{
				QuickFix.instance.reloadBtnSounds();
			}
			reloadBuyButtons();
			_components._scrAchievementController.Reload();
		}

		public override void ShowWithDelay(float _fDelay)
		{
			QuickFix.instance.reloadBtnSounds();
			_components._scrAchievementController.Reload();
			reloadBuyButtons();
			base.ShowWithDelay (_fDelay);
		}

		/// <summary>
		/// Refreshes prices before activating and showing the scene, then plays the registered
		/// elements' show animations.
		/// </summary>
		public override void Show()
		{
			QuickFix.instance.reloadBtnSounds();
			reloadBuyButtons();
			base.Activate();
			base.Show ();
			ShowAllElements();
		}	

		private IEnumerator StartScreenDelay(float _fDelay)
		{
			yield return new WaitForSeconds (_fDelay);
		}
	
		public override void Hide()
		{
			HideAllElements();
			base.Hide();
		}

		/// <summary>
		/// Returns false and changes nothing while the character controller is updating a skin.
		/// Otherwise it selects the boy, sets it running and the others idle, all looping on track
		/// 0.
		/// </summary>
		public bool SelectBoy()
		{
			if(_components._scrCharacterController.IsUpdatingSkin())
			{
				return false;
			}
			_components._scrCharacterController.SelectBoy();
			_components._spineBoy.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
			_components._spinePanda.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			return true;
		}

		/// <summary>
		/// Same as SelectBoy, with the panda running.
		/// </summary>
		public bool SelectPanda()
		{
			if(_components._scrCharacterController.IsUpdatingSkin())
			{
				return false;
			}
			_components._scrCharacterController.SelectPanda();
			_components._spineBoy.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			_components._spinePanda.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
			_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			return true;
		}

		public bool SelectSkeleton()
		{
			if(_components._scrCharacterController.IsUpdatingSkin())
			{
				return false;
			}
			_components._scrCharacterController.SelectSkeleton();
			_components._spineBoy.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			_components._spinePanda.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
			_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
			return true;
		}

		/// <summary>
		/// Restores the running pose for the saved character; a saved value matching none of the
		/// three cases leaves the animations unchanged.
		/// </summary>
		private void SetStartCharacter()
		{
			switch(Data.LoadCharacterSelected())
			{
				case (int)ECharacter.HERO_BOY_INDEX:
				_components._spineBoy.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
				_components._spinePanda.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				break;
				
				case (int)ECharacter.HERO_PANDA_INDEX:
				_components._spineBoy.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				_components._spinePanda.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
				_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				break;
				
				case (int)ECharacter.HERO_SKELETON_INDEX:
				_components._spineBoy.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				_components._spinePanda.state.SetAnimation( 0, eAnimationName.idle.ToString(), true );
				_components._spineSkeleton.state.SetAnimation( 0, eAnimationName.run.ToString(), true );
				break;
			}
		}

		/// <summary>
		/// Reloads the saved balance into _iCoins and rebuilds indicators and badges;
		/// _bPossibleToBuy is cleared first, so it stays set only if something is still affordable.
		/// </summary>
		public void ReloadCoins()
		{
			_iCoins = Data.LoadCoins();
			_bPossibleToBuy = false;
			setEarnedCoins();
			initBoostersState();
			reloadBuyButtons();
			SetNotification();
		}

		public void AchievementPanda()
		{

		}

		/// <summary>
		/// Sets the pending countdown to the gap between the displayed coins and the saved balance,
		/// so the label counts down to what is now stored. Example: _iCoins 900 and a saved 400
		/// give _iCoinsTmp 500.
		/// </summary>
		public void ReloadCoinsAfterBuyCharacter()
		{
			_iCoinsTmp = _iCoins - Data.LoadCoins();
			_bPossibleToBuy = false;
			setEarnedCoins();
			initBoostersState();
			reloadBuyButtons();
			SetNotification();
		}

		private void SetNotification()
		{
			ShowUpgradeNotification();
			SetSkinNotification();
		}

		private void ShowUpgradeNotification()
		{
			if(_bPossibleToBuy)
			{
				_components._goUpgradeNotification.SetActive(true);
			}
			else
			{
				_components._goUpgradeNotification.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the skins badge when the panda or the skeleton is still locked and its price is
		/// within the spendable balance; &amp;&amp; binds tighter than ||, so each character is
		/// tested as its own pair.
		/// </summary>
		private void SetSkinNotification()
		{
			if(_iCoins - _iCoinsTmp >= _appController.GetConfigGame()._iCharacterCost[(int)ECharacter.HERO_PANDA_INDEX] &&	Data.LoadCharacterState((int)ECharacter.HERO_PANDA_INDEX) == (int)eCharacterState._eLock || 
			   _iCoins - _iCoinsTmp >= _appController.GetConfigGame()._iCharacterCost[(int)ECharacter.HERO_SKELETON_INDEX] &&	Data.LoadCharacterState((int)ECharacter.HERO_SKELETON_INDEX) == (int)eCharacterState._eLock)
			{
				_components._goSkinNotification.SetActive(true);
			}
			else
			{
				_components._goSkinNotification.SetActive(false);
			}
		}

		/// <summary>
		/// Each frame, moves part of the pending spent coins onto the display: _iCoinsTmp divided
		/// by _iCoinsDelimiter when it divides evenly, otherwise the remainder. Example with
		/// delimiter 2 and 100 pending: 50, 25, 1, 12, 6, 3, 1, 1, 1, totalling 100 and leaving 0.
		/// </summary>
		private void UpdateCoins()
		{
			if(_iCoinsTmp <= 0)
			{
				return;
			}

			if(_iCoinsTmp % _iCoinsDelimiter == 0)
			{
				IncCoins(_iCoinsTmp/_iCoinsDelimiter);
				_iCoinsTmp -= _iCoinsTmp/_iCoinsDelimiter;
			}
			else
			{
				IncCoins(_iCoinsTmp % _iCoinsDelimiter);
				_iCoinsTmp -= _iCoinsTmp % _iCoinsDelimiter;
			}
		}

		/// <summary>
		/// Lowers only the displayed coins; the saved balance was already updated at purchase.
		/// </summary>
		private void IncCoins(int value)
		{
			_iCoins -= value;
			_scrFntCoins.Text = _iCoins.ToString();
		}
	#endregion
	
}
