/*
 * MonoBehaviour with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;

public class WindowLevelOptions : MonoBehaviour
{
	public WindowLevelOptions ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
