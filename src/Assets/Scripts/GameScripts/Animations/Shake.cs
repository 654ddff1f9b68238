/*
 * Jitters a target object around a stored rest position for a limited number of frames. startShake
 * must come first, since it stores the target and its rest position. Each frame, Update moves x
 * and y by a random amount while an intensity counter drops by the decay. Once the counter reaches
 * zero, resetShake restores the rest position and turns the effect off. startShakeEndLvl reuses
 * the same target with wider offsets.
 */
using System;
using UnityEngine;

public class Shake : MonoBehaviour
{
	bool _bEnable = false;
	bool _bEndScene = false;
	float _fShakeDecay = 0.2f;
	float _fShakeIntensity = 4f;
	Vector3 _v3Position;

	GameObject goTarget;
	public Shake (){
	}

  void Update()
	{
		if (_bEnable){
			if (_fShakeIntensity > 0){
				if (!_bEndScene){
					goTarget.transform.position = new Vector3 (
						_v3Position.x + UnityEngine.Random.Range(-0.55f, 0.55f),
						_v3Position.y + UnityEngine.Random.Range(-0.55f, 0.55f),
						_v3Position.z);
				}
				else {
					goTarget.transform.position = new Vector3 (
						_v3Position.x + UnityEngine.Random.Range(-1.5f, 1.5f),
						_v3Position.y + UnityEngine.Random.Range(-1.5f, 1.5f),
						_v3Position.z);
				}
				// Intensity works as a frame counter: 2 with decay 0.2 lasts about 10 frames, and
				// the end-level values 9 and 0.9 also give about 10 frames, but with offsets of up
				// to 1.5 instead of 0.55.
				_fShakeIntensity -= _fShakeDecay;
			}
			else
			{
				resetShake();
			}
		}
	}

	public void Init()
	{
		_v3Position = goTarget.transform.position;
		_fShakeDecay = 0.2f;
		_fShakeIntensity = 2f;
	}

	public void startShake( GameObject target ){
		goTarget = target;
		_v3Position = goTarget.transform.position;
		resetShake();
		_bEndScene = false;
		_bEnable = true;
	}

	/// <summary>
	/// Depends on goTarget and _v3Position from an earlier startShake; resetShake first puts the
	/// target back at rest, then the stronger values are set.
	/// </summary>
	public void startShakeEndLvl(){
		resetShake();
		_fShakeDecay = 0.9f;
		_fShakeIntensity = 9f;
		_bEndScene = true;
		_bEnable = true;
	}

	public void resetShake(){
		goTarget.transform.position = _v3Position;
		_bEndScene = false;
		_bEnable = false;
		_fShakeDecay = 0.2f;
		_fShakeIntensity = 2f;
	}
}
