/*
 * Serializable holder for nine Transform references, letting a component expose them as one group
 * in the Unity inspector.
 */
using UnityEngine;

[System.Serializable]
public class LinePoints
{
	#region Public members
	public Transform _tPoint1;
	public Transform _tPoint2;
	public Transform _tPoint3;
	public Transform _tPoint4;
	public Transform _tPoint5;
	public Transform _tPoint6;
	public Transform _tPoint7;
	public Transform _tPoint8;
	public Transform _tPoint9;
	#endregion
}
