/*
 * Runs the in-game scene. At Init it wires its child components. Then, each frame that
 * _bUpdateGame is set, it reads fly input, scrolls the local decor and advances the distance and
 * coin displays. The run lifecycle calls (StartGame, Pause, Continue, Fall, BuyContinue, Save,
 * StartFly and StopFly) start, pause and stop the ground sequence container, the fly sequence
 * container and the scene decors, mostly together. Boolean flags gate each per-frame step. The
 * static _bGamePaused and _bFlying keep pause and flight state while the scene is hidden, and
 * ShowWithDelay's coroutines use them to restore the right mode. Per-run counters feed
 * SetAchievement, which reports and then zeroes them.
 */
using UnityEngine;
using System.Collections;

public class SceneGame : Scene  
{
	// [{ :public members
	public	SceneGameComponents _components;
	// }]
	
	// [{ public variables
	public	eGameState	_eGameState;
	public	eGameMode	_eGameMode;
	public	Game		_scrGame;

	public static bool _bGamePaused = false;
	// }]
	
	// [{ private veriables
	private	bool	_bUpdateGame;
	/// <summary>
	/// _bCountDistance and _fDistanceTime form a two-phase timer in updateDistancePerSecond.
	/// _bUpdateDistanceText stays set until the pending distance in _fDistancePerSecond drains to
	/// exactly zero.
	/// </summary>
	private	bool	_bCountDistance;
	private	bool	_bUpdateDistanceText;
	private bool	_bUpdateLocalDecors;
	private	bool	_bUpdateDistance;

	// Dynamic variables
	private float	_fDistancePerSecond;
	private float	_fDistanceTime;
	private float	_fStartTime;
	/// <summary>
	/// Modulus used by updateDistanceText to split the pending distance into per-frame steps; see
	/// the worked example there.
	/// </summary>
	private float	_fTmpTravelDistanceDelimiter= 1.0009f;
	
	/// <summary>
	/// Amount added to the pending distance on each counted tick. As a public field it can be set
	/// in the Inspector.
	/// </summary>
	public 	float	_fDefaultDistancePerSecond;
	
	
	private int 	_iEarnedCoins;
	private int		_iTmpEarnedCoins;
	private int		_iTmpEarnedCoinsDelimiter;
	
	private float 	_fTravelDistance;
	private int		_iTmpTravelDistance;
	
	/// <summary>
	/// Upgrade levels used as indexes into the configured duration arrays in ShowBoosterStatusBar.
	/// They are loaded at Init and again by ReloadLevels.
	/// </summary>
	private int		_iLevelMagnet;
	private int		_iLevelMultipl;
	private int		_iLevelJetpack;
	
	// user interface	
	[HideInInspector] public	ButtonFuncion	_scrBtnHome;
	[HideInInspector] public	ButtonFuncion	_scrBtnJump;
	[HideInInspector] public	ButtonFuncion	_scrBtnSlide;
	[HideInInspector] public	ButtonFuncion	_scrBtnFly;
	
	private	EasyFontTextMesh			_fntEarnedCoins;
	private	EasyFontTextMesh			_fntTraveledDistance;
	
	private	UniversalAVComponents	_scrUnvButtons;
	private	UniversalAVComponents	_scrUnvBooster;
	private UniversalAVComponents	_scrUnvTables;
	
	private	BoosterWindowController	_scrBooster;
			AudioSource				_audioSource;
	
	// achievements data
	private bool bContinue;
	/// <summary>
	/// gameOver makes repeated Fall calls in one run return early, so coins are saved once.
	/// BuyContinue and ShowWithDelay clear it.
	/// </summary>
	private bool gameOver;
	
	/// <summary>
	/// Per-run counters, raised by the Inc methods, reported by SetAchievement and zeroed by
	/// resetAchievementsVars.
	/// </summary>
	private int jumps;
	private int slides;
	private	int	magnetUse;	
	private	int	jetpackUse;
	private int	multiplicatorUse;
	private int runPipes;
	private int runTrains;
	private int bang;
	private int trip;
	private int tripEarly;
	private int continues;
	private int dash;
	private int dashDay;
	private int master;
	
	private	eBoosterType	disableBooster;

	/// <summary>
	/// Static, so flight state survives while the scene is hidden. StartFly and StopFly use it to
	/// ignore repeated calls, and ResumeDelay reads it to rebuild the flying mode.
	/// </summary>
	public static bool _bFlying;
	// }]
	
	/*=====================================*/
	// [{ initialization
	public override void	Init( AppController _controller )
	{
        base.Init(_controller);
        
        initVars();
        
        // Components must be resolved before initScripts, which calls Init on each of them.
        initComponents();
        initScripts();
	}
	// }]
	
	// [{ private methods
	// [{ initialization
	private void	initVars()
	{
		_iLevelMagnet 		= Data.LoadMagnetLevel();
		_iLevelMultipl 		= Data.LoadMultiplicatorLevel();
		_iLevelJetpack		= Data.LoadJetpackLevel();
		SetReverseAnimation	( false );
	}

	/// <summary>
	/// Called from ShowWithDelay only for a fresh show, so level values saved in Data since the
	/// last run apply to booster durations.
	/// </summary>
	private void ReloadLevels()
	{
		_iLevelMagnet 		= Data.LoadMagnetLevel();
		_iLevelMultipl 		= Data.LoadMultiplicatorLevel();
		_iLevelJetpack		= Data.LoadJetpackLevel();
	}

	private void	initComponents()
	{
		_scrGame			= GetComponent<Game>();
		_audioSource		= GetComponent<AudioSource>();
		
		// GetComponent yields null when a referenced GameObject lacks the component, and later
		// calls through these fields would then throw.
		_fntEarnedCoins		= _components._goFntEarnedCoins.GetComponent<EasyFontTextMesh>();
		_fntTraveledDistance= _components._goFntTraveledDistance.GetComponent<EasyFontTextMesh>();
		
		_scrUnvButtons 		= _components._goUnvButtons.GetComponent<UniversalAVComponents>();
		_scrUnvBooster 		= _components._goUnvBooster.GetComponent<UniversalAVComponents>();
		_scrUnvTables		= _components._goUnvTables.GetComponent<UniversalAVComponents>();
		_scrBooster			= _components._goUnvBooster.GetComponent<BoosterWindowController>();

		_scrBtnHome			= _components._goBtnHome.GetComponent<ButtonFuncion>();
		_scrBtnJump			= _components._goBtnJump.GetComponent<ButtonFuncion>();
		_scrBtnSlide		= _components._goBtnSlide.GetComponent<ButtonFuncion>();
		_scrBtnFly			= _components._goBtnFly.GetComponent<ButtonFuncion>();
		
		// The controllers are initialized first because the streak checks below query the message
		// controller.
		_components._scrBoosters.Init( this );
		_components._scrAchievementController.Init( _appController );
		_components._scrMessageController.Init();
		
		// When the message controller reports a reset, the saved progress of the matching
		// days-in-a-row achievement is set to 0.
		if( _components._scrMessageController.ResetAchievementDashInRow() )
			ResetDashDayInRowAchievement();
		
		if( _components._scrMessageController.ResetAchievementMasterInRow() )
			ResetMasterDayInRowAchievement();
	}
	
	
	private void	initScripts()
	{
		_scrGame.Init();
		
		_scrUnvButtons.Init();
		_scrUnvBooster.Init();
		_scrUnvTables.Init();
		
		_scrBooster.Init( this );
		
		_scrBtnHome.Init();
		_scrBtnJump.Init();
		_scrBtnSlide.Init();
		_scrBtnFly	.Init();
		
		_components._scrBoosters.InitBoosterViews( this );
		_components._scrSequenceContainer.Init();
		_components._scrFlySequenceContainer.Init();
		_components._scrObstacles.Init();
		
		CancelDetectCollisions();
		
		RegisterAnimationElement( _scrUnvButtons );
		RegisterAnimationElement( _scrUnvTables );
		
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
		
		// The automatic show delays come from the two registered elements; the total show time is
		// then extended by 0.25 s on top of that.
		SetShowTime( GetShowTime() + 0.25f );
	}
	// }]
	
	public			void			StartGame()
	{
		// Clears the per-run totals and labels before the game and spawners restart. _fStartTime
		// is captured here so IncTrip can detect trips in the first 10 s.
		_fTravelDistance		= 0f;
		_iEarnedCoins			= 0;
		_fntEarnedCoins.Text	= "0";
		_fntTraveledDistance.Text="0 M";
		
		_components._scrMessageController.Hide();
		_scrGame.Reset();
		_scrGame.StartGame();
		_fStartTime				= Time.time;
		_components._scrSequenceContainer.StartThis();
		_components._scrSequenceContainer.StartSequences( false, true );
		_components._scrSceneDecors.StartGenerate(false);
		_components._scrSceneDecors.StartThis();
		
		// Per-frame work in Update and UpdateDistance is enabled last, after all spawners are
		// started.
		_bUpdateGame	= true;
		_bUpdateDistance= true;
	}

	public 			void			Reload()
	{
		_scrGame.ReloadGame();
	}

	/// <summary>
	/// Stops decors and both sequence containers and halts distance counting, but leaves
	/// _bUpdateGame set, so input handling in Update continues.
	/// </summary>
	public			void			StopSequence()
	{
		_components._scrSceneDecors.StopThis();
		_bUpdateLocalDecors				= false;
		_bUpdateDistance				= false;
		_components._scrSceneDecors.StopGenerate();
		_components._scrSequenceContainer.StopSequences();
		_components._scrFlySequenceContainer.StopSequences();
	}
	
	public			void			StopUpdateLocalDecor()
	{
		_bUpdateLocalDecors				= true;
	}
	
	public			void			RestartGame()
	{
		_bUpdateGame	= true;
	}

	/// <summary>
	/// GameOver and GamePause only clear _bUpdateGame. That stops Update's work, not the spawners.
	/// </summary>
	public			void			GameOver()
	{
		_bUpdateGame	= false;
	}

	public			void			GamePause()
	{
		_bUpdateGame	= false;
	}


	public			void			GameContinue()
	{
		_bUpdateGame	= true;
	}

	/// <summary>
	/// Pauses the spawners and deactivates their GameObjects. Continue does not reactivate them;
	/// WaitThis or WaitForContinue does.
	/// </summary>
	public			void			Pause()
	{
		_scrGame.Pause();
		
		_bUpdateLocalDecors				= false;
		_bUpdateDistance				= false;
		_components._scrSceneDecors.StopGenerate();
		_components._scrSequenceContainer.SetPause(true);
 
		_components._scrSceneDecors.gameObject.SetActive(false);
		_components._scrSequenceContainer.gameObject.SetActive(false);
		_components._scrFlySequenceContainer.gameObject.SetActive(false);
	}

	public			void			Continue()
	{
		_scrGame.Continue();
		bContinue = true;
	
		_bUpdateGame	= true;
		
		_bUpdateDistance= true;
	}
	
	/// <summary>
	/// Started from ShowWithDelay. The zero-second wait defers to a later frame, so _bGamePaused is
	/// normally still set here, since ResumeDelay clears it only after 0.1 s. On a fresh show the
	/// spawners are started anew; after a pause they are unpaused and resumed.
	/// </summary>
	IEnumerator WaitThis( float delay )
	{
		yield return new WaitForSeconds( 0f );
		if (!_bGamePaused) 
		{
			_components._scrSceneDecors.gameObject.SetActive( true );
			_components._scrSequenceContainer.gameObject.SetActive( true );
			_components._scrSequenceContainer.StartThis();
			_components._scrSequenceContainer.StartSequences( false, true );
			_components._scrFlySequenceContainer.gameObject.SetActive( true );
			_components._scrSceneDecors.StartGenerate(false);
		} 
		else 
		{
			_components._scrSceneDecors.gameObject.SetActive( true );
			_components._scrSequenceContainer.gameObject.SetActive( true );
			_components._scrFlySequenceContainer.gameObject.SetActive( true );
			_components._scrSequenceContainer.SetPause( false );
			_components._scrSequenceContainer.StartSequences( false, true );
			_components._scrSceneDecors.StartGenerate(false);
		}

	}
	
	public			void			Decors()
	{
		_components._scrSceneDecors.StartThis();
	}

	public			void			Fall()
	{
		// A second fall in the same run does nothing until BuyContinue or ShowWithDelay clears
		// gameOver.
		if( gameOver )
			return;
		

		
		// With at least 200 saved coins the scene controller switches to the last-chance scene
		// instead of ending the run. For example, 199 coins ends the run and 200 switches scenes.
		if (Data.LoadCoins() >= 200) 
		{
			_appController.GetSceneController().SetSceneLastChance();
		} 
		else 
		{
			gameOver		= true;
			// The buttons are hidden by scaling them to zero rather than deactivating them.
			_components._goBtnHome.transform.localScale		= Vector3.zero;
			_components._goBtnJump.transform.localScale		= Vector3.zero;
			_components._goBtnSlide.transform.localScale	= Vector3.zero;
			_components._scrBoosters.Stop();
			_scrGame.Reset();
			
			// Earned coins are added to the saved total. Distance is saved only when it beats the
			// stored value.
			Data.SaveCoins			( Data.LoadCoins() + _iEarnedCoins	);
			if( Data.LoadDistance() < _fTravelDistance )
			{
				// The string round-trip rounds to one decimal: 123.46 becomes "123.5" and is saved
				// as 123.5. Both steps use the current culture, so the parse matches the format.
				string	_sDistance	= string.Format("{0:F1}", _fTravelDistance);
				float	_fDistance;
				float.TryParse		( _sDistance, out _fDistance );
				Data.SaveDistance	( _fDistance );
			}
			
			SetAchievement();
			// Menu waits one second, then stops both sequence containers and switches to the home
			// scene.
			StartCoroutine( Menu() );		
		}
	}


	public 	void			 BuyContinue()
	{
		// Counts the continue for achievements and clears gameOver so Fall works again in the
		// resumed run.
		IncContinue();

		gameOver = false;
		
		StartCoroutine(WaitForContinue());
	}
	
	IEnumerator WaitForContinue()
	{
		// After 0.5 s it re-enables distance, reactivates the objects Pause hid and restarts the
		// spawners. Only then does it resume Update and the game.
		yield return new WaitForSeconds(0.5f);
		
		_bUpdateLocalDecors		= false;
		_bUpdateDistance		= true;
		
		_components._scrSceneDecors.gameObject.SetActive			( true );
		_components._scrSequenceContainer.gameObject.SetActive	( true );
		_components._scrFlySequenceContainer.gameObject.SetActive( true );
		_components._scrSequenceContainer.StartSequences	( false, false );
		_components._scrSceneDecors.StartGenerate			( false );
		_components._scrSceneDecors.StartThis				();

		
		GameContinue();
		_scrGame.ContinueGame();
	}

	/// <summary>
	/// Performs the same coin and best-distance save as Fall. While _bGamePaused is set, the ground
	/// sequences are only paused so they can resume. Otherwise both containers are stopped and the
	/// run's achievements are reported, which also zeroes the counters.
	/// </summary>
	public 			void			Save()
	{
		Data.SaveCoins			( Data.LoadCoins() + _iEarnedCoins	);
		if( Data.LoadDistance() < _fTravelDistance )
		{
			string	_sDistance	= string.Format("{0:F1}", _fTravelDistance);
			float	_fDistance;
			float.TryParse		( _sDistance, out _fDistance );
			Data.SaveDistance	( _fDistance );
		}
		_scrGame.Reset();
		
		
		
		if (_bGamePaused) 
		{
			_components._scrSequenceContainer.SetPause(true);
		} 
		else 
		{
			_components._scrSequenceContainer.StopThis();			
			_components._scrFlySequenceContainer.StopThis();
			SetAchievement();
		}
	}

	// [{ achievements counters
	public		void	IncJumps()
	{
		jumps++;
	}
	
	public		void	IncSlides()
	{
		slides++;
	}
	
	public		void	IncMagnet()
	{
		magnetUse++;
	}
	
	public		void	IncMultipl()
	{
		multiplicatorUse++;
	}
	
	public		void	IncJetPack()
	{
		jetpackUse++;
	}
	
	public		void	IncPipes()
	{
		runPipes++;
	}
	
	public		void	IncTrains()
	{
		runTrains++;
	}
	
	public		void	IncBang()
	{
		bang++;
	}
	
	public		void	IncTrip()
	{
		// tripEarly counts trips within 10 s of _fStartTime. A trip at 7 s raises both counters; a
		// trip at 12 s raises only trip.
		trip++;
		if( Time.time - _fStartTime < 10f )
			tripEarly++;
	}
	
	public		void	IncContinue()
	{
		continues++;
	}
	
	public		void	IncDash()
	{
		dash++;
	}
	
	public		void	IncMaster()
	{
		master++;
	}
	// }]

	private 			void			SetAchievement()
	{
		// Per-run values go to non-incremental achievements. The int cast truncates distance, so
		// 199.9 m reports 199.
		_components._scrAchievementController.NonIncrementalAchievement( AchievementType.run_X_meters,					(int) _fTravelDistance );
		_components._scrAchievementController.NonIncrementalAchievement( AchievementType.run_200_meters,				(int) _fTravelDistance	);
		_components._scrAchievementController.NonIncrementalAchievement( AchievementType.gain_X_coins_in_one_run,		 _iEarnedCoins			);
		_components._scrAchievementController.NonIncrementalAchievement( AchievementType.gain_150_coins_in_one_run,	 _iEarnedCoins			);
		
		// Any DASH or DASH MASTER collection, early trip or continue in this run completes the
		// matching one-off achievement.
		if( dash > 0 )
			_components._scrAchievementController.NonIncrementalAchievement( AchievementType.collect_the_word_DASH					);
		
		if( master >= 1)
			_components._scrAchievementController.NonIncrementalAchievement( AchievementType.collect_the_words_DASH_MASTER			);
		
		_components._scrAchievementController.NonIncrementalAchievement( AchievementType.slide_X_times_during_one_run,	 slides					);
		if( tripEarly > 0 )
			_components._scrAchievementController.NonIncrementalAchievement( AchievementType.trip_in_first_10_seconds_of_a_run			);
		
		if( continues >= 1 )
			_components._scrAchievementController.NonIncrementalAchievement( AchievementType.continue_your_run_after_crashing				);
		
		// Counters feed the incremental achievements. The power-up total is the sum of the three
		// booster counters: 2 magnets, 1 jetpack and 0 multipliers give 3.
		_components._scrAchievementController.IncrementalAchievement	 ( AchievementType.gain_X_coins,							  _iEarnedCoins			);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.collect_the_word_DASH_X_days_in_a_row,	  dashDay				);	
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.collect_the_word_DASH_X_times,			  dash					);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.collect_the_words_DASH_MASTER_X_times,	  master				);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.bang_your_head_X_times,					  bang					);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.continue_your_run_after_crashing_X_times,  continues				);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.jump_over_X_obstacles,					  jumps					);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.jump_over_X_obstacles_20,				  jumps					);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.run_through_X_pipes,						  runPipes				);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.run_through_X_trains,					  runTrains				);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.slide_X_times,							  slides				);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.trip_X_times,							  trip					);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.use_collectively_X_power_ups,			  multiplicatorUse + magnetUse + jetpackUse );
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.use_X_jet_packs,							  jetpackUse			);
		_components._scrAchievementController.IncrementalAchievement     ( AchievementType.use_X_magnets,							  magnetUse				);
		
		// Counters are zeroed after reporting so a later call does not add this run again.
		resetAchievementsVars();
	}
	
	IEnumerator	Menu()
	{
		yield return new WaitForSeconds( 1f );
		_components._scrSequenceContainer.StopThis();	
		_components._scrFlySequenceContainer.StopThis();
		_appController.GetSceneController().SetHomeScene();
	}
	
	// [{ update
	private void	Update()
	{
		// Every per-frame step is skipped while _bUpdateGame is false, which is its default until
		// StartGame sets it.
		if (!_bUpdateGame)
			return;
		UpdateInputMouse();
		updateDecors();
		UpdateDistance();
	}
	
	/// <summary>
	/// Fly control by holding Fire1. A raycast up to 100 units from the main camera onto the object
	/// named "4.BtnFly" makes the character fly up. A press on any other collider, or no press,
	/// makes it fly down. A press that hits nothing returns without either call.
	/// </summary>
	private void UpdateInputMouse()
	{
		if (Input.GetButton("Fire1")) 
		{
		    Ray ray			= Camera.main.ScreenPointToRay(Input.mousePosition);
		    RaycastHit hit;
	    	if ( !Physics.Raycast(ray, out hit, 100.0f) )
				return;
			
			GameObject fingerObj = hit.collider.gameObject;
			if (fingerObj == null)
				return;

			if (fingerObj.name.Equals("4.BtnFly"))    
			{
				_scrGame.CharacterFlyUp();
				return;
			}
	    }
		_scrGame.CharacterFlyDown();
	}

	/// <summary>
	/// Scrolls the local decor 0.1 units left per frame, so its speed depends on frame rate. It
	/// deactivates the decor once x drops below -9; starting from x = 0 that takes about 91 frames.
	/// </summary>
	private void	updateDecors()
	{
		if (!_bUpdateLocalDecors)
			return;
		
		
		if ( !_components._goLocalDecor.activeSelf )
			return;
	
		_components._goLocalDecor.transform.position	= new Vector3(	_components._goLocalDecor.transform.position.x -0.1f, 
																		_components._goLocalDecor.transform.position.y,
																		_components._goLocalDecor.transform.position.z	);

		if( _components._goLocalDecor.transform.position.x < -9f)
		{
			_components._goLocalDecor.SetActive( false );
		}
	}
	// }]
	
	// [{ character controll
	public		void	StartUpdateLocalDecor()
	{
		_bUpdateLocalDecors = true;
	}
	
	public		void	CharacterJump()
	{
		_scrGame.CharacterJump();
	}
	
	public		void	CharacterSlide()
	{
		_scrGame.CharacterSlide();
	}
	
	public		void	CharacterFlyUp()
	{
	}

	/// <summary>
	/// Duration comes from the booster's config array, indexed by its upgrade level; types without
	/// a branch use 1 s. For example, _iLevelMagnet 2 reads _fMagnetDur[2], so each level must be
	/// within its array's bounds.
	/// </summary>
	public		void	ShowBoosterStatusBar( eBoosterType _type )
	{
		float	_fTime	= 1.0f;
		if		( _type == eBoosterType._eMagnet		)
			_fTime		= _appController.GetConfigGame()._fMagnetDur[_iLevelMagnet];
		else if	( _type == eBoosterType._eMultiCoins	)
			_fTime		= _appController.GetConfigGame()._fMultiDur[_iLevelMultipl];
		else if	( _type == eBoosterType._eJetpact		)
			_fTime		= _appController.GetConfigGame()._fJetpackDur[_iLevelJetpack];

		_components._scrBoosters.ShowBoosterView( _type, _fTime );
	}

	public		void	DeactivateBooster( eBoosterType type )
	{
		_scrGame.DeactivateBooster( type );
	}
	
	private		void	updateTest()
	{
		if ( Input.GetKeyDown(KeyCode.P) )		_components._scrBoosters.ShowBoosterView( eBoosterType._eJetpact	, Random.Range( 5f, 13f ) );
		if ( Input.GetKeyDown(KeyCode.O) )		_components._scrBoosters.ShowBoosterView( eBoosterType._eMagnet		, Random.Range( 5f, 13f ) );
		if ( Input.GetKeyDown(KeyCode.I) )		_components._scrBoosters.ShowBoosterView( eBoosterType._eMultiCoins	, Random.Range( 5f, 13f ) );
	}

	public		void	HideBooster()
	{
		_scrUnvBooster.Hide();
	}
	
	public		void	CancelDetectCollisions()
	{
	}
	// }]
	
	
	// [{ distance controll
	private			void	UpdateDistance()
	{
		// Coin updates are gated by _bUpdateDistance too, so they stop whenever distance stops.
		if (!_bUpdateDistance)
			return;
		
		updateDistancePerSecond();
		updateDistanceText();
		updateTest();
		UpdateCollectedCoins();
	}
	
	/// <summary>
	/// Alternates two phases. deltaTime accumulates until it reaches 0.05 s, then the next call
	/// adds the default amount to the pending distance and restarts the timer. At 50 fps (0.02 s
	/// per frame), three frames reach 0.06 and the fourth adds the distance.
	/// </summary>
	private			void	updateDistancePerSecond()
	{
		if (!_bCountDistance)
		{
			_fDistanceTime		+= Time.deltaTime;
			if (_fDistanceTime >= 0.05f)
				_bCountDistance	= true;				
		}
		else
		{
			_fDistancePerSecond	+= _fDefaultDistancePerSecond;
			_bUpdateDistanceText= true;
			_fDistanceTime		= 0f;
			_bCountDistance		= false;
		}
	}
	
	/// <summary>
	/// Moves pending distance into the travelled total: an exact multiple of the delimiter moves
	/// pending/delimiter, otherwise the remainder moves. For example, pending 0.5 gives 0.5 %
	/// 1.0009 = 0.5, so 0.5 is added and pending drops to 0. The next call sees zero and clears the
	/// flag.
	/// </summary>
	private			void	updateDistanceText()
	{
		if (!_bUpdateDistanceText)
			return;
		
		if ( _fDistancePerSecond == 0 )
		{
			_bUpdateDistanceText	= false;
			return;
		}
		
		if ( _fDistancePerSecond %  _fTmpTravelDistanceDelimiter == 0 )
		{
			incDistance( _fDistancePerSecond / _fTmpTravelDistanceDelimiter );
			_fDistancePerSecond		-= _fDistancePerSecond / _fTmpTravelDistanceDelimiter;
		}
		else
		{
			incDistance( _fDistancePerSecond % _fTmpTravelDistanceDelimiter );
			_fDistancePerSecond		-= _fDistancePerSecond % _fTmpTravelDistanceDelimiter;
		}
	}
	
	private			void			incDistance( float distance )
	{
		_fTravelDistance	+= distance;
		// The label shows one decimal, so 12.34 becomes "12.3 M".
		_fntTraveledDistance.Text	= string.Format("{0:F1}", _fTravelDistance) + " M";
	}
	
	public			float			GetDistance		()
	{
		return	 _fTravelDistance;
	}
	// }]
	
	// [{ coins controll
	private 	void 			UpdateCollectedCoins()
	{
		// Sound and coin animations play only when music is enabled and the count changed since
		// the previous frame. The count and label are synced either way.
		if	( _scrGame._scrSceneGame._appController.GetMusicController().IsEnableMusic() )
		{
			if( _iEarnedCoins != _scrGame.GetCollectedCoins () )
			{
				_audioSource.Play();
				_components._animCoins	.Play();
				_components._getCoin	.Play();
			}
		}
		_iEarnedCoins = _scrGame.GetCollectedCoins ();
		_fntEarnedCoins.Text	= _iEarnedCoins.ToString();
	}
	
	
	public		void			GetLetter		()
	{
		_components._scrMessageController.Show();
	}
	
	public		string			GetNextLetter	()
	{
		return _components._scrMessageController.GetLetter();
	}
	
	public		bool			EnableNextLetter()
	{
		return _components._scrMessageController.IsEnable();
	}
	// }]
	
	private void ResetDashDayInRowAchievement()
	{
		// Zeroes the saved progress of the days-in-a-row achievement when initComponents detects a
		// reset.
		Data.SaveAchievementProgress( (int)AchievementType.collect_the_word_DASH_X_days_in_a_row, 0);
	}
	
	private void ResetMasterDayInRowAchievement()
	{
		Data.SaveAchievementProgress( (int)AchievementType.collect_the_words_DASH_MASTER_X_days_in_a_row, 0);
	}
	
	
	public 		void		 StartFly()
	{
		// A second call during flight does nothing.
		if( _bFlying ) return;
		_bFlying	= true;

		_components._scrFly.StartFly			();
		_components._scrFlySequenceContainer.StartThis		();
		_components._scrFlySequenceContainer.StartSequences	( false, false );
		// Ground sequences and decors are paused, not stopped, so StopFly can continue them.
		_components._scrSequenceContainer	.Pause			() ;
		_components._scrSceneDecors			.Pause			() ;
		
		// Swaps the jump and slide controls for the fly control.
		_scrBtnJump.Hide	();
		_scrBtnSlide.Hide	();
		_scrBtnHome	.Show	();
		_scrBtnFly	.Show	();
	}

	IEnumerator delayBtnHide()
	{
		yield return new WaitForSeconds( 0.15f );
		_scrBtnJump.Hide();
		_scrBtnJump.transform.localScale	= Vector3.zero;
	}

	/// <summary>
	/// Reverses StartFly: stops the fly sequences, continues the ground sequences and decors, tells
	/// the game to stop flying and restores the run buttons.
	/// </summary>
	public 		void		 StopFly()
	{
		if( !_bFlying ) return;
		
		_bFlying	= false;
		Debug.Log			( "Stop fly normal" );
		_components._scrFly					.StopFly		() ;
		_components._scrFlySequenceContainer.StopThis		() ;
		_components._scrFlySequenceContainer.StopSequences	() ;
		_components._scrSequenceContainer	.Continue		() ;
		_components._scrSceneDecors			.Continue		() ;
		
		_scrGame							.StopFly		() ;

		_scrBtnFly					.Hide		() ;
		_scrBtnJump					.Show		() ;
		_scrBtnSlide				.Show		() ;
		_scrBtnHome					.Show		() ;
	}

	/// <summary>
	/// Same as StopFly, except the fly controller is told to stop immediately.
	/// </summary>
	public 		void		 StopFlyImmediate()
	{
		if( !_bFlying ) return;
		
		_bFlying	= false;
		Debug.Log			( "Stop fly immediate" );
		_components._scrFly					.StopFlyImmediate() ;
		_components._scrFlySequenceContainer.StopThis		() ;
		_components._scrFlySequenceContainer.StopSequences	() ;
		_components._scrSequenceContainer	.Continue		() ;
		_components._scrSceneDecors			.Continue		() ;
		
		_scrGame							.StopFly		() ;

		_scrBtnFly					.Hide		() ;
		_scrBtnJump					.Show		() ;
		_scrBtnSlide				.Show		() ;
		_scrBtnHome					.Show		() ;
	}
	
	public		bool			FallInProgress()
	{
		return _components._scrFly.FallInProgress();
	}
	
	/// <summary>
	/// Levels are reloaded only for a fresh show; returning from pause keeps the current run's
	/// values. WaitThis and ResumeDelay then restore the spawners and the mode recorded in
	/// _bGamePaused and _bFlying.
	/// </summary>
	public	override void		ShowWithDelay	( float _fDelay )
	{
		if ( !_bGamePaused )
			ReloadLevels();
		
		
		gameOver = false;
		base.ShowWithDelay(_fDelay);
		StartCoroutine(WaitThis( _fDelay ));
		StartCoroutine( ResumeDelay() );
	}
	
	/// <summary>
	/// Runs 0.1 s after the show starts. When returning from pause it restores flying or running
	/// state, and clears _bGamePaused at the end, after an extra 0.2 s wait in the flying branch.
	/// On a fresh show it stops both sequence containers and reloads achievements.
	/// </summary>
	IEnumerator ResumeDelay()
	{
		yield return new WaitForSeconds(0.1f);
		if ( _bGamePaused )
			{
				if ( _bFlying ) 
				{
					_scrGame._scrMainCharacter.activateJetpackSound();
					UnityEngine.Debug.Log("Was paused FLYING");
					
					_components._scrFlySequenceContainer.StartThis		();
					_components._scrFlySequenceContainer.StartSequences	( false, false );
					_components._scrSequenceContainer.Pause				();
					_components._scrSceneDecors.Pause					();
					yield return new WaitForSeconds(0.2f);
					_scrBtnJump.Hide	();
					_scrBtnSlide.Hide	();
					_scrBtnHome.Show	();
					_scrBtnFly.Show		();
				} 
				else 
				{
					UnityEngine.Debug.Log("Was paused RUNNING");
					_components._scrSequenceContainer.SetPause			( false );
					_components._scrFlySequenceContainer.StopThis		();
					_components._scrAchievementController.Reload		();
					_components._scrSceneDecors.StartThis				();
					_scrBtnJump.Show	();
					_scrBtnSlide.Show	();
					_scrBtnHome.Show	();
					_scrBtnFly	.Hide	();
				}
				
				_bGamePaused = false;
			} 
			else 
			{
					
				UnityEngine.Debug.Log	("Was NOT paused");
				_components._scrSequenceContainer.StopThis		();
				_components._scrFlySequenceContainer.StopThis	();
				_components._scrAchievementController.Reload	();
			}
	}
	
	private void	resetAchievementsVars()
	{
		jumps 						= 0;
		slides 						= 0;
		magnetUse 					= 0;
		jetpackUse					= 0;
		runPipes 					= 0;
		runTrains					= 0;
		bang 						= 0;
		multiplicatorUse 			= 0;
		trip 						= 0;
		tripEarly					= 0;
		continues 					= 0;
		dash 						= 0;
		dashDay 					= 0;
		master						= 0;
	}
	
	
	IEnumerator Wait( float f)
	{
		yield return new WaitForSeconds( f );
		_components._scrSequenceContainer.StartSequences( false, true );
	}


	
	/// <summary>
	/// Activate runs before base.Show and ShowAllElements; Hide runs the matching steps in reverse
	/// order.
	/// </summary>
	public 	override void		Show()
	{
		Activate();
		base.Show();
		
		ShowAllElements();
	}
	
	public 	override void		Hide()
	{
		HideAllElements();
		base.Hide();
	}
	
	/// <summary>
	/// Disables distance and decor updates, stops generation and both sequence containers, then
	/// deactivates the three spawner objects.
	/// </summary>
	public	override void	FreeMemory()
	{
		base.FreeMemory();
		_bUpdateLocalDecors				= false;
		_bUpdateDistance				= false;
		_components._scrSceneDecors.StopGenerate();
		_components._scrSceneDecors.StopThis();
		_components._scrSequenceContainer.StopSequences	();
		_components._scrSequenceContainer.StopThis		();
		_components._scrFlySequenceContainer.StopSequences	();
		_components._scrFlySequenceContainer.StopThis		();
		_components._scrSceneDecors.gameObject.SetActive	( false );
		_components._scrSequenceContainer.gameObject.SetActive( false );
		_components._scrFlySequenceContainer.gameObject.SetActive( false );	
	}
}
