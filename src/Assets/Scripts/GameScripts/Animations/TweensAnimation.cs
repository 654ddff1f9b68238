/*
 * MonoBehaviour with empty Start and Update; attaching it adds no behaviour.
 */
using UnityEngine;

public class TweensAnimation : MonoBehaviour
{
	public TweensAnimation ()
	{
	}

	void Start()
	{
	}

	void Update ()
	{
	}
}
