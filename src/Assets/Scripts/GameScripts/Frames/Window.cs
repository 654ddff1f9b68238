/*
 * Base window that requires an Animation component and keeps an ArrayList of AudioVideoComponent
 * children. InitWithElements must be called before any element is registered, looked up or shown,
 * since it creates the list. Lookups go by object name, returning the first match, or by list
 * position. ShowAllElements asks each registered element to show with its own delay. Init, Show
 * and Hide only log.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class Window : AudioVideoComponent
{
  public bool _bEnableMusicComponents;
  public ArrayList _alWindowElements;

  public Window()
  {
  }

  public virtual void Init()
  {
    Util.WriteLog(GetType().ToString(), "Init()", "method Show must be overrided");
  }

  public virtual void InitWithElements()
  {
    _alWindowElements = new ArrayList();
  }

  public virtual void Show()
  {
    Util.WriteLog(GetType().ToString(), "Show()", "method Show must be overrided");
  }

  public virtual void Hide()
  {
    Util.WriteLog(GetType().ToString(), "Hide()", "method Show must be overrided");
  }

  public virtual void Activate()
  {
    gameObject.SetActive(true);
  }

  public virtual void Deactivate()
  {
    gameObject.SetActive(false);
  }

  public void RegisterAnimationElement( AudioVideoComponent _avElement)
  {
    _alWindowElements.Add(_avElement);
  }

  public void RemoveAnimationElement( AudioVideoComponent _avElement)
  {
    // ArrayList.Remove drops only the first matching entry, so a component registered twice stays
    // in the list once.
    _alWindowElements.Remove(_avElement);
  }

  public void ClearAnimationElements()
  {
    _alWindowElements.Clear();
  }

  public ArrayList GetAllAnimationElements()
  {
    return _alWindowElements;
  }

  public AudioVideoComponent GetComponentByName( string _sName)
  {
    for (int i = 0; i < _alWindowElements.Count; i++)
    {
      // The as cast gives null for entries that are not AudioVideoComponent, and those are skipped
      // instead of throwing.
      AudioVideoComponent _element = _alWindowElements[i] as AudioVideoComponent;
      if (_element != null && _element.name == _sName)
        return _element;
    }
    return null;
  }

  public AudioVideoComponent GetComponentByID( int _iID)
  {
    // Out-of-range ids return null rather than throwing; an id is the position in registration
    // order, so removing an element shifts the later ids down by one.
    if (_iID < 0 || _iID >= _alWindowElements.Count)
      return null;
    return _alWindowElements[_iID] as AudioVideoComponent;
  }

  public void ShowAllElements()
  {
    for (int i = 0; i < _alWindowElements.Count; i++)
    {
      AudioVideoComponent _element = _alWindowElements[i] as AudioVideoComponent;
      if (_element != null)
        _element.ShowWithDelay();
    }
  }
}
