/*
 * Drives the main menu scene. On first start it waits _fShowDelay seconds and slides the scene
 * transform toward the configured crash position. It then shows the button and table groups, makes
 * the character fall and slides the scene back to the world origin, where the local decor is
 * swapped for the common decor. Later shows skip the slide and either show the elements directly
 * or reset the character. Each show refreshes the coin and distance tables and the notification
 * badges from saved data and the scene controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class MenuComponents
{
	[Header("Scene Buttons")]
    public GameObject _goBtnPlay;
    public GameObject _goBtnSounds;
    public GameObject _goBtnShop;
    public GameObject _goBtnAchievements;
    public GameObject _goBtnInfo;

    [Header("Scene Groups")]
    public GameObject _goGrpButtons;
    public GameObject _goGrpTables;

    [Header("Scene Universal")]
    public GameObject _goUnvLogo;
    public GameObject _goContent;

    [Header("Scene Texts")]
    public GameObject _goFntCoins;
    public GameObject _goFntDistance;

    public GameObject _goCharacter;

    public GameObject _goCommonDecor;
    public GameObject _goLocalDecor;

    public Vector3 _v3CrashPosition;

    [Header("Notifications")]
    public GameObject _goAchievementNotify;
    public GameObject _goShopNotify;
}

public class SceneMenu : Scene
{
	public MenuComponents _components;
    private ButtonFuncion _scrBtnPlay;
    private ButtonFuncion _scrBtnSounds;
    private ButtonFuncion _scrBtnShop;
    private ButtonFuncion _scrBtnInfo;
    private ButtonFuncion _scrBtnAchievement;

    private UniversalAVComponents _scrGrpButtons;
    private UniversalAVComponents _scrGrpTables;
    private UniversalAVComponents _scrGrpContent;

    private UniversalAVComponents _scrUnvLogo;

    private EasyFontTextMesh _scrFntCoins;
    private EasyFontTextMesh _scrFntDistance;

    /// <summary>
    /// True until StartScreenDelay finishes; it selects the intro slide path in Show and
    /// ShowWithDelay and blocks ChangeContent.
    /// </summary>
    public bool _bFirstStart = false;
    /// <summary>
    /// These two flags gate the forward and return slides in Update; the return slide is started
    /// only as the forward one ends.
    /// </summary>
    public bool _bUpdateMove = false;
    public bool _bMoveBack = false;

    public bool _bChangedContent = false;

    public float _fShowDelay = 0.0f;
	/// <summary>
	/// Slide speed in world units per second, shared by both slides.
	/// </summary>
	public float _fSpeed = 0.0f;
    /// <summary>
    /// Time.time at the start of the current slide.
    /// </summary>
    private float _fTime = 0.0f;
    private float _fDistance = 0.0f;
    private Vector3 _v3StartPosition = Vector3.zero;
    private Vector3 _v3EndPosition = Vector3.zero;

    private ChacracterController _scrMainCharacter;

	public override void Init(AppController _controller)
	{
		base.Init(_controller);
			
		initVars();
		initComponents();
		initScripts();
	}

	private void initVars()
	{
		_bFirstStart					= 		true;
        // The start position is read once here, so the first slide runs from wherever the scene
        // sits at Init.
        _v3StartPosition = transform.position;
        _v3EndPosition = _components._v3CrashPosition;
        _fDistance = Vector3.Distance(_v3StartPosition, _v3EndPosition);

        SetReverseAnimation(false);
	}

	private void initComponents()
	{
        _scrMainCharacter = _components._goCharacter.GetComponent<ChacracterController>();
        _scrBtnPlay = _components._goBtnPlay.GetComponent<ButtonFuncion>();
        _scrBtnInfo = _components._goBtnInfo.GetComponent<ButtonFuncion>();
        _scrBtnShop = _components._goBtnShop.GetComponent<ButtonFuncion>();
        _scrBtnSounds = _components._goBtnSounds.GetComponent<ButtonFuncion>();
        _scrBtnAchievement = _components._goBtnAchievements.GetComponent<ButtonFuncion>();
        _scrFntDistance = _components._goFntDistance.GetComponent<EasyFontTextMesh>();
        _scrFntCoins = _components._goFntCoins.GetComponent<EasyFontTextMesh>();
        _scrGrpButtons = _components._goGrpButtons.GetComponent<UniversalAVComponents>();
        _scrGrpTables = _components._goGrpTables.GetComponent<UniversalAVComponents>();
        _scrUnvLogo = _components._goUnvLogo.GetComponent<UniversalAVComponents>();
        _scrGrpContent = _components._goContent.GetComponent<UniversalAVComponents>();
    }

    private void initScripts()
	{
        _scrBtnPlay.Init();
        _scrBtnInfo.Init();
        _scrBtnShop.Init(_appController);
        _scrBtnSounds.Init();
        _scrBtnAchievement.Init(_appController);

        _scrGrpButtons.Init();
        _scrGrpTables.Init();
        _scrUnvLogo.Init();
        _scrGrpContent.Init();

        _scrBtnSounds.ChangeButtonMusicSprite(_appController.GetMusicController().IsEnableMusic());

        // At first only the tables and buttons groups animate; the content group is added later by
        // ChangeContent. The delays are set after all registrations so they cover every registered
        // element.
        RegisterAnimationElement(_scrGrpTables);
        RegisterAnimationElement(_scrGrpButtons);

        AutoSetShowElementsDelay();
        AutoSetHideElementsDelay(IsReverse());
    }
	
    private void ChangeContent()
    {
        // Skipped while the intro is still pending, so a hide before the first slide starts keeps
        // the original element list.
        if (_bFirstStart) { return; }

        // Clearing first keeps tables and buttons from being registered twice.
        ClearAnimationElements();

        RegisterAnimationElement(_scrGrpContent);
        RegisterAnimationElement(_scrGrpTables);
        RegisterAnimationElement(_scrGrpButtons);

        AutoSetShowElementsDelay();
        AutoSetHideElementsDelay(IsReverse());
    }

    public void ForceReload()
    { reload(); }

    private void reload()
	{
		reloadTablesInfo();
        reloadButtons();
    }

    private void reloadButtons()
    {
        _scrBtnShop.ReloadButton();
        _scrBtnAchievement.ReloadButton();

        _scrBtnSounds.ChangeButtonMusicSprite(_appController.GetMusicController().IsEnableMusic());

        // Each badge is shown and its Animation played only when the scene controller reports
        // something to act on; otherwise it is hidden.
        if (_appController.GetSceneController().IsSceneAchievementEnable())
        {
            _components._goAchievementNotify.SetActive(true);
            _components._goAchievementNotify.GetComponent<Animation>().Play();
        }
        else
        {
            _components._goAchievementNotify.SetActive(false);
        }

        if (_appController.GetSceneController().PossibleToBuy())
        {
            _components._goShopNotify.SetActive(true);
            _components._goShopNotify.GetComponent<Animation>().Play();
        }
        else
        {
            _components._goShopNotify.SetActive(false);
        }
    }

    private void reloadTablesInfo()
	{
		_scrFntCoins.Text 	= string.Empty + Data.LoadCoins();
        // Shows the saved distance followed by a space and the postfix, for example "1500 M".
        _scrFntDistance.Text = string.Empty + Data.LoadDistance() + " " + _sDistancePostfix;
    }

    string _sDistancePostfix = "M";

    private void Update()
    {
        updateDistance();
        updateBack();
    }

    private void updateDistance()
    {
        if (!_bUpdateMove)
        {
            return;
        }

        // Fraction of the slide done is elapsed seconds times speed over the total distance.
        // Example: a distance of 10 and a speed of 5 give 0.5 after one second, and the slide ends
        // after two. Vector3.Lerp clamps the fraction, so the overshooting frame lands exactly on
        // the end point.
        float distCovered = (Time.time - _fTime) * _fSpeed;
        float fracJourney = distCovered / _fDistance;

        transform.position = Vector3.Lerp(_v3StartPosition, _v3EndPosition, fracJourney);
        // Past the end the forward slide stops, the menu elements appear, the character falls and
        // the return slide toward the origin begins from the current position.
        if (fracJourney > 1)
        {
            _bUpdateMove = false;
            ShowAllElements();
            _scrMainCharacter.MenuFall();

            startUpdateBack();
        }
    }

    private void startUpdateBack()
    {
        _v3StartPosition    = transform.position;
        _v3EndPosition      = Vector3.zero;
        _fDistance          = Vector3.Distance(_v3StartPosition, _v3EndPosition);
        // Resetting the start time makes the return slide measure its fraction from zero.
        _fTime              = Time.time;

        _bMoveBack          = true;
    }

    private void updateBack()
    {
        if (!_bMoveBack)
        {
            return;
        }

        float distCovered = (Time.time - _fTime) * _fSpeed;
        float fracJourney = distCovered / _fDistance;

        transform.position = Vector3.Lerp(_v3StartPosition, _v3EndPosition, fracJourney);
        if (fracJourney > 1)
        {
            _bMoveBack = false;

            // Once back at the origin the local decor is turned off and the common decor on.
            _components._goLocalDecor.SetActive(false);
            _components._goCommonDecor.SetActive(true);
        }
    }

    public override void ShowWithDelay(float _fDelay)
	{
        _components._goCharacter.SetActive(true);

        reload();

		base.ShowWithDelay(_fDelay);

        // On first start the elements stay hidden until the forward slide finishes; later shows
        // reset the character's menu state instead.
        if (_bFirstStart)
        {
            StartCoroutine(StartScreenDelay(_fShowDelay));
        }
        else
        {
            _scrMainCharacter.MenuSettings();
        }
    }

	public override void HideAndDeactivate()
	{
        if (!_bChangedContent)
        {
            // The flag is set before ChangeContent is called, so the re-registration is attempted
            // only on the first hide.
            _bChangedContent = !_bChangedContent;
            ChangeContent();
        }

        reloadButtons();
		base.HideAndDeactivate();
	}

	public override void Show()
	{
        reload();

        Activate();
		base.Show();

        if (!_bFirstStart)
        {
            ShowAllElements();
        }
        else
        {
            StartCoroutine(StartScreenDelay(_fShowDelay));
        }
    }

    IEnumerator StartScreenDelay(float _fDelay)
    {
        yield return new WaitForSeconds(_fDelay);

        // Clearing _bFirstStart here makes later shows take the direct path, even while this slide
        // is still running.
        _bFirstStart    = false;
        _fTime      = Time.time;
		_bUpdateMove    = true;

        reloadButtons();
    }

    public override void Hide()
	{
		HideAllElements();
		base.Hide();
	}
}
