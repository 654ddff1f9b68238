using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// For each sprite there is an active and a deactive colour, used for night and day.
/// </summary>
[Serializable]
public class NightSettings
{
    public tk2dSprite _background;//Backround night dday
    public tk2dSprite _light;//Light
    public tk2dSprite _lightPointer;//The pointer
    public Color _bgActive;//Active per backround night or day
    public Color _bgDeactive;//Deactive per backround day or night
    public Color _lightActive;//Active per Light Night or day
    public Color _lightDeactive;//Deactive per light day or night
    public Color _pointerActive;//Active per pointer night or day
    public Color _pointerDeactive;//Deactive per pointer day or night
    public Color _characterLight;//Character color in day light day color
    public Color _characterNight;// character color in night or  day night
    public Material _matCharacter;//Mat Night or day of Character
    public float fSpeed;//speed
}
public class Night : MonoBehaviour
{	
    #region variables
    [SerializeField]
    private NightSettings settings;
    public NightState state;

    public bool IsNight()
    {
        // Only Day counts as day; both Activate and Deactivate report night.
        return state != NightState.Day;

    }
    private float fTime; //Timepo para mostrar o ocultar a noite 30 y 90 segundos para ocultar y 300 o 1000 segundos para mostrar
    #endregion // variables
    #region Loop Methods

    // Use this for initialization
    void Start()
    {
        StartCoroutine(DelayToStart());
    }
	
    IEnumerator delay()
    {
        yield return new WaitForSeconds(5);
    }
	//delay to start night
    IEnumerator DelayToStart()
    {
        // The int overload of Random.Range excludes the maximum, so this waits 300 to 999 whole
        // seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(300, 1000));
    }

    // Update is called once per frame
    void Update()
    {
    }

    #endregion //Loop Methods
    public bool Test;//Test Night
    #region methods

    //start night
    public void ShowNight()
    {		
        // Showing switches state at once, whereas hiding waits first.
        fTime = 0;//reset timepo
        state = NightState.Activate;//Toggle state.
    }
    //hidden night
    public void HideNight()
    {
        // Returns immediately; the state changes only after the delay.
        StartCoroutine(InternalHide());
    }
    
	//call to hidden night
    IEnumerator InternalHide()
    {
        // Waits 30 to 89 whole seconds, since the int Range excludes 90.
        yield return new WaitForSeconds(UnityEngine.Random.Range(30, 90));
        fTime = 0;//reset timepo
         state = NightState.Deactivate;//Toggle state.
    }
    //update colors or do animation
    void UpdateNight()
    {
    }
    #endregion //methods
}
