/*
 * Slides its own transform left along x by _fSpeed each frame while movement is enabled. The speed
 * is per frame and not scaled by frame time, so 0.1 at 60 fps covers 6 units a second.
 */
using UnityEngine;

public class MoveContainer : MonoBehaviour 
{
	public float _fSpeed;
	public bool _bEnableMove;

	void Start()
	{
	}

	void Update () 
	{
		if (!_bEnableMove)
		{
			return;
		}
		transform.position = new Vector3 ( transform.position.x - _fSpeed , transform.position.y , transform.position.z );
	}
	public void StartMove()
	{
		_bEnableMove = true;
	}

	public void StopMove()
	{
		_bEnableMove = false;
	}

	public void SetSpeed( float _fValue)
	{
		_fSpeed = _fValue;
	}

	public void IncSpeed( float _fValue )
	{
		_fSpeed += _fValue;
	}

	public void DecSpeed( float _fValue )
	{
		_fSpeed -= _fValue;
	}

}
