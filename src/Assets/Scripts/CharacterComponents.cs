/*
 * Bundles the inspector settings for the playable character: Spine skeleton data and scene
 * objects, run speed and jump timing and strength, collider centre and size for each pose (run,
 * slide, jump, fly) plus per-index arrays, a height limit for flying, shadow and coin animations,
 * and sound clips for steps, jumps, jetpack, slide and crash.
 */
using System;

using Spine.Unity;
using UnityEngine;

[System.Serializable]
public class CharacterComponents
{
    [Header("Spine data")]
	public SkeletonDataAsset _spineSkeletonData;
	public GameObject _goSpineSkeletonAnimation;
	public GameObject _goTrain;
	public GameObject _goTrain2;
	public GameObject _goBackground;
	public GameObject _goShadowPlane;
	public GameObject _goShadowObject;
    public GameObject _goParticleJetpack;

    [Header("Character Vars")]
    public float _fSpeed;
    public float _fJumpDelay;
    public float _fJumpStrength;

    [Header("Collider Vars")]
    public Vector2 _v2ColliderCenterRun;
    public Vector2 _v2ColliderSizeRun;
    public Vector2 _v2ColliderCenterSlide;
    public Vector2 _v2ColliderSizeSlide;
    public Vector2 _v2ColliderCenterJump;
    public Vector2 _v2ColliderSizeJump;
    public Vector2 _v2ColliderCenterFly;
    public Vector2 _v2ColliderSizeFly;
    public Vector3 _v3MaxFlyPos;
    public Vector3[] _v3ColliderCenter;
    public Vector3[] _v3ColliderSize;

	public UnityEngine.Animation _shadowAnimation;
	public UnityEngine.Animation _getCoin;

	public AudioClip[] _auxSteps;
	public AudioClip[] _auxJump;
	public AudioClip _auxJetPack;
	public AudioClip _auxSlide;
	public AudioClip _auxCrash;
}
