/*
 * Serializable pair of audio clips for a scene's show and hide.
 */
using UnityEngine;

[System.Serializable]
public class SceneSounds
{
	public AudioClip		_acShow;
	public AudioClip		_acHide;
}
