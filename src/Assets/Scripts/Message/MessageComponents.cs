/*
 * Holds the Inspector-assigned objects that MessageController switches on and off; goDashMessage
 * and goMasterMessage are indexed by letter position, so each needs one entry per letter.
 */
using UnityEngine;

[System.Serializable]
public class MessageComponents 
{
	public GameObject goDash;
	public GameObject goMaster;

	public GameObject goDashOn;
	public GameObject goDashOff;

	public GameObject goMasterOn;
	public GameObject goMasterOff;
	public GameObject goDashGlow;
	public GameObject goMasterGlow;
	
	public GameObject[] goDashMessage;
	
	public GameObject[] goMasterMessage;

	public Animation[] animationDash;
	public Animation[] animationMaster;

	public UniversalAVComponents scrMessage;

	public Shake scrShake;

}
