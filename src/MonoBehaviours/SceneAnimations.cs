/*
 * Serializable pair of animation clips for showing and hiding a scene.
 */
using UnityEngine;

[System.Serializable]
public class SceneAnimations 
{	
	public AnimationClip	_acShow;
	public AnimationClip	_acHide;
}
