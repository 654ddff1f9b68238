/*
 * Plays a UI element's show, hide and press animations and its sounds through the Animation and
 * AudioSource that RequireComponent puts on the same object. InitComponents must run before any
 * play method, since it is what caches those two components. Show and Hide start their clip and
 * then force the scale to full size or zero, and the delayed variants run them from coroutines
 * after _fShowDelay or _fHideDelay seconds. SetAutoDelay can tie those delays to the clip lengths.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElementAnimations
{
	#region Public members
	public AnimationClip _acShow;
	public AnimationClip _acHide;
	public AnimationClip _acPressed;
	public AnimationClip _acReleased;
	public AnimationClip _acClicked;
	#endregion
}

[System.Serializable]
public class ElementSounds
{
	#region Public members
	public AudioClip _acPressed;
	public AudioClip _acReleased;
	public AudioClip _acClicked;
	#endregion
}

[RequireComponent(typeof(Animation), typeof(AudioSource))]
public class AudioVideoComponent : MonoBehaviour
{
	#region Public members
		public eAnimationType _eAnimationType;
		public ElementAnimations _animations;
		public ElementSounds _sounds;
		/// <summary>
		/// Delays in seconds that ShowWithDelay and HideWithDelay wait before calling Show or Hide.
		/// </summary>
		public float _fShowDelay = 1.0f;
		public float _fHideDelay = 1.0f;
	#endregion

	#region Private members
		private Animation _animationSource;
		private AudioSource _audioSource;
	#endregion
	
	#region Get Set
	
		public void SetShowDelay(float _fDelay)
		{
			_fShowDelay = _fDelay;
		}
		
		public void SetHideDelay(float _fDelay)
		{
			_fHideDelay = _fDelay;
		}
		
		public void SetAutoDelay()
		{
			// Both the show and hide clips must be assigned here. For example, a 0.5 s show clip
			// makes ShowWithDelay wait 0.5 s.
			_fShowDelay = _animations._acShow.length;
			_fHideDelay = _animations._acHide.length;
		}
	#endregion
	
	#region Show Hide
		public virtual void Show()
		{
			PlayAnimationClipComponent(_animations._acShow);
			// The scale is forced to (1,1,1) after the show clip starts, whatever the clip does.
			// Hide mirrors this with (0,0,0).
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		public virtual void Hide()
		{
			PlayAnimationClipComponent(_animations._acHide);
			transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		}	
	
	#endregion
	
	#region Delay
		public void ShowWithDelay()
		{
			// Each call starts its own coroutine, so two calls schedule two Shows. Nothing here
			// cancels an earlier one.
			StartCoroutine(WaitToShow());
		}
		
		public void HideWithDelay()
		{
			StartCoroutine(WaitToHide());
		}
		
		public virtual IEnumerator WaitToShow()
		{
			// WaitForSeconds counts scaled game time, so a timeScale of 0 holds the element back.
			yield return new WaitForSeconds(_fShowDelay);
			Show();
		}
		
		public virtual IEnumerator WaitToHide()
		{
			yield return new WaitForSeconds(_fHideDelay);
			Hide();
		}
	
	#endregion
	
	#region Play Game Logic
		public virtual void Play()
		{
			// Plays the pressed clip directly, without the Rewind and playAutomatically steps of
			// PlayAnimationClipComponent, and plays no sound.
			_animationSource.clip = _animations._acPressed;
			_animationSource.Play();
		}
		
		
	#endregion
	
	#region Init / Invalidate
		public virtual void InitComponents()
		{
			// Unlike the overload below, this one leaves playAutomatically untouched.
			_eAnimationType = eAnimationType._eUnityAnimation;
			
			//Basic memebers;
			_animationSource = gameObject.GetComponent<Animation>();
			_audioSource = gameObject.GetComponent<AudioSource>();

			// Only the AudioSource is null-checked; the Animation is used unchecked.
			if(_audioSource!=null)
				_audioSource.playOnAwake = false;
		}
		
		public virtual void InitComponents(eAnimationType _eType)
		{
			_eAnimationType = _eType;
			
			//Basic memebers;
			_animationSource = gameObject.GetComponent<Animation>();
			_audioSource = gameObject.GetComponent<AudioSource>();
			
			_animationSource.playAutomatically = false;
			
			if(_audioSource!=null)
				_audioSource.playOnAwake = false;
			
		}
		
	#endregion

	#region Play Clip and Audio Related
		public virtual void PlayAnimationClipComponent(AnimationClip _clip)
		{
			_animationSource.clip = _clip;
			_animationSource.playAutomatically = false;
			// Rewind restarts the clip from its start when the same clip is already playing.
			_animationSource.Rewind();
			_animationSource.Play();

			// Checks that the clip is registered on the Animation under its name. The log reads
			// the grandparent's name, so it needs two ancestors.
			if(_animationSource.GetClip(_clip.name) == null)
			{
				Debug.Log("===Animation ERROR===\nname Prnt : " + gameObject.transform.parent.transform.parent.name +
				                    "\nname Obj : " + gameObject.name +
				                    "\nname Clp : " + _clip.name + "\n============ ========" );
			}
		}
		
		/// <summary>
		/// Works on any given Animation, with no rewind or name check.
		/// </summary>
		public virtual void PlayAnimationClipComponent(Animation _source, AnimationClip _clip)
		{
			_source.clip = _clip;
			_source.Play();
		}
		
		public virtual void PlayAudioClipComponent(AudioClip _clip)
		{
			// Needs InitComponents to have found an AudioSource first.
			_audioSource.clip = _clip;
			_audioSource.Play();
		}
		
		public virtual void PlayAudioClipComponent(AudioSource _source, AudioClip _clip)
		{
			_source.clip = _clip;
			_source.Play();
		}
	#endregion

	#region get set

		public float GetShowAnimationLength()
		{
			// Throws when the show clip is unassigned.
			return _animations._acShow.length;
		}

		public float GetHideAnimationLength()
		{
			return _animations._acHide.length;
		}
	#endregion

}
