/*
 * Function button whose serialized components hold a notification badge, a label and an icon. Init
 * with an AppController also makes the collider a trigger and stores the controller, which
 * ReloadButton requires. ReloadButton then branches on the button type to refresh the
 * notification, the text or both. ChangeButtonMusicSprite swaps the icon between two sprites for
 * music on and music off.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonFunctionComponents
{
  public GameObject _goUnvNotification;
  public GameObject _goFntLabel;
  public GameObject _goSprIcon;

  public ButtonFunctionComponents()
  {
  }
}

public class ButtonFuncion : Button
{
  public ButtonFunctionComponents _components;
  public eButtonType _eButtonType;
  AppController _appController;

  public ButtonFuncion()
  {
  }

  public void Init()
  {
    InitComponents();
  }

	public void Init( AppController _AppController )
  {
    InitComponents();
		GetComponent<BoxCollider>().isTrigger = true;
    _appController = _AppController;
	}

	public void ReloadButton()
	{
		// The parameterless Init leaves the controller null, so buttons set up that way ignore
		// ReloadButton.
		if (_appController == null)
			return;
		if (_eButtonType == eButtonType._eTypeNotification)
		{
			reloadNotification();
		}
		else if (_eButtonType == eButtonType._eTypeText)
		{
			reloadText();
		}
    else if (_eButtonType == eButtonType._eTypeTextAndNotification)
		{
			reloadNotification();
			reloadText();
		}
	}
	
  void reloadNotification()
  {
  }
  
  void reloadText()
  {
   
  }
	
  public void ChangeButtonMusicSprite( bool _bEnableMusic)
  {
    if (_bEnableMusic)     
    {
        _components._goSprIcon.GetComponent<tk2dSprite>().SetSprite("img_buttons/3");
    }
    else
    {
      _components._goSprIcon.GetComponent<tk2dSprite>().SetSprite("img_buttons/2");
    }
  }

	public bool IsNotificationButton()
	{
		return _eButtonType == eButtonType._eTypeNotification;
	}
	
	public void ShowMe()
	{
			Show();
	}

	public void HideMe()
	{
		Hide();
	}

}
