/*
 * Holds the portrait and landscape camera objects and the current orientation value. SwitchCamera
 * calls the setter for the opposite orientation, and ActivateCamera and DeactivateCamera change a
 * camera object's active state only when it differs.
 */
using UnityEngine;

[System.Serializable]
public class SupportedCameras
{
	[Header("All supported cameras")]
	public GameObject	_goMainCameraPortrait;
	public GameObject	_goMainCameraLandscape;
}

public class CameraController : MonoBehaviour
{
	public SupportedCameras	_cameras;
	public eCamera			_eCamera;
	private AppController	_appController;
	private Camera			_camera;
	
	public void Init(AppController _AppController)
	{
		_appController = _AppController;
		setDefaultCamera();
	}

	void setDefaultCamera()
	{
		
	}

	public void SwitchCamera()
	{
		// Any other orientation value leaves the camera unchanged.
		if(_eCamera == eCamera._eCameraLadscape)
			SetPortrait();

		else if(_eCamera == eCamera._eCameraPortrait)
			SetLandscape();
	}

	public void SetPortrait()
	{
		
	}

	public void SetLandscape()
	{
		
	}

	public void ActivateCamera(GameObject _goCamera)
	{
		if(_goCamera.activeSelf)
			return;

		_goCamera.SetActive(true);
	}

	public void DeactivateCamera(GameObject _goCamera)
	{
		if(!_goCamera.activeSelf)
			return;

		_goCamera.SetActive(false);
	}

	public Camera GetCamera()
	{
		return _camera;
	}
}
