/*
 * Spins the object about its vertical axis, adding _fAngleOffset degrees each frame and wrapping
 * the angle past 360.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
	public float _fAngleOffset;

	private float _fAngle;
	private float _fAngleCircle = 360.0f;

	void Update()
	{
		transform.eulerAngles = new Vector3(0.0f, _fAngle, 0.0f);
		_fAngle += _fAngleOffset;
		
		if(_fAngle > _fAngleCircle)
		{
			_fAngle -= _fAngleCircle;
		}
	}
}
