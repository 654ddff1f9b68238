using UnityEngine;
using System.Collections;

/// <summary>
/// Base for one screen: keeps a list of AudioVideoComponent elements in registration order and
/// shows or hides them one after another, each starting when the previous one ends.
/// </summary>
public class Scene : MonoBehaviour 
{

	//Reserved time to reload all scripts
	private const float _fRESERVE = 0.1f;
	

	//main link to application controller
	public AppController _appController;

	//link to owner and parent scene
	public eScenes _eActualScene;
	public eScenes _eParentScene;	

	//main arrays
    public SceneAnimations  _sceneAnimations;
    public SceneSounds      _sceneSounds;

    public bool _bEnablePremiumBuild = false;


	//plug for the future

	/// When TRUE, change animation to Reverse example: constructor machine, animation play from end to begin
    private bool  _bReverseAnimation = false;

	/// Max time for the scene to display objects with animation. 
	private float _fDelayOffset = 0.0f;  //ONLY POSITIVE VALUES
    /// <summary>
    /// Both times start at the reserve value, so a wait that uses them is never zero before the
    /// auto delay methods run.
    /// </summary>
    private float _fShowTime = _fRESERVE;
	private float _fHideTime = _fRESERVE;

	private System.Collections.ArrayList _alSceneElements;


	public virtual void Init( AppController _controller)
	{
		//create array of scene elements

			_alSceneElements = new System.Collections.ArrayList();

		//set scene controller objects
		_appController         = _controller;

		//setup other variables
			initVars();
	}


    /// <summary>
    /// Method invoked to initilize scene - if premium bool modiricator set to TRUE, event unlock buttons from the begninning.
    /// </summary>
    public virtual void Init(AppController _controller, bool _bEnablePremiumBuild)
    {
        // This creates a new element list and resets the timings, so anything registered or set
        // before this call is lost.
        Init(_controller);

        // The flag is assigned only after the single-argument Init returns, so an override of that
        // Init still sees the previous value.
        this._bEnablePremiumBuild = _bEnablePremiumBuild;

        //setup other variables
        initVars();

        // The object name must contain a '.', as in "1.Name"; otherwise indexing [1] of the split
        // throws.
        Util.WriteLog(GetType().ToString(), "Init(*)",
                "class Scene: " + name.Split(new char[] { '.' })[1] + ", method Init must be overrided");
    }

	/// <summary>
	/// Runs on every Init and overwrites any offset or times set beforehand.
	/// </summary>
	private void initVars()
	{
		_fDelayOffset    = 0.0f;
		_fShowTime       = _fRESERVE;
		_fHideTime       = _fRESERVE;
	}

	/// <summary>
	/// invoked to show scene
	/// </summary>	
	public virtual void Show()
	{
		//Show Log
	    Util.WriteLog(GetType().ToString(), "Show()",
	        "class Scene: " + name.Split(new char[] {'.'})[1] + ", method Show must be overrided");

	    //..............................
	    //here must be animation of background or scene background anchors, etc.
	    //..............................
	}

	/// <summary>
	/// invoked to show scene - with delay
	/// </summary>	
	public virtual void ShowWithDelay(float _fDelay)
	{
		//Show Log
	    Util.WriteLog(GetType().ToString(), "Show()",
	        "class Scene: " + name.Split(new char[] {'.'})[1] + ", method Show must be overrided");

		//activate scene
		Activate();

		//..............................
		//here must be animation of background or scene background anchors, etc.		
		//..............................

		StartCoroutine( WaitForActivateElements( _fDelay + _fRESERVE ) );
	}



	/// <summary>
	/// invoked to hide scene
	/// </summary>
	public virtual void Hide()
	{
		//Hide Log
	    Util.WriteLog(GetType().ToString(), "Hide()",
	        "class Scene: " + name.Split(new char[] {'.'})[1] + ", method Hide must be overrided");

		//deactivate scene
		Deactivate();
					
		//..............................
		//here must be animation of background or scene background anchors, etc.		
		//..............................
	}

	/// <summary>
	/// invoked to hide scene with delay
	/// </summary>
	public virtual void HideWithDelay(float _fDelay)
	{
		//Hide Log
		Util.WriteLog( GetType().ToString(), "Show()", 
		 "class Scene: " + name.Split(new char[]{'.'})[1] + ", method Show must be overrided" );

		
		//..............................
		//here must be animation of background or scene background anchors, etc.		
		//..............................

		StartCoroutine( WaitForHideElements( _fDelay + _fRESERVE ) );
	}

	/// <summary>
	/// hide all scene elements + deactivate it after all
	/// </summary>
	public virtual void HideAndDeactivate()
	{
		//hide items
		HideAllElements();

		//then deactivate
		StartCoroutine( WaitForDeactivateElements() );
	}

	/// <summary>
	/// invoked to activate scene element - with delay
	/// </summary>	
	private IEnumerator WaitForActivateElements( float _fDelay )
	{
		// The reserve is added to the caller's delay; a delay of 0.5 waits 0.6 seconds.
		yield return new WaitForSeconds( _fDelay );		
		ShowAllElements();
        // The last pressed button is cleared only once the elements have been told to show.
        ButtonsController.lastPressedBtn = null;
	}

	/// <summary>
	/// invoked to hide scene element - with delay
	/// </summary>	
	private IEnumerator WaitForHideElements( float _fDelay )
	{
		// The scene object stays active here, because only the elements are hidden.
		yield return new WaitForSeconds( _fDelay );
		HideAllElements();
	}

	/// <summary>
	/// invoked to deactivate scene element - with delay
	/// </summary>	
	private IEnumerator WaitForDeactivateElements()
	{
		// This waits for the whole staggered hide plus the reserve, so deactivation comes after
		// the last element ends; a hide time of 0.8 waits 0.9 seconds.
		yield return new WaitForSeconds( _fHideTime + _fRESERVE );
		Deactivate();
	}


	/// <summary>
	/// Below methods works with array of the AudioVideo components - animation, sounds
	/// </summary>
	////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Register items to the array to the array
	/// </summary>
	public void RegisterAnimationElement( AudioVideoComponent _avElement )
	{
		// Duplicates are not checked, and the list order is the show and hide order used by the
		// auto delay methods.
		_alSceneElements.Add( _avElement );
	}

	/// <summary>
	/// Remove items from array
	/// </summary>	
	public void RemoveAnimationElement( AudioVideoComponent _avElement )
	{
		// ArrayList.Remove drops only the first match and does nothing if the element is absent;
		// later elements move down one index.
		_alSceneElements.Remove( _avElement );
	}

	/// <summary>
	/// Clear array of the elements
	/// </summary>
	public void ClearAnimationElements()
	{
		_alSceneElements.Clear();
	}

	/// <summary>
	/// return all scene elements
	/// </summary>	
	public System.Collections.ArrayList GetAllAnimationElements()
	{
		// The live list is returned, so changes made by the caller affect this scene.
		return _alSceneElements;
	}
	
	
	/// <summary>
	/// Free all memory on all scene elements
	/// Pay AT ATTENTION - this method basement on killing scene and after kill it's impossible to use.
	/// To "Hide" use Hide() method
	/// KILL ONLY IF DEVELOPER REALLY SURE !!!!!!!!
	/// </summary>	
	public virtual void FreeMemory()
	{
	}



	/// <summary>
	/// return element by name
	/// </summary>
	public AudioVideoComponent  GetComponentByName( string _sName )
	{
		// The first element whose GameObject name matches wins, and null entries are skipped.
		for( int i=0; i<_alSceneElements.Count; i++ )
		{
			AudioVideoComponent _av   = ( AudioVideoComponent )_alSceneElements[i];
            if (( _av != null )&&( _av.name.Equals(_sName) ))
			{
				return _av;
			}
		}

		return null;
	}
	
	/// <summary>
	/// return element by ID
	/// </summary>
	public AudioVideoComponent  GetComponentByID( int _iID )
	{
		// The ID is the current list index, so it changes after a Remove.
		if( _iID < 0 || _iID >= _alSceneElements.Count )
		{
			return null;
		}

		return ( AudioVideoComponent )_alSceneElements[ _iID ];
	}



	/// <summary>
	/// measure values for delay on the animation elements AND save it into array
	/// Here is max animation or milisecounds it has. With it theory: if there are
	/// two objects, first object, will be ends after 3 seconds animation, but second
	/// just 2 and MUST be if we use two functions of animation (like move and gradient
	/// the second animation will be displayed just 2 milisecounds and the object
	/// just disappear. For this I use a stack-find in array every time, which object
	/// has less delay invoke animation and measure it.
	/// </summary>	
	public void AutoSetShowElementsDelay()
	{
		//reset value
		_fShowTime = 0.0f;

		//seek for all in stack
		for( int i=0; i<_alSceneElements.Count; i++ )
		{
			//get element
			var _av = ( AudioVideoComponent )_alSceneElements[i];

			//if they are not null
			if( _av != null )
			{
			    
				//set it's Show delay
                _av.SetShowDelay(_fShowTime);

				//set new local time
				_fShowTime += _av.GetShowAnimationLength() + _fDelayOffset;
			}
		}

	}

	/// <summary>
	/// measure values for delay on the animation elements AND save it into array
	/// Here is max animation or milisecounds it has. With it theory: if there are
	/// two objects, first object, will be ends after 3 seconds animation, but second
	/// just 2 and MUST be if we use two functions of animation (like move and gradient
	/// the second animation will be displayed just 2 milisecounds and the object
	/// just disappear. For this I use a stack-find in array every time, which object
	/// has less delay invoke animation and measure it.
	/// </summary>	
	public void AutoSetHideElementsDelay( bool _bReverse )
	{
		//reset value
		_fHideTime = 0.0f;

		//if on the screen they hiding must go from uped at vertical
		//for example player status, like when you play: heard, score and powerUp
		if( _bReverse )
		{
			//seek for all in stack
			for( int i=_alSceneElements.Count-1; i>=0; i-- )
			{
				//get element
				var _av = ( AudioVideoComponent )_alSceneElements[i];
				
				//set new value
                _av.SetHideDelay(_fHideTime);

				//set new local time
				_fHideTime += _av.GetHideAnimationLength() + _fDelayOffset;
			}
		}
		else
		{
			//seek for all in stack
			for( int i=0; i<_alSceneElements.Count; i++ )
			{				
				//get element
				var _av = ( AudioVideoComponent )_alSceneElements[i];

				//set new value
				_av.SetHideDelay( _fHideTime );
				
				//set new local time
				_fHideTime += _av.GetHideAnimationLength() + _fDelayOffset;
            }
		}
	}

	//	timer = timer + periodical time change in update();
	//	in first object it will be 0.00001f 
	//	in second object it will be _fMaxDelay
	
	/// <summary>
	/// This method will be invoked to show scene components with preprogrammed animations
	/// This method get delays and if need reset all pauses etc to default and display object.
	/// Use this method only ONCE !!!!
	/// </summary>	
	public void ShowAllElements()
	{
		for(int i=0; i<_alSceneElements.Count; i++)
		{
			var _av = ( AudioVideoComponent )_alSceneElements[i];

            if (_av != null)
            {
                // When coming back from pause to the game, the "1.Buttttons" element is snapped to
                // full scale instead of replaying its show animation.
                if (_eActualScene == eScenes._eSceneGame && ScenesController.previousScene == eScenes._eSceneGamePause)
                {
                    if (_av.gameObject.name == "1.Buttttons")
                        _av.transform.localScale = new Vector3(1, 1, 1);
                    else
                        _av.ShowWithDelay();
                }
                else
                    _av.ShowWithDelay();
            }
        }
	}

	/// <summary>
	/// This method will be invoked to hide scene components with preprogrammed animations
	/// This method get delays and if need reset all pauses etc to default and hide object.
	/// Use this method only ONCE !!!!
	/// </summary>	
	public void HideAllElements()
	{
		for( int i=0; i<_alSceneElements.Count; i++ )
		{
			var _av = ( AudioVideoComponent )_alSceneElements[i];
			if( _av != null )
			{
				_av.HideWithDelay();
			}
		}
	}

	/// <summary>
	/// This method set offset to animation.
	/// </summary>
	public void SetElementAnimationOffset(float _fOffset)
	{
		// Only later calls to the auto delay methods use the new offset; delays already given to
		// elements stay as they are.
		this._fDelayOffset = _fOffset;
	}


	/// <summary>
	/// Show, hide or both time for animation
	/// </summary>
	public void   SetShowTime( float _fValue ) {    _fShowTime = _fValue;   }
	public void   SetHideTime( float _fValue ) {    _fHideTime = _fValue;   }
	public float  GetShowTime()                {    return _fShowTime;      }
	public float  GetHideTime()                {    return _fHideTime;      }

	/// <summary>
	/// Activate
	/// </summary>	
	public virtual void Activate()
	{
		// Show and ShowWithDelay activate first, because Unity cannot start a coroutine on an
		// inactive object.
		gameObject.SetActive( true );
	}
	/// <summary>
	/// Deactivate
	/// </summary>	
	public virtual void Deactivate()
	{
		// Deactivating the GameObject also stops any coroutine still running on this scene.
		gameObject.SetActive( false );
	}

	/// <summary>
	/// simple method, plays animation clip
	/// </summary>	
	public virtual void PlayAnimationClip( Animation _animation, AnimationClip _clip )
	{
		_animation.clip = _clip;
		_animation.Play();
	}

	/// <summary>
	/// simple method, plays action audio
	/// </summary>	
	public virtual void PlayAudioClip(AudioSource _source, AudioClip _clip)
	{
		_source.clip = _clip;
		_source.Play();
	}

	/// <summary>
	/// return application controller
	/// </summary>	
	public AppController GetApplicationController()
	{
		return _appController;
	}

	/// <summary> 
	/// return this scene
	/// </summary>	
	public eScenes GetScene()
	{
		return _eActualScene;
	}

	/// <summary> 
	/// return parent scene
	/// </summary>	
	public eScenes GetParentScene()
	{
		return _eParentScene;
	}       
 
	/// <summary> 
	/// set or get value reverse or not
	/// </summary>	
	public void SetReverseAnimation(bool _bReverse) 
    {     _bReverseAnimation = _bReverse;     }
	/// <summary>
	/// A subclass passes this to AutoSetHideElementsDelay to choose the hide order.
	/// </summary>
	public bool IsReverse()                         
    {     return _bReverseAnimation;          }

}
