/*
 * Character selection button. Init loads the saved state for this character type, and
 * reloadContent picks the background sprite, label and cost display from that state. A character
 * is locked, bought or selected. BuyOrSelect marks the chosen type as selected and moves this
 * button from selected to bought if another type was chosen. It saves the change and then asks
 * each dependent button to apply the same rule through GraphicsReload, so their labels refresh as
 * well.
 */
using System;
using UnityEngine;

[Serializable]
public class BtnCharacter
{
  public tk2dSlicedSprite _sprBtnBg;
  public EasyFontTextMesh _fntTitle;
  public EasyFontTextMesh _fntCost;
  public GameObject _goCoin;
  public Spine.Unity.SkeletonAnimation _skeletonAnimation;

  public BtnCharacter()
  {
  }
}

[RequireComponent(typeof(BoxCollider), typeof(tk2dUIItem))]
public class ButtonCharacter : Button
{
  [SerializeField]
  BtnCharacter _components;
  public eCharacterState _eCharacterState;
  public eCharacterType _eCharacterType;
  /// <summary>
  /// Assigned by SetMyDependencies; BuyOrSelect loops over it, so it must be set before the first
  /// BuyOrSelect call.
  /// </summary>
  ButtonCharacter[] _scrBtnDependences;

	/// <summary>
	/// Cost passed to Init and shown on the cost label while the character is neither selected nor
	/// bought.
	/// </summary>
	int _iCharacterCost;
  bool _bActivate = false;

  public ButtonCharacter()
  {
  }

	public void Init( int _iCost)
	{
    InitComponents();
		_iCharacterCost = _iCost;
		GetComponent<BoxCollider>().isTrigger = true;
		initLocals();
		reloadContent();
	}

  void initLocals()
  {
    // The state is read from saved data by the numeric character type; _bActivate records whether
    // the character was selected at load time and is not changed by later selections.
    _eCharacterState = (eCharacterState)Data.LoadCharacterState((int)_eCharacterType);
    _bActivate = IsSelected();
  }
  
  void reloadContent()
  {
    if ( IsSelected())
    {
      _components._sprBtnBg.SetSprite("img_table_info_transparent");
      _components._fntTitle.Text = "Ready";
      _components._goCoin.SetActive(false);
      _components._fntTitle.gameObject.SetActive(true);
      _components._fntCost.gameObject.SetActive(false);
    }
    else if ( IsUnlocked())
    {
      _components._sprBtnBg.SetSprite("img_btn_small_green");
      _components._fntTitle.Text = "Equip";
      _components._goCoin.SetActive(false);
      _components._fntTitle.gameObject.SetActive(true);
      _components._fntCost.gameObject.SetActive(false);
    }
    else if ( _eCharacterType == eCharacterType.boy)
    {
      //unlock by default for the first character
      _components._sprBtnBg.SetSprite("img_table_info_transparent");
      _components._fntTitle.Text = "Ready";
      _components._goCoin.SetActive(false);
      _components._fntTitle.gameObject.SetActive(true);
      _components._fntCost.gameObject.SetActive(false);
      // The state is saved too, so on the next load the first branch handles this character.
      _eCharacterState = eCharacterState._eSelected;
      Data.SaveCharacterState((int)_eCharacterType, (int)_eCharacterState);
    }
    else
    {
      // Remaining case, a character that is not selected, not bought and not the boy: the title is
      // hidden and the cost is shown with a coin icon.
      _components._sprBtnBg.SetSprite("img_btn_small_green");
      _components._fntTitle.gameObject.SetActive(false);
      _components._fntCost.gameObject.SetActive(true);
      _components._fntCost.Text = ""+GetCharacterCost();
      _components._goCoin.SetActive( true);
    }
    setCharacterState();
  }
  
  public void SetMyDependencies( ButtonCharacter[] _dependences )
  {
    _scrBtnDependences = _dependences;
  }

  public void setCharacterState()
  {
    
  }

  public int GetCharacterState()
  {
    return (int)_eCharacterState;
  }

  public int GetCharacterType()
  {
    return (int)_eCharacterType;
  }
  
  public int GetCharacterCost()
  {
    return _iCharacterCost;
  }
  
  public bool IsActive()
  {
    return _bActivate;
  }
  
  public bool IsUnlocked()
  {
    return _eCharacterState == eCharacterState._eBought;
  }

  public bool IsSelected()
  {
    return _eCharacterState == eCharacterState._eSelected;
  }

  public bool IsLocked()
  {
    return _eCharacterState == eCharacterState._eLock;
  }

  /// <summary>
  /// Returns true only when the chosen character was locked before this call. For example,
  /// selecting a locked type 2 on its own button returns true and saves it as selected. When
  /// _iNewType is another type, a locked or bought character keeps its state.
  /// </summary>
  public bool BuyOrSelect( int _iNewType)
  {
    bool _bWasLocked = false;
    if ( (int)_eCharacterType != _iNewType)    
    {
      if (_eCharacterState == eCharacterState._eSelected)
      {
        _eCharacterState = eCharacterState._eBought;
        Data.SaveCharacterState( (int)_eCharacterType, (int) eCharacterState._eBought);
      }
    }
    else
    {
      if (_eCharacterState == eCharacterState._eLock)
        _bWasLocked = true;
      _eCharacterState = eCharacterState._eSelected;
      Data.SaveCharacterState( (int)_eCharacterType, (int) eCharacterState._eSelected);
    }
    reloadContent();
    for (int i = 0; i < _scrBtnDependences.Length; ++i)
    {
      _scrBtnDependences[i].GraphicsReload( _iNewType);
    }
    return _bWasLocked;
  }

  /// <summary>
  /// Same state rule as BuyOrSelect but without the locked check or the dependency loop, so calls
  /// between dependent buttons do not recurse.
  /// </summary>
  public void GraphicsReload( int _iNewType)
  {
    if ( (int)_eCharacterType != _iNewType)    
    {
      if (_eCharacterState == eCharacterState._eSelected)
      {
        _eCharacterState = eCharacterState._eBought;
        Data.SaveCharacterState( (int)_eCharacterType, (int) eCharacterState._eBought);
      }
    }
    else
    {
      _eCharacterState = eCharacterState._eSelected;
      Data.SaveCharacterState( (int)_eCharacterType, (int) eCharacterState._eSelected);
    }
    reloadContent();
  }

  public void ShowMe()
  {
    Show();
  }

  public override void Show()
  {
    base.Show();
  }

  public void HideMe()
  {
    Hide();
  }
}
