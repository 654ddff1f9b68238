/*
 * Plays an opening camera move on a tk2dCamera. After _fDelay seconds, pixels-per-metre shrinks
 * from _fPpmFinal plus _fPpm down to _fPpmFinal while the camera slides from the start position to
 * the end position, each at its own speed. Once the delay passes, Update also hides the
 * black-effect object when its animation stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZoomSettings
{
	public Vector3 _v3StartPos;
	public Vector3 _v3EndPos;
	public float _fSpeed;
	public float _fSpeedMove;
	public float _fPpm;
	public float _fPpmFinal;
	public float _fDelay;
	public Animation _scrBlackEffect;
}

public class CameraZoom : MonoBehaviour 
{
	[SerializeField] private ZoomSettings _settings;

	private bool _bEnable;
	private float _fTime;
	private float _fDistance;

	private tk2dCamera _camera;
	private bool bDisable = true;


	void Start()
	{
		_camera = GetComponent<tk2dCamera>();
		_fDistance = Vector3.Distance(_settings._v3StartPos, _settings._v3EndPos);
		StartCoroutine(WaitForZoom(_settings._fDelay));
	}

	private IEnumerator WaitForZoom(float  _fDelay)
	{
		yield return new WaitForSeconds(_fDelay);
		_fTime = Time.time;
		_bEnable = !_bEnable;
		bDisable = false;
	}

	void Update()
	{	
		UpdateZoom();

		if(!bDisable)
		{
			if(!_settings._scrBlackEffect.isPlaying)
			{
				_settings._scrBlackEffect.gameObject.SetActive(false);
				bDisable = true;
			}
		}

	}

	void UpdateZoom()
	{
		if(!_bEnable)
		{
			return;
		}

		float fDis = (Time.time - _fTime) * _settings._fSpeed;
		float fcnt = fDis /_fDistance;

		if(fcnt < 1.0f)
		{
			// Zoom progress fcnt runs from 0 to 1 over the start-to-end distance at _fSpeed.
			// Example: _fPpm 50, _fPpmFinal 100 and fcnt 0.5 give 125.
			_camera.CameraSettings.orthographicPixelsPerMeter = _settings._fPpmFinal + (_settings._fPpm - (_settings._fPpm*fcnt));
		}

		if(fcnt > 1.0f)
		{
			_camera.CameraSettings.orthographicPixelsPerMeter = _settings._fPpmFinal;
		}


       	fDis = (Time.time - _fTime) * _settings._fSpeedMove;
		fcnt = fDis /_fDistance;

		transform.position = Vector3.Lerp(_settings._v3StartPos, _settings._v3EndPos, fcnt);


		// Stops once the move has passed its end and the zoom has reached its final value.
		if(fcnt > 1.0f && _camera.CameraSettings.orthographicPixelsPerMeter == _settings._fPpmFinal)
		{
			_bEnable = !_bEnable;
		}
	}
}
