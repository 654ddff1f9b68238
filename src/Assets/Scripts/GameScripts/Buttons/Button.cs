/*
 * Base class for tk2d buttons that plays show, hide, press and release clips and matching sounds
 * through the inherited AudioVideoComponent helpers. Show switches the object on if needed before
 * playing its clip, and Activate and Deactivate keep _bIsShowed in step with the active state.
 * Pressed and Released without arguments play sounds only when _bEnableSounds is set, while the
 * bool overloads let the caller decide. Subclasses override Clicked, whose base versions only log.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(BoxCollider), typeof(tk2dUIItem))]
public class Button : AudioVideoComponent
{
  bool _bIsShowed = false;
	/// <summary>
	/// Private and not assigned in this class, so it stays false and the parameterless Pressed and
	/// Released play no sound.
	/// </summary>
	bool _bEnableSounds = false;

	public Button ()
	{
	}

  public virtual void Show()
  {
    // The object is switched on before the show clip plays, and this also marks the button as
    // showed.
    if (!gameObject.activeSelf)
		 Activate();
		PlayAnimationClip(_animations._acShow);
  }

  public virtual void Hide()
  {
		PlayAnimationClip(_animations._acHide);
  }

  public virtual void Pressed()
  {
		Debug.Log ( "_animations._acPressed: "+_animations._acPressed.name);
		PlayAnimationClip(_animations._acPressed);
		if ( _bEnableSounds )
    PlayAudioClip(_sounds._acPressed);
  }

  public virtual void Pressed(bool _bSoundsEnable)
  {
    PlayAnimationClip(_animations._acPressed);
		if ( _bSoundsEnable )
    PlayAudioClip(_sounds._acPressed);
  }

  public virtual void Released()
  {
    PlayAnimationClip(_animations._acReleased);
		if ( _bEnableSounds )
    PlayAudioClip(_sounds._acReleased);
  }

  public virtual void Released(bool _bSoundsEnable)
  {
    PlayAnimationClip(_animations._acReleased);
		if ( _bSoundsEnable )
    PlayAudioClip(_sounds._acReleased);
  }

  public virtual void Clicked()
  {
    Util.WriteLog(GetType().ToString(), "Clicked()", "method Clicked be overrided");
  }
  
   /// <summary>
   /// Unlike the parameterless Clicked, this base version also plays the clicked sound when asked.
   /// </summary>
   public virtual void Clicked( bool _bSoundsEnable)
  {
    Util.WriteLog(GetType().ToString(), "Clicked(bool *)", "method Clicked be overrided");
    if ( _bSoundsEnable )
    PlayAudioClip(_sounds._acClicked);
  }

  public virtual void EnableAnimationSource()
  { //empty
  }

  public virtual void DisableAnimationSource()
  { //empty
  }

  public virtual void EnableAudioSource()
  { //empty
  }

  public virtual void DisableAudioSource()
  { //empty
  }
  
  public virtual void Activate()
  {
    _bIsShowed = true;
    gameObject.SetActive(true);
  }

  public virtual void Deactivate()
  {
    _bIsShowed = false;
    gameObject.SetActive(false);  
  }

  public virtual void DeactivateWithDelay( float _fDelay)
  {
    // The coroutine runs on this object; if the object is deactivated or destroyed before the
    // delay ends, Unity stops the coroutine and Deactivate is never reached.
    StartCoroutine(disableAfterSec(_fDelay));
  }

  IEnumerator disableAfterSec( float _fDelay)
  {
    yield return new WaitForSeconds(_fDelay);
    Deactivate();
  }

  public virtual void PlayAnimationClip(AnimationClip _clip)
  {
    PlayAnimationClipComponent(_clip);
  }

  public virtual void PlayAnimationClip( Animation _source, AnimationClip _clip)
  {
    PlayAnimationClipComponent(_source, _clip);
  }

  public virtual void PlayAudioClip(AudioClip _clip)
  {
    PlayAudioClipComponent(_clip);
  }

  public virtual void PlayAudioClip( AudioSource _source, AudioClip _clip)
  {
    PlayAudioClipComponent(_source, _clip);
  }

  public bool IsShowed()
  {
    return _bIsShowed;
  }
}
