/*
 * MonoBehaviour with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;

public class WindowLevelSave : MonoBehaviour
{
	public WindowLevelSave ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
