/*
 * MonoBehaviour with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;

public class ScriptAnimations : MonoBehaviour
{
	public ScriptAnimations ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
