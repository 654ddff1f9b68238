/*
 * Runs a booster status window: the window slides to a target position, a tiled progress bar
 * shrinks as the booster's duration runs down, and the window then slides back to a default
 * position. Update runs the countdown and the show and hide slides each frame, and runs the move
 * slide only while no hide is running. Callers set the target with SetEndPos before calling
 * Show(float), and the countdown starts once the show slide ends. Every slide shares one start
 * time and one speed held in the components object, so starting any slide resets the timing of
 * whichever slide was running.
 */
using UnityEngine;

/// <summary>
/// _fTime is overwritten with Time.time whenever a slide starts, and _fSpeed is the slide speed, in
/// units per second, for every slide.
/// </summary>
[System.Serializable]
public class BoosterWindowComponents {
  [Header("Window Sprites")]
  public GameObject _goSprBoosterIcon;
  public GameObject _goSprProgress;
  [Header("Window Animation Clips")]
  public AnimationClip _animClipShow;
  public AnimationClip _animClipHide;
  public Vector3 _v3DefaultEndPos;
  public float _fTime;
  public float _fSpeed;
}

public class BoosterWindowController : MonoBehaviour {

  public eBoosterType _eType;

  public BoosterWindowComponents _components;

  private bool _bEnable;
  private bool _bUpdateShow;
  private bool _bUpdateMove;
  private bool _bUpdateHide;
  private float _fElapsedTime;
  private float _fTotalTime;
  private float _fActualLength;
  private Animation _animation;
  private Vector2 _v2ProgressDimensions;
  private tk2dSprite _tk2dSprBoosterIcon;
  private tk2dTiledSprite _tk2dTiledActivation;
  private SceneGame _scrGame;
  private Action _action;
  private Vector3 _v3StartPos;
  private Vector3 _v3EndPos;
  private float _fDistance;
  private float _fDefaultHeight = 34f;
  private float _fDefaultLength = 114f;

  public void Init(SceneGame _game) {
    _scrGame = _game;
    initVars();
    initComponents();
  }

    private void initVars() {
    _fElapsedTime = 0f;
    _fTotalTime = 0f;
    _fActualLength = _fDefaultLength;
  }

  private void initComponents() {
    _animation = GetComponent<Animation>();
    _tk2dSprBoosterIcon = _components._goSprBoosterIcon.GetComponent<tk2dSprite>();
    _tk2dTiledActivation = _components._goSprProgress.GetComponent<tk2dTiledSprite>();
  }

    private void Update() {
        updateProgress();

        updateShow();

        if(!updateHide()) {
            updateMove();
        }
    }

    private void updateProgress() {
        if(!_bEnable) {
            return;
        }
        // Once elapsed time reaches the duration, the countdown and any move slide stop and the
        // hide slide starts, so a zero duration hides the window on the first enabled frame.
        if(_fTotalTime > _fElapsedTime) {
            _fElapsedTime += Time.deltaTime;

            if(getActualLength() > _fDefaultLength) {
                _fDefaultLength = getActualLength();
            }

            _tk2dTiledActivation.dimensions = new Vector2(getActualLength(), _fDefaultHeight);
        } else {
            _bEnable = false;
            _bUpdateMove = false;

            StartHide();
        }
    }

    /// <summary>
    /// Width falls linearly from full to zero over the duration: a full width of 114, a 10 s
    /// duration and 5 s elapsed give 114 - 11.4 * 5 = 57.
    /// </summary>
    private float getActualLength() {
        return _fDefaultLength - (_fDefaultLength / _fTotalTime) * _fElapsedTime;
    }

    public void SetWindowProperty(eBoosterType _type, float _fDuration) {
        _fActualLength = _fDefaultLength;
        _fTotalTime = _fDuration;

        setBoosterIcon(_type);
    }

    private void setBoosterIcon(eBoosterType _type) {
        if (_type == eBoosterType._eJetpact) {
            _tk2dSprBoosterIcon.SetSprite("img_bonus_pic_jetpack");
        } else if (_type == eBoosterType._eMagnet) {
            _tk2dSprBoosterIcon.SetSprite("img_magnet");
        } else if (_type == eBoosterType._eMultiCoins) {
            _tk2dSprBoosterIcon.SetSprite("img_bonus_pic_minca2x");
        } else if (_type == eBoosterType._eMultiScore) {
            _tk2dSprBoosterIcon.SetSprite("img_bonus_pic-2x");
        }
    }

    public void Show(Action hide) {
        _action = hide;
        playAnimationClip(_components._animClipShow);
        _bEnable = true;
    }

    public void Hide() {
        playAnimationClip(_components._animClipHide);
    }

    private void playAnimationClip(AnimationClip _clip) {
        _animation.clip = _clip;
        _animation.Play();
    }

    public eBoosterType GetBoosterType() {
        return _eType;
    }

    /// <summary>
    /// Refills the bar and restarts the countdown, then slides from the current position to the end
    /// set by SetEndPos. If the window already sits there, no slide starts and the countdown is
    /// never enabled.
    /// </summary>
    public void Show(float _fDuration) {
        _fActualLength = _fDefaultLength;

        _fElapsedTime = 0f;

        _fTotalTime = _fDuration;
        _tk2dTiledActivation.dimensions = new Vector2(_fDefaultLength, _fDefaultHeight);

        _v3StartPos = transform.position;
        _fDistance = Vector3.Distance(_v3StartPos, _v3EndPos);
        if (_fDistance == 0) {
            return;
        }
        _components._fTime = Time.time;
        _bUpdateShow = true;
    }

    public void Move() {
        _v3StartPos = transform.position;
        _fDistance = Vector3.Distance(_v3StartPos, _v3EndPos);
        if (_fDistance == 0) {
            return;
        }
        _components._fTime = Time.time;
        _bUpdateMove = true;
    }

    public void updateShow() {
        if(!_bUpdateShow) {
            return;
        }

        // With speed 5 and distance 10 the fraction reaches 1 after 2 s. Lerp clamps at the end,
        // and the slide finishes on the first frame past 1, which enables the countdown.
        float distCovered = (Time.time - _components._fTime) * _components._fSpeed;
        float fracJourney = distCovered / _fDistance;

        transform.position = Vector3.Lerp(_v3StartPos, _v3EndPos, fracJourney);

        if(fracJourney > 1.0f) {
            _bEnable = true;
            _bUpdateShow = false;
        }
    }

    /// <summary>
    /// Replaces the stored end with the default end, so a later Show or Move needs SetEndPos again.
    /// No hide slide starts if the window is already at the default end.
    /// </summary>
    public void StartHide() {
        _bUpdateMove = false;
        _bUpdateHide = false;

        _v3StartPos = transform.position;
        _v3EndPos = _components._v3DefaultEndPos;

        _fDistance = Vector3.Distance(_v3StartPos, _v3EndPos);
        if (_fDistance == 0) {
            return;
        }
        _components._fTime = Time.time;
        _bUpdateHide = true;
    }

    public bool updateHide() {
        if(!_bUpdateHide) {
            return false;
        }

        float distCovered = (Time.time - _components._fTime) * _components._fSpeed;
        float fracJourney = distCovered / _fDistance;

        transform.position = Vector3.Lerp(_v3StartPos, _v3EndPos, fracJourney);

        if(fracJourney > 1.0f) {
            _bEnable = false;
            _bUpdateHide = false;
        } else {
            return true;
        }
        return false;
    }

    public void updateMove() {
        if (!_bUpdateMove) {
            return;
        }

        float distCovered = (Time.time - _components._fTime) * _components._fSpeed;
        float fracJourney = distCovered / _fDistance;

        transform.position = Vector3.Lerp(_v3StartPos, _v3EndPos, fracJourney);

        if (fracJourney > 1.0f) {
            _bUpdateMove = false;
        }
    }

    public void SetEndPos(Vector3 end) {
        _v3EndPos = end;
    }

    /// <summary>
    /// Ends the booster early by setting the duration to zero and re-arming the show slide on its
    /// old start time. When that slide completes it enables the countdown, and the next
    /// updateProgress finds no time left and calls StartHide.
    /// </summary>
    public void Stop() {
        if (!IsActive()) {
            return;
        }

        _fElapsedTime = _fTotalTime;
        _fTotalTime = 0f;

        _fActualLength = _fDefaultLength;

        _bUpdateMove = false;
        _bUpdateShow = false;
        _bEnable = false;

        _bUpdateShow = true;
    }

    public void ReloadBooster() {
        _fElapsedTime = 0f;
    }

    /// <summary>
    /// A window that is only hiding counts as inactive.
    /// </summary>
    public bool IsActive() {
        return _bEnable || _bUpdateMove || _bUpdateShow;
    }
}
