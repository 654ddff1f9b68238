/*
 * Slides a set of decor objects vertically by a fixed offset per frame. StartFly lowers them and
 * StopFly raises them, and each run lasts until a progress value fTime, advanced by fSpeed per
 * frame, reaches 1. StopFlyImmediate cancels a run and shifts the decor up by the distance applied
 * so far.
 */
using UnityEngine;

public enum WorldPos
{
    up,
    down,
    none
}

[System.Serializable]
public class FlyComponents
{
    public GameObject[] _decor;

    public float fSpeed;
    public float fOffset;
    public float fSpeedDown;
}

public class Fly : MonoBehaviour
{
    [SerializeField]
    private FlyComponents _components;
    private float fTime;
    public WorldPos _eActualState;

    public bool Test;
    public bool Test2;

    void Start()
	{
	}
	void Update ()
	{
		// Inspector toggles that trigger StartFly or StopFly once and then reset themselves.
		if (Test)
		{
			Test = false;
            StartFly();
		}
		if (Test2)
		{
			Test2 = false;
            StopFly();
		}
        UpdateWorld();
	}
    public void StartFly()
    {
        fTime = 0;
        _eActualState = WorldPos.down;
    }
    public void StopFly()
    {
        fTime = 0;
        _eActualState = WorldPos.up;
    }

    public void StopFlyImmediate()
    {
        // fTime / fSpeed is the number of steps taken, so offset equals the distance already
        // moved. Example: fOffset 0.2, fSpeed 0.25 and fTime 0.5 give 2 steps and an offset of
        // 0.4, added upward to each decor. Setting fTime to 1.5 leaves it past the end of any run.
        float offset = _components.fOffset * (fTime / _components.fSpeed);
        fTime = 1.5f;
        _eActualState = WorldPos.none;
        Debug.Log("Final offset " + offset);
        foreach(GameObject g in _components._decor)
        {
            g.transform.position += new Vector3(0, offset, 0);
        }
    }

    void UpdateWorld()
    {
        if(_eActualState == WorldPos.down)
        {
            UpdateDown();
        }
        else if(_eActualState == WorldPos.up)
        {
            UpdateUp();
        }
    }

    /// <summary>
    /// A run takes as many frames as fSpeed additions are needed to reach 1. Example: fSpeed 0.25
    /// takes 4 frames, moving each decor down by 4 × fOffset.
    /// </summary>
    void UpdateDown()
    {
        if (fTime >= 1.0f)
        {
            _eActualState = WorldPos.none;
            return;
        }

        fTime += _components.fSpeed;
        foreach (GameObject g in _components._decor)
        {
            g.transform.position -= new Vector3(0, _components.fOffset,0);
        }
    }

    void UpdateUp()
    {
        if (fTime >= 1.0f)
        {
            _eActualState = WorldPos.none;
            return;
        }

        fTime += _components.fSpeed;
        foreach (GameObject g in _components._decor)
        {
            g.transform.position += new Vector3(0, _components.fOffset, 0);
        }
    }

    public bool FallInProgress()
    {
        return _eActualState == WorldPos.up;
    }
}
