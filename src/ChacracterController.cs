/*
 * Drives the player character of a side-scrolling runner. Each frame it reads arrow keys, plays
 * Spine skeleton animations and skins, applies 2D physics forces for jumps and jetpack flight, and
 * steps the running sounds. Unity collision and trigger callbacks set the ground and plane contact
 * flags, end the run on obstacles, and collect coins, boosters and letters, passing counters on to
 * Game and its scene. _eActualAnimation is shared state that Jump, Slide, Run and Fly check before
 * acting, and each move also swaps the BoxCollider2D size and offset. Awake must fetch components
 * before any move is used, and GameSettings clears the crash flag and restarts the train and
 * background movers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class ChacracterController : MonoBehaviour {

	public CharacterComponents _components;

	/// <summary>
	/// _eActualSkin is the skin last set on the skeleton; _eNewSkin is the target that
	/// updateSkinAnimation applies at the far end of the swap walk.
	/// </summary>
	public eSkinName 		_eActualSkin,
			 				_eNewSkin;

	/// <summary>
	/// _eNormal holds the last skin set whose enum value is at or below skel_normal, and
	/// DeactivateBooster restores it.
	/// </summary>
	private eSkinName 		_eNormal,
				  			_eMagnet;

	/// <summary>
	/// Phase of the skin-swap walk: Out walks to _v3DefaultEndPos, In walks back.
	/// </summary>
	private eChangeSkinState 	_eSkinState;

	public eAnimationName 	_eActualAnimation;

    public float _fSensitivity;

    /// <summary>
    /// Delay passed to AddAnimation when run is queued after a jump clip.
    /// </summary>
    public float runDelay;

    private float 			_fMagnetPower;

	private SkeletonAnimation 	_spineSkeletonAnimation;
	private BoxCollider2D 		_collider2d;

	private Rigidbody 			_rigidBody;
	private Rigidbody2D 		_rigidBody2d;

	/// <summary>
	/// First and last touch positions of a swipe, compared on y when the touch ends.
	/// </summary>
	private Vector2 			_v2Fp,
								_v2Lp;

	public Vector3 				_v3FlyTop,
								_v3FlyBottom;

	/// <summary>
	/// _v3DefaultStartPos is overwritten with the current position at each skin swap;
	/// _v3DefaultEndPos is the far point of the walk.
	/// </summary>
	public Vector3 				_v3DefaultStartPos,
								_v3DefaultEndPos;

	private Vector3 			_v3SkinStartPos,
								_v3SkinEndPos;

	private bool 				_bMagnetEnable;
	/// <summary>
	/// Static, so every instance of this class shares one jetpack flag.
	/// </summary>
	public static bool 			_bJetpackEnable;
	private bool 				_bMultiplicatorScore,
								_bMultiplicatorCoins,
								_bUpdateSkin;
	/// <summary>
	/// Set when a Crash collider is hit; it blocks Jump, Slide and Fall until Restart clears it.
	/// </summary>
	[HideInInspector]
	public bool 				_bCrash;

	private bool 				_bRunSound;

	public float 				_fSpeedChangeSkin;

	/// <summary>
	/// _fDistance is the length of the current leg of the skin walk and divides the distance
	/// covered to get the fraction.
	/// </summary>
	private float 				_fTimeChangeSkin,
								_fDistance;

	[SerializeField]
	private Game 				_scrGame;

	private TrainMove 			_scrTrainMove,
			  					_scrTrainMove2;

	private Background 			_scrBackground;
	
	public int 					_iCollectedCoins,
            					_iLetters;

	private AudioSource 		_audioSource;

	private eAnimationName 		_ePreviousAnimation;

	/// <summary>
	/// Only bigShadow starts as true; plane and ground start false until a collision sets them, so
	/// Jump does nothing before first contact.
	/// </summary>
	private bool plane,ground,bigShadow = true;

	/// <summary>
	/// Index into _components._auxSteps, advanced in a cycle by UpdateSounds.
	/// </summary>
	private int soundId;
	
	/// <summary>
	/// Fetches every component reference first, because the other methods dereference these fields
	/// without null checks.
	/// </summary>
	void Awake() {
		initComponents ();
	}

	/// <summary>
	/// Casts the stored selection straight to eSkinName, so the stored integer must match an enum
	/// value.
	/// </summary>
	public void InitCharacter() {
		changeSkin ((eSkinName)Data.LoadCharacterSelected());
	}
	/// <summary>
	/// Enum.Parse throws ArgumentException if the string names no eSkinName member. This overload
	/// runs initComponents again, which fetches the references and starts both trains once more.
	/// </summary>
	public void InitCharacter (string _sSavedSkin) {
		initComponents ();

		setStartState ((eSkinName)Enum.Parse (typeof(eSkinName), _sSavedSkin));
	}

	void setStartState(eSkinName _eSkinStart) {
		changeSkin (_eSkinStart);
		changeAnimation (eAnimationName.idle, true, 0);
	}

	/// <summary>
	/// The skeleton is fetched before InitCharacter runs, because changeSkin uses it.
	/// </summary>
	void initComponents() {
		_spineSkeletonAnimation = _components._goSpineSkeletonAnimation.GetComponent<SkeletonAnimation> ();
		_audioSource = GetComponent<AudioSource> ();

		_scrTrainMove = _components._goTrain.GetComponent<TrainMove> ();
		_scrTrainMove2 = _components._goTrain2.GetComponent<TrainMove> ();
		_scrBackground = _components._goBackground.GetComponent<Background> ();

		_rigidBody = GetComponent<Rigidbody> ();
		_rigidBody2d = GetComponent<Rigidbody2D> ();
		_collider2d = GetComponent<BoxCollider2D> ();

		InitCharacter ();
		_scrTrainMove.StartMove ();
		_scrTrainMove2.StartMove ();
	}

	void Update() {
		// Order each frame: hide the shadow while flying, advance any skin walk, then step sounds,
		// then read keys.
		updateShadow ();

		updateSkinAnimation ();

		UpdateSounds ();

		// klavesnica
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			Jump ();
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			Slide ();
		} else if (Input.GetKeyDown (KeyCode.RightArrow)) {
			Run ();
		}

		// While the jetpack is on, the jetpack clip is forced every frame and the slide button is
		// scaled to zero to hide it.
		if (_bJetpackEnable) {
			if (_eActualAnimation != eAnimationName.jetpack) {
				_spineSkeletonAnimation.state.ClearTrack (0);
				changeAnimation (eAnimationName.jetpack, true, 0);
			}
			_scrGame._scrSceneGame._scrBtnSlide.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Compares swipe start and end on y. For example, a start at y 100 and an end at y 120 gives
	/// -20, below -3.64, so Jump runs; a gap of 3.64 or less either way does nothing.
	/// </summary>
	void updateSlideControls() {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				_v2Fp = touch.position;
				_v2Lp = touch.position;
			}
			if (touch.phase == TouchPhase.Moved) {
				_v2Lp = touch.position;
			}
			if (touch.phase == TouchPhase.Ended) {
				if (_v2Fp.y - _v2Lp.y < -3.64) {
					Jump ();
				} else if (_v2Fp.y - _v2Lp.y > 3.64) {
					Slide ();
				}
			}
		}
	}

	void updateFlyControls() {
		
	}

	/// <summary>
	/// Compares by underlying enum value, so skins ordered at or before skel_normal count as
	/// normal. SetSkin uses the enum name, so names must match the skins in the Spine data.
	/// </summary>
	void changeSkin(eSkinName _eNewSkin) {
		if (_eNewSkin <= eSkinName.skel_normal)
			_eNormal = _eNewSkin;
		_eActualSkin = _eNewSkin;
		_spineSkeletonAnimation.skeleton.SetSkin (_eActualSkin.ToString());
	}

	/// <summary>
	/// Updates the tracked state first, then plays the clip named after the enum, replacing
	/// whatever is on that track.
	/// </summary>
	void changeAnimation(eAnimationName _eNewAnimation, bool _bLoop, int _iTrackIndex = 0) {
		changeAnimationState (_eNewAnimation);
		_spineSkeletonAnimation.state.SetAnimation (_iTrackIndex, _eActualAnimation.ToString(), _bLoop); 
	}

	void changeAnimationState(eAnimationName _eNewAnimation) {
		_ePreviousAnimation = _eActualAnimation;
		_eActualAnimation = _eNewAnimation;
	}

	/// <summary>
	/// Only changes the tracked state and restores the run collider; the run clip itself was
	/// already queued by the caller.
	/// </summary>
	IEnumerator WaitForChangeState(float _fDuration, eAnimationName _eNewName) {
		yield return new WaitForSeconds (_fDuration);
		changeAnimationState (_eNewName);

		_collider2d.size = _components._v2ColliderSizeRun;
		_collider2d.offset = _components._v2ColliderCenterRun;
    }

	/// <summary>
	/// With the jetpack on, FlyUp runs first and the ground checks below still apply.
	/// </summary>
	public void Jump() {
        if(_bJetpackEnable){
            FlyUp();
        }
		if (_bCrash)
			return;

		if (_eActualAnimation == eAnimationName.jump)
			return;

		// Needs contact with the Ground or the plane collider, as set by the collision callbacks.
		if (!plane && !ground)
			return;

		if (_scrGame._scrSceneGame._appController.GetMusicController ().IsEnableMusic ()) {
			_audioSource.clip = _components._auxJump [UnityEngine.Random.Range(0, _components._auxJump.Length)];
			_audioSource.Play ();
		}

		_collider2d.size = _components._v2ColliderSizeJump;
		_collider2d.offset = _components._v2ColliderCenterJump;

		changeAnimation (eAnimationName.jump, false, 0);
		_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.run.ToString(), true, runDelay);

		// The state returns to run after a third of the jump clip. For example, a 0.9 s clip
		// restores the run collider after 0.3 s.
		float _fDuration = _spineSkeletonAnimation.skeletonDataAsset.GetSkeletonData (true).FindAnimation (eAnimationName.jump.ToString()).duration / 3;

		StartCoroutine(WaitForChangeState (_fDuration, eAnimationName.run));

        // The impulse is scaled by mass, so the change in vertical velocity equals _fJumpStrength
        // whatever the body's mass.
        _rigidBody2d.AddForce(new Vector2(0, _components._fJumpStrength * _rigidBody2d.mass), ForceMode2D.Impulse);

        _scrGame._scrSceneGame.IncJumps();

      // bigShadow is false after leaving Ground and true after leaving or touching the plane,
      // which picks the shadow animation.
      if (bigShadow){
			_components._shadowAnimation.Play ();
      }else{ 
			_components._goShadowObject.GetComponent<Animation>().Play();
		}
	}

    IEnumerator WaitForJump()
    {
		// Applies a fixed 3D impulse of 10 per unit of mass to the 3D rigidbody after the wait.
		yield return new WaitForSeconds(0);

		_rigidBody.AddForce(new Vector3(0,10 * _rigidBody.mass,0), ForceMode.Impulse);
    }

	/// <summary>
	/// Returns true only when it actually switched to run.
	/// </summary>
	public bool Run() {
		if (_eActualAnimation != eAnimationName.run) {
			changeAnimation (eAnimationName.run, true, 0);
			return true;
		}
		return false;
	}

	public bool Slide() {

		if (_bCrash)
			return false;
		
		if (_eActualAnimation != eAnimationName.podlezenie) {

			if (_scrGame._scrSceneGame._appController.GetMusicController ().IsEnableMusic ()) {
				_audioSource.clip = _components._auxSlide;
				_audioSource.Play ();
			}

			// The state returns to run after 80% of the slide clip. For example, a 1.0 s clip
			// restores the run collider after 0.8 s.
			float _fDuration = _spineSkeletonAnimation.skeletonDataAsset.GetSkeletonData (true).FindAnimation (eAnimationName.podlezenie.ToString()).duration * 0.8f;

			StartCoroutine(WaitForChangeState (_fDuration, eAnimationName.run));

			_collider2d.size = _components._v2ColliderSizeSlide;
			_collider2d.offset = _components._v2ColliderCenterSlide;

			changeAnimation (eAnimationName.podlezenie, false, 0);
			_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.run.ToString(), true, 0);
			_scrGame._scrSceneGame.IncSlides ();
			return true;
		}
		return false;
	}

    /// <summary>
    /// Clears track 0 first so no queued clip follows the looping jetpack clip.
    /// </summary>
    public bool Fly(){
		if (_eActualAnimation != eAnimationName.jetpack) {
			_spineSkeletonAnimation.state.ClearTrack (0);
			changeAnimation (eAnimationName.jetpack, true, 0);
			return true;
		}

		return false;
    }

    /// <summary>
    /// Turns gravity off and raises vertical speed to 3 below the height cap. For example, vy 1
    /// gets +2 to reach 3, and vy 4 is left alone. At or above the cap, vertical speed is zeroed
    /// and y is pinned to the cap.
    /// </summary>
    public void FlyUp(){

		if (!_bJetpackEnable)
			return;
		_rigidBody2d.gravityScale = 0;
        if(transform.position.y < _components._v3MaxFlyPos.y){
			if(_rigidBody2d.velocity.y < 3)
            	_rigidBody2d.velocity += new Vector2(0,(3 - _rigidBody2d.velocity.y));
        }else{
			_rigidBody2d.velocity = new Vector2(_rigidBody2d.velocity.x, 0);
			transform.position = new Vector3(transform.position.x, _components._v3MaxFlyPos.y, transform.position.z);
		}
    }
    /// <summary>
    /// Gravity scale 4 lets the body descend, but only while the jetpack flag is set.
    /// </summary>
    public void FlyDown(){
		if (!_bJetpackEnable)
			return;
		_rigidBody2d.gravityScale = 4;
    }

	public void StopFly(){
		
		_rigidBody2d.gravityScale = 4;
	}


	/// <summary>
	/// Returns false if already crashed. It does not set _bCrash itself; OnCollisionEnter2D sets it
	/// after this call. It places x at a fixed value and plays the trip or hit clip, then loops
	/// odpadaja.
	/// </summary>
	public bool Fall(bool trip) {
		if (_bCrash)
			return false;

		if (_scrGame._scrSceneGame._appController.GetMusicController ().IsEnableMusic ()) {
			_audioSource.clip = _components._auxCrash;
			_audioSource.Play ();
		}

		transform.position = new Vector3 (-3.4f, transform.position.y, transform.position.z);

		if (trip) {
			_spineSkeletonAnimation.state.SetAnimation (0, eAnimationName.potknutie.ToString (), false);
			_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.odpadaja.ToString (), true, 0);
		} else {
			_spineSkeletonAnimation.state.SetAnimation (0, eAnimationName.buchnutie.ToString (), false);
			_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.odpadaja.ToString (), true, 0);
		}

		return true;
	}

    void updateFlyUp(){
    }

    void updateFlyDown(){
    }



    /// <summary>
    /// Returns the same flag as IsMagnetActive.
    /// </summary>
    public bool IsMagnetEnable() {
		return _bMagnetEnable;
	}

	public bool IsMultiplicatorCoinsEnabled() {
		return _bMultiplicatorCoins;
	}

	public float GetMagnetPower() {
		return _fMagnetPower;
	}

	/// <summary>
	/// Each type runs its local activation and then notifies Game. MultiScore increments no scene
	/// counter, and an unmatched type does nothing.
	/// </summary>
	public void ActivateBooster(eBoosterType _eType) {
		if (_eType == eBoosterType._eJetpact) {
			activateBoosterJetpack ();
			_scrGame.ActivateBooster (_eType);
			_scrGame._scrSceneGame.IncJetPack ();
		} else if (_eType == eBoosterType._eMagnet) {
			activateBoosterMagnet ();
			_scrGame.ActivateBooster (_eType);
			_scrGame._scrSceneGame.IncMagnet ();
		} else if (_eType == eBoosterType._eMultiCoins) {
			activateBoosterMultiCoin ();
			_scrGame.ActivateBooster (_eType);
			_scrGame._scrSceneGame.IncMultipl ();
		} else if (_eType == eBoosterType._eMultiScore) {
			activateBoosterMultiScore ();
			_scrGame.ActivateBooster (_eType);
		}
	}

	/// <summary>
	/// changeSkin updates _eActualSkin, so later checks see the new skin; the magnet names match
	/// none of the later checks, so at most one swap happens.
	/// </summary>
	void activateBoosterMagnet() {
		if (_eActualSkin == eSkinName.boy_normal)
			changeSkin (eSkinName.boy_magnet);

		if (_eActualSkin == eSkinName.panda_normal)
			changeSkin (eSkinName.panda_magnet);

		if (_eActualSkin == eSkinName.skel_normal)
			changeSkin (eSkinName.skel_magnet);

		_bMagnetEnable = true; 
	}

	public bool IsMagnetActive() {
		return _bMagnetEnable;
	}

	public void DeactivateBoosterMagnet() {
		if (_eActualSkin == eSkinName.boy_magnet)
			changeSkin (eSkinName.boy_normal);

		if (_eActualSkin == eSkinName.panda_magnet)
			changeSkin (eSkinName.panda_normal);

		if (_eActualSkin == eSkinName.skel_magnet)
			changeSkin (eSkinName.skel_normal);

		_bMagnetEnable = false;
	}

	/// <summary>
	/// The particle position is set only for jump or run; any other animation keeps its previous
	/// position.
	/// </summary>
	void activateBoosterJetpack() {
		_bJetpackEnable = true;

		_components._goParticleJetpack.SetActive (true);

		Debug.Log ("Activate boodster jetpack. Actual " + _eActualAnimation + " previous: " + _ePreviousAnimation);

        if(_eActualAnimation == eAnimationName.jump)
            _components._goParticleJetpack.transform.localPosition = new Vector3(-0.628f,2.55f,1.745f);
        else if(_eActualAnimation == eAnimationName.run)
            _components._goParticleJetpack.transform.localPosition = new Vector3(-0.594f, 2.253f, 1.745f);

		_components._goShadowObject.SetActive (false);
		_components._goShadowPlane.SetActive (false);
     
		_scrGame.StartFly ();
		_collider2d.size = _components._v2ColliderSizeFly;
		_collider2d.offset = _components._v2ColliderCenterFly;

		Fly ();
		activateJetpackSound ();
	}

	public void activateJetpackSound() {
		if(_scrGame._scrSceneGame._appController.GetMusicController().IsEnableMusic() && _bJetpackEnable){
			// Loops the jetpack clip; DeactivateBoosterJetpack sets loop back to false.
			_audioSource.loop = true;
			_audioSource.clip = _components._auxJetPack;
			_audioSource.Play();
		}
	}

	/// <summary>
	/// The flag is cleared first, so the static flag is false before the run state and collider are
	/// restored.
	/// </summary>
	public void DeactivateBoosterJetpack() {
		_bJetpackEnable = false;
		_collider2d.size = _components._v2ColliderSizeRun;
		_collider2d.offset = _components._v2ColliderCenterRun;
		_components._goParticleJetpack.SetActive (false);
        changeAnimation(eAnimationName.run, true);
		_components._goShadowPlane.SetActive (true);
     
		FlyDown();
        
		if(_scrGame._scrSceneGame._appController.GetMusicController().IsEnableMusic() && !_bJetpackEnable){
			// Loop is turned off so the clip ends and UpdateSounds can resume cycling steps once
			// it stops playing.
			_audioSource.loop = false;
			_audioSource.clip = _components._auxSteps[0];
			_audioSource.Play();
		}
	}

	void activateBoosterMultiCoin() {
		_bMultiplicatorCoins = true;
	}

	public void DeactivateBoosterMultiCoin() {
		_bMultiplicatorCoins = false;
		
	}

	void activateBoosterMultiScore() {
		_bMultiplicatorScore = true;
	}

	/// <summary>
	/// Restores the skin recorded in _eNormal, undoing any magnet skin.
	/// </summary>
	public void DeactivateBooster () {
		changeSkin (_eNormal);
	}

	/// <summary>
	/// Adds 2 coins per pickup with the coin multiplier on, otherwise 1.
	/// </summary>
	public void IncCoins() {
		if (IsMultiplicatorCoinsEnabled ())
			_scrGame.IncCoins (2);
		else
			_scrGame.IncCoins (1);
        _components._getCoin.Play();
	}

	/// <summary>
	/// Stops all movers and then queues the hit clip, two non-looping odpadaja clips, and finally a
	/// looping idle.
	/// </summary>
	public void MenuFall(){
		MenuSettings ();
		_scrTrainMove.Stop ();
		_scrTrainMove2.Stop ();
		_scrBackground.StopMove ();
		_spineSkeletonAnimation.state.SetAnimation (0, eAnimationName.buchnutie.ToString (), false);
		_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.odpadaja.ToString (), false, 0);
		_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.odpadaja.ToString (), false, 0);
		_spineSkeletonAnimation.state.AddAnimation (0, eAnimationName.idle.ToString (), true, 0);
	}

	public void StopThis(){
		_scrTrainMove.Stop ();
		_scrTrainMove2.Stop ();
		_scrBackground.StopMove ();
	}
    public void StartThis(){
        _scrGame.StartMoveLocalDecor();
        _scrTrainMove.StartMove();
        _scrTrainMove2.StartMove();
        _scrBackground.StartMove();
    }
   

	public void MenuSettings() {
		changeAnimation (eAnimationName.idle, true, 0);
	}

	/// <summary>
	/// Clears the crash flag, enables step sounds, and resets the collider and animation to run
	/// before the movers start.
	/// </summary>
	public void GameSettings() {
		Restart ();
		_bRunSound = true;
		_collider2d.size = _components._v2ColliderSizeRun;
		_collider2d.offset = _components._v2ColliderCenterRun;
		changeAnimation (eAnimationName.run, true, 0);
		StartCoroutine (WaitForMove (0));
	}

	/// <summary>
	/// With a delay of 0, the movers start on a later frame rather than inside GameSettings.
	/// </summary>
	IEnumerator WaitForMove(float _fDelay) {
		yield return new WaitForSeconds (_fDelay);
		_scrGame.StartMoveLocalDecor ();
		_scrTrainMove.StartMove ();
		_scrTrainMove2.StartMove ();
		_scrBackground.StartMove ();
		_scrGame.Decors ();
	}

	/// <summary>
	/// Ignored while a swap walk is running. It starts the walk facing 180 degrees, and the walk
	/// resets the rotation to 0 at its far end.
	/// </summary>
	public void SelectBoy(){
		if (_bUpdateSkin)
			return;
		_eNewSkin = eSkinName.boy_normal;
		changeSkinAnimation ();
        transform.eulerAngles = new Vector3(0, 180, 0);
		changeAnimation (eAnimationName.run, true, 0);
	}

	public void SelectPanda(){
		if (_bUpdateSkin)
			return;
		_eNewSkin = eSkinName.panda_normal;
		changeSkinAnimation ();
        transform.eulerAngles = new Vector3(0, 180, 0);
		changeAnimation (eAnimationName.run, true, 0);
	}

	public void SelectSkeleton(){
		if (_bUpdateSkin)
			return;
		_eNewSkin = eSkinName.skel_normal;
		changeSkinAnimation ();
        transform.eulerAngles = new Vector3(0, 180, 0);
		changeAnimation (eAnimationName.run, true, 0);
	}

	/// <summary>
	/// Records the current position as both start and return point, so the character comes back to
	/// where it began.
	/// </summary>
	void changeSkinAnimation() {
		_fTimeChangeSkin = Time.time;
		_eSkinState = eChangeSkinState.Out;
		_v3DefaultStartPos = transform.position;
		_v3SkinStartPos = _v3DefaultStartPos;
		_v3SkinEndPos = _v3DefaultEndPos;
		_fDistance = Vector3.Distance (_v3SkinStartPos, _v3SkinEndPos);
		_bUpdateSkin = true;
	}

	/// <summary>
	/// The fraction is elapsed time times speed over distance. For example, speed 2 and distance 4
	/// give 0.5 after 1 s, and the leg ends after 2 s. Vector3.Lerp clamps t to 1, so the character
	/// is already at the end when the fraction passes 1.
	/// </summary>
	void updateSkinAnimation() {
		if (_bUpdateSkin) {
			if (_eSkinState == eChangeSkinState.Out) {
				float _fDistCovered = (Time.time - _fTimeChangeSkin) * _fSpeedChangeSkin;
				float _fFracJourney = _fDistCovered / _fDistance;
				transform.position = Vector3.Lerp (_v3SkinStartPos, _v3SkinEndPos, _fFracJourney);	

				if (_fFracJourney > 1) {
					// The skin changes only at the far end of the walk, then the legs swap and the
					// return begins.
					changeSkin (_eNewSkin);
					_fTimeChangeSkin = Time.time;
					_v3SkinStartPos = _v3DefaultEndPos;
					_v3SkinEndPos = _v3DefaultStartPos;
					_fDistance = Vector3.Distance (_v3SkinStartPos, _v3SkinEndPos);

                    transform.eulerAngles = new Vector3(0, 0, 0);

					_eSkinState = eChangeSkinState.In;
				}
			} else if (_eSkinState == eChangeSkinState.In) {
				float _fDistCovered = (Time.time - _fTimeChangeSkin) * _fSpeedChangeSkin;
				float _fFracJourney = _fDistCovered / _fDistance;
				transform.position = Vector3.Lerp (_v3SkinStartPos, _v3SkinEndPos, _fFracJourney);	

				if (_fFracJourney > 1) {
					// The walk ends in idle and clears _bUpdateSkin, which allows new Select
					// calls.
					changeAnimation (eAnimationName.idle, true, 0);
					_bUpdateSkin = false;
				}
			}
		}
	}

	public bool IsUpdatingSkin() {
		return _bUpdateSkin;
	}

    /// <summary>
    /// Runs only while flying; it hides both shadows and clears the contact flags each frame, which
    /// makes Jump's contact check fail.
    /// </summary>
    private void updateShadow(){
        if(_bJetpackEnable){
			_components._goShadowObject.SetActive (false);
			_components._goShadowPlane.SetActive (false);
			plane = false;
			ground = false;
			return;
		}
	}

	/// <summary>
	/// Objects are matched by exact name. Contact flags are ignored while Game reports a fall in
	/// progress.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name.Equals ("Plane_2D_Collider")) {
			if(!_scrGame.FallInProgress()){
				plane = true;
				bigShadow = true;
			}
		}else if (coll.gameObject.name.Equals ("Ground")) {
			if(!_scrGame.FallInProgress()){
				ground = true;


				DetectObject(coll.gameObject, false);

				bigShadow = true;
			}
		} else if (coll.gameObject.name.Equals ("Crash")) {

			_scrGame._scrSceneGame._scrBtnHome.Hide ();

			// Records the crash, then stops boosters, sequences and movers before the fall clip
			// plays, and sets _bCrash last.
			DetectObject(coll.gameObject, true);
            _scrGame._scrSceneGame._components._scrBoosters.Stop();

			_scrGame.StopSequences ();
			_scrGame.Fall ();
			_scrTrainMove.Stop ();
			_scrTrainMove2.Stop ();
			_scrBackground.StopMove ();
			_collider2d.size = new Vector2 (0.009f, _collider2d.size.y);
			Fall (TripOrCrash(coll.gameObject));
			_bRunSound = false;
			_bCrash = true;
		}
	}

    /// <summary>
    /// Classifies by the grandparent's name, which throws if the object has fewer than two parents.
    /// Obstacle_Train_Clima is tested before Obstacle_Train because the shorter prefix also matches
    /// it. Landings count pipes and trains, and crashes count trips or bangs.
    /// </summary>
    public void DetectObject(GameObject go, bool crash){
        if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Cylinder")) {
			if(!crash)
            	_scrGame._scrSceneGame.IncPipes ();
        } else if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Train_Clima")) {
			if(crash)
            	_scrGame._scrSceneGame.IncTrip ();
        } else if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Train")) {
			if(!crash)
            	_scrGame._scrSceneGame.IncTrains ();
        } else if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Box")) {
			if(crash)
            	_scrGame._scrSceneGame.IncTrip ();
        } else {
			if(crash)
            	_scrGame._scrSceneGame.IncBang ();
        }
		        
    }


	/// <summary>
	/// Keeps the contact flags set while resting on a surface, after Exit has cleared them.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll) {
		if (coll.gameObject.name.Equals ("Ground")) {
			if(!_scrGame.FallInProgress())
				ground = true;
		}
		if (coll.gameObject.name.Equals ("Plane_2D_Collider")) {
			if(!_scrGame.FallInProgress())
				plane = true;
		}
	}

	/// <summary>
	/// Leaving Ground selects the plain shadow object for the next jump; leaving the plane selects
	/// the shadow animation.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll) {
		
		if (coll.gameObject.name.Equals ("Ground")) {
			ground = false;
			bigShadow = false;
		} else if (coll.gameObject.name.Equals ("Plane_2D_Collider")) {
			plane = false;
			bigShadow = true;
		}
	}

	/// <summary>
	/// Matched by name prefix. Coins go to the local counter here rather than through IncCoins, and
	/// used boosters are deactivated so they fire only once.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name.StartsWith ("Booster_Coin")) {
			_iCollectedCoins += _bMultiplicatorCoins ? 2 : 1;
            _components._getCoin.Play();
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Jet")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mag")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mul")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
        if (other.gameObject.name.StartsWith("Booster_B_Character")) {
			GetLetter ();
			other.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Repeats the pickup handling of OnTriggerEnter2D.
	/// </summary>
	void OnTriggetStay2D(Collider2D other) {
		if (other.gameObject.name.StartsWith ("Booster_Coin")) {
			_iCollectedCoins += _bMultiplicatorCoins ? 2 : 1;
            _components._getCoin.Play();
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Jet")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mag")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mul")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
        if (other.gameObject.name.StartsWith("Booster_B_Character")) {
			GetLetter ();
			other.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Boosters and letters are also collected on exit, but coins are not.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.name.StartsWith ("Booster_B_Jet")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mag")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
		if (other.gameObject.name.StartsWith ("Booster_B_Mul")) {
			ActivateBooster (other.gameObject.GetComponent<Booster> ()._type);
			other.gameObject.SetActive(false);
		}
        if (other.gameObject.name.StartsWith("Booster_B_Character")) {
			GetLetter ();
			other.gameObject.SetActive(false);
		}
	}
     
	/// <summary>
	/// Box and Train_Clima obstacles count as a trip, which chooses the trip clip in Fall;
	/// everything else counts as a hit.
	/// </summary>
	public bool TripOrCrash(GameObject go){
        if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Box")) {
			return true;
		}
        else if (go.transform.parent.transform.parent.name.StartsWith("Obstacle_Train_Clima")) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// The 4th letter calls IncDash and the 10th calls IncMaster. Setting the count to 1000 keeps
	/// later pickups from reaching 4 or 10 again.
	/// </summary>
	public void GetLetter(){
		_scrGame.GetLetter ();
		_iLetters++;
		if (_iLetters == 4) {
			_scrGame.IncDash ();
        } else if (_iLetters == 10) {
            _scrGame.IncMaster();
            _iLetters = 1000;
		} 
	}

	public int GetCollectedCoins() {
		return _iCollectedCoins;
	}

	/// <summary>
	/// Plays the next step clip only when sounds are enabled, nothing is playing, and the character
	/// runs without the jetpack. With 3 clips and soundId 0, the order is 1, 2, 0, 1.
	/// </summary>
	public void UpdateSounds() {
		if (!_bRunSound)
			return;
		
		if (!_scrGame._scrSceneGame._appController.GetMusicController ().IsEnableMusic ())
			return;

		if (_audioSource.isPlaying)
			return;

        if (_bJetpackEnable)
            return;
        
		if (_eActualAnimation == eAnimationName.run) {
			if (soundId < _components._auxSteps.Length -1) {
				soundId++;
			} else {
				soundId = 0;
			}
			_audioSource.clip = _components._auxSteps [soundId];
			_audioSource.Play ();
		}
	}

	/// <summary>
	/// Only clears the crash flag; counters are left unchanged.
	/// </summary>
	public void Restart(){
		_bCrash = false;
	}

	/// <summary>
	/// Clears coins and the walk distance; _iLetters keeps its value.
	/// </summary>
	public void Reset() {
		_iCollectedCoins = 0;
		_fDistance = 0;
	}
}
