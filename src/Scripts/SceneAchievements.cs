/*
 * Builds and refreshes an achievements screen on top of the Scene base class. Init loads the saved
 * coin count and achievement level, registers the back button and the tables group for timed show
 * and hide animations, and creates one window per configured achievement pack. Each build or
 * reload pass counts the windows that report true, saves that count as the achievement level if it
 * beats the stored one, and sizes the scroll area from it. While _iCoinsTmp is positive, Update
 * adds coins to the displayed total a few at a time.
 */
using UnityEngine;

[System.Serializable]
public class SceneAchievementsComponents {
    
    /// <summary>
    /// Scene objects assigned in the Inspector; SceneAchievements reads its components from them
    /// and fills _goAchievementWindows at runtime.
    /// </summary>
    public GameObject _goBtnBack;
    public GameObject _goFntTitle;
    public GameObject _goFntSceneTitle;
    public GameObject _goGroupTables;
    public GameObject _goScrollArea;
    public GameObject _goFntEarnedCoins;
    public GameObject _goAchievementContainer;
    public GameObject[] _goAchievementWindows;

    //Components
    public GameObject _goPrefAchievementWindow;
}


public class SceneAchievements : Scene {

    public SceneAchievementsComponents _components;

    private AchievemetWindow[] _scrAchWindows;
    private float _fMinimumScrollLength;
    private tk2dUIScrollableArea _tk2dScrollArea;

    private UniversalAVComponents   _scrUnvTables;
    public  ButtonFuncion           _scrBackButton;
 
    private EasyFontTextMesh _scrFntCoins;
    private EasyFontTextMesh _scrFntTitle;

    /// <summary>
    /// Coin count currently displayed; IncCoins raises it while it catches up with the stored
    /// total.
    /// </summary>
    private int _iCoins;
    /// <summary>
    /// Coins still to be added to the display; Reload sets it to the stored total minus _iCoins,
    /// and UpdateCoins drains it to zero.
    /// </summary>
    public  int _iCoinsTmp = 0;
    public int _iCoinsDelimiter = 2;

    private int _iAchievementLevel;

    public override void Init(AppController _controller)
    {
        // base.Init must run first because it creates the element list that initScripts registers
        // into.
        base.Init(_controller);
        initVars();
        initComponents();
        initScripts();
        setEarnedCoins();
        setSceneTitle();
        createAchievementWindows();
        // The scroll area starts at zero scale, so it is invisible until something rescales it.
        _components._goScrollArea.transform.localScale = Vector3.zero; 
    }

    private void initVars()
    {
        _iAchievementLevel = Data.LoadAchievementLevel();
        _iCoins = Data.LoadCoins();
        
        SetReverseAnimation(false);
    }

    private void initComponents()
    {
        _scrBackButton      = this._components._goBtnBack.GetComponent<ButtonFuncion>();
        _scrUnvTables       = this._components._goGroupTables.GetComponent<UniversalAVComponents>();
        _scrFntCoins        = this._components._goFntEarnedCoins.GetComponent<EasyFontTextMesh>();
        _scrFntTitle        = this._components._goFntSceneTitle.GetComponent<EasyFontTextMesh>();
    }

    private void initScripts()
    {
        _scrUnvTables.Init();
        _scrBackButton.Init();
        
        // Registration order sets the show order: the back button gets show delay 0, and the
        // tables start after its show length plus the offset.
        RegisterAnimationElement(_scrBackButton);
        RegisterAnimationElement(_scrUnvTables);
    
        AutoSetShowElementsDelay();
        // IsReverse is false here because initVars set it, so hide delays also run from the back
        // button to the tables.
        AutoSetHideElementsDelay(IsReverse());
    }

    private void createAchievementWindows()
    {
        _components._goAchievementWindows = new GameObject[_appController.GetConfigGame()._achievements.packs.Length];
        _scrAchWindows = new AchievemetWindow[_appController.GetConfigGame()._achievements.packs.Length];
        int tmp = 0;
        for (int i = 0; i < _appController.GetConfigGame()._achievements.packs.Length; i++)
        {
            // Window i is placed 4.5 units below window i-1, so window 2 sits at y = -9.
            _components._goAchievementWindows[i] = (GameObject)Instantiate(_components._goPrefAchievementWindow, GetWindowPosition(i), transform.rotation);
            _components._goAchievementWindows[i].transform.parent = _components._goAchievementContainer.transform;
            _components._goAchievementWindows[i].name = (i + 1) + ".AchievemetPack";
            _scrAchWindows[i] = _components._goAchievementWindows[i].GetComponent<AchievemetWindow>();
            _scrAchWindows[i].Init(_appController, i);
            if (_scrAchWindows[i].SetWindow(_appController.GetConfigGame()._achievements.packs[i].type, _appController.GetConfigGame()._achievements.packs[i].value, _appController.GetConfigGame()._achievements.packs[i].reward))
            {
                tmp++;
            }
            // The level is a running count of windows whose SetWindow returned true; it is updated
            // inside the loop, so window i's lock uses only windows 0..i. Example: if windows 0
            // and 1 return true, window 2 gets SetLock(true) because 2 >= 2.
            _iAchievementLevel = tmp;         
            if (Data.LoadAchievementLevel() < _iAchievementLevel)
            {
                Data.SaveAchievementLevel(_iAchievementLevel);
            }          

            _scrAchWindows[i].SetLock(_iAchievementLevel >= i);
        }
        // Content length and container height scale with the level; for level 3 they are 16.2 and
        // 13.2.
        _components._goScrollArea.GetComponent<tk2dUIScrollableArea>().ContentLength = 5.4f * _iAchievementLevel;
        _components._goAchievementContainer.transform.position = new Vector3(0, 4.4f * _iAchievementLevel, -6.1f);
    }

    public void ReloadContent()
    {
        int tmp = 0;
        for (int i = 0; i < _appController.GetConfigGame()._achievements.packs.Length; i++)
        {            
            if (_scrAchWindows[i].SetWindow(_appController.GetConfigGame()._achievements.packs[i].type, _appController.GetConfigGame()._achievements.packs[i].value, _appController.GetConfigGame()._achievements.packs[i].reward))
            {
                tmp++;
            }
            // Same counting as createAchievementWindows, but the container is placed at z = 0
            // rather than -6.1.
            _iAchievementLevel = tmp;         
            if (Data.LoadAchievementLevel() < _iAchievementLevel)
            {
                Data.SaveAchievementLevel(_iAchievementLevel);
            }

            _scrAchWindows[i].SetLock(_iAchievementLevel >= i);
        }
        _components._goScrollArea.GetComponent<tk2dUIScrollableArea>().ContentLength = 5.4f * _iAchievementLevel;
        _components._goAchievementContainer.transform.position = new Vector3(0, 4.4f * _iAchievementLevel, 0);
    }

    private void setSceneTitle()
    {
        _scrFntTitle.Size = _appController.GetConfigTexts().getTextHeight(TextConfig._TEXT_ACHIEVEMENTS);
        _scrFntTitle.Text = _appController.GetConfigTexts().getString(TextConfig._TEXT_ACHIEVEMENTS);
    }

    private Vector3 GetWindowPosition(int _iIdx)
    {
        return new Vector3(0, _iIdx * -4.5f, -6.1f);
    }

    public void Reload()
    {
        // The difference between stored coins and the displayed count becomes the amount
        // UpdateCoins animates.
        _iCoinsTmp = Data.LoadCoins() - _iCoins;
        int tmp = 0;
        for (int i = 0; i < _appController.GetConfigGame()._achievements.packs.Length; i++ )
        {
            if (_scrAchWindows[i].Reload())
            {
                tmp++;               
            }
            _iAchievementLevel = tmp;         
            if (Data.LoadAchievementLevel() < _iAchievementLevel)
            {
                Data.SaveAchievementLevel(_iAchievementLevel);
            }
            _scrAchWindows[i].SetLock(_iAchievementLevel >= i);
        }
        // Only the scroll length is refreshed here; the container position is left as it was.
        _components._goScrollArea.GetComponent<tk2dUIScrollableArea>().ContentLength = 5.4f * _iAchievementLevel;
    }

    /// <summary>
	/// This method return is some of windows has enable butons?
	/// </summary>
	public bool IsSomeAchievementEnable()
    {
        // Returns on the first window that reports an enabled item; returns false when there are
        // no packs.
        for (int i = 0; i < _appController.GetConfigGame()._achievements.packs.Length; i++)
        { 
            if(_scrAchWindows[i].IsSomeEnable())
                return true;
        }
		return false;
	}

    /// <summary>
    /// invoked to show scene - with delay
    /// </summary>	
    public override void ShowWithDelay(float _fDelay)
    {
        _iAchievementLevel = Data.LoadAchievementLevel();
        // setEarnedCoins resets _iCoins before Reload takes its difference, and both run before
        // the base activates the scene and schedules element animations.
        setEarnedCoins();
        Reload();
        base.ShowWithDelay(_fDelay);
    }
    private void setEarnedCoins()
    {
        _iCoins = Data.LoadCoins();
        _scrFntCoins.Text = string.Empty + _iCoins ;
    }

    private void reloadCoind()
    {
        _iCoins = Data.LoadCoins();
        setEarnedCoins();      
    }

    public override void Show()
    {
        Activate();
        base.Show();
        ShowAllElements();
    }

    public override void Hide()
    {
        // Element hide animations are started before base.Hide deactivates the game object.
        HideAllElements();
        base.Hide();
    }
    
    private void Update()
    {
        UpdateCoins();
    }

    private void UpdateCoins()
    {
        if( _iCoinsTmp <= 0 )
            return;

        // Each frame adds either half of the remainder (even) or the remainder mod the delimiter
        // (odd). With delimiter 2 and 10 pending, this adds 5, 1, 2, 1, 1 over five frames, for a
        // total of 10.
        if ( _iCoinsTmp % _iCoinsDelimiter == 0)
        {
            IncCoins(_iCoinsTmp / _iCoinsDelimiter);
            _iCoinsTmp -= _iCoinsTmp / _iCoinsDelimiter;
        }
        else
        {
            IncCoins(_iCoinsTmp % _iCoinsDelimiter);
            _iCoinsTmp -= _iCoinsTmp % _iCoinsDelimiter;
        }
    }

    private void IncCoins(int value)
    {
        _iCoins += value;
        _scrFntCoins.Text = _iCoins.ToString();
    }
}
