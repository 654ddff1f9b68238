using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests
{
	const string _sFrame = "wait 0.034";

	static ChacracterController character() { return Object.FindObjectOfType<ChacracterController>(); }

	/// <summary>The crash box of the nearest obstacle still ahead of the character.</summary>
	static BoxCollider2D nextCrash()
	{
		return Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.name == "Crash" && b.transform.position.x > -3.9f)
			.OrderBy(b => b.transform.position.x).FirstOrDefault();
	}

	/// <summary>Plays frames until the condition holds, at most the given seconds of game time.</summary>
	static bool until(Player p, Func<bool> _condition, float _fSeconds)
	{
		for (int i = 0; i < _fSeconds * 30 && !_condition(); i++)
			p.Type(_sFrame);
		return _condition();
	}

	static Player running(System.Action _saveBefore = null)
	{
		Player p = new Player(_saveBefore);
		p.Type("wait 3", "click BtnPlay", "wait 1");
		return p;
	}

	[Fact]
	public void RunCountsDistanceAndBringsSequences()
	{
		Player p = running();
		string _sScreen = p.Type("wait 4", "show");
		Assert.Contains("scene: _eSceneGame", _sScreen);
		Assert.Contains("CharacterSkeleton: skin boy_normal, animation run", _sScreen);
		Assert.True(Object.FindObjectOfType<SceneGame>().GetDistance() >= 30f);
		Assert.Contains("Booster_Coin", _sScreen);
	}

	[Fact]
	public void UnjumpedLowObstacleEndsTheRunWithCoinsAndDistanceSaved()
	{
		Player p = running(() => Data.SaveCoins(20));
		int _iRunCoins = 0;
		Assert.True(until(p, () => { if (!character()._bCrash) _iRunCoins = character().GetCollectedCoins(); return character()._bCrash; }, 40f));
		Assert.True(_iRunCoins > 0);
		Assert.Equal("potknutie", character()._components._goSpineSkeletonAnimation.GetComponent<Spine.Unity.SkeletonAnimation>().state.GetCurrent(0).Animation.name);
		float _fDistance = Object.FindObjectOfType<SceneGame>().GetDistance();
		string _sMenu = p.Type("wait 3", "show");
		Assert.Contains("scene: _eSceneMenu", _sMenu);
		Assert.Equal(20 + _iRunCoins, Data.LoadCoins());
		Assert.Contains("FntCoins: " + (20 + _iRunCoins), _sMenu);
		Assert.True(Data.LoadDistance() > 0 && Math.Abs(Data.LoadDistance() - _fDistance) < 0.1f);
	}

	[Fact]
	public void TimedJumpClearsTheLowObstacle()
	{
		Player p = running();
		Assert.True(until(p, () => nextCrash() != null && nextCrash().transform.position.x < -2.4f, 40f));
		Assert.Equal("Obstacle_Box", nextCrash().transform.parent.parent.name);
		p.Type("key UpArrow");
		Assert.Equal(eAnimationName.jump, character()._eActualAnimation);
		p.Type("wait 1.5");
		Assert.False(character()._bCrash);
	}
}
