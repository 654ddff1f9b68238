/*
 * Serializable set of references for the achievements window: a title text and object, a locked
 * mask, the achievement rows, and the locked and unlocked colors.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievemetWindowComponents
{
	public EasyFontTextMesh _fntTitle;
	public GameObject _goTitle;
	public GameObject _goLockedMask;
	public Achievement[] _scrAchievements;
	public Color _cLocked;
	public Color _cUnlocked;
}
