/*
 * Drives whole runs through Player by typing frame-sized waits and keys, then checks the
 * character, the screens and the saved game. until steps frames while a condition is false. play
 * does the same but also jumps or slides at each obstacle that nears the character. meet uses play
 * to reach one kind of obstacle and until to carry it on to a chosen x. crash plays without keys
 * until the character crashes and returns the coins taken before that. running gives a Player that
 * is already past the intro and on the run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests
{
	/// <summary>
	/// One command lasts about one frame at 30 frames a second (1/30 s is 0.033 s); until counts
	/// its frames with the same 30.
	/// </summary>
	const string _sFrame = "wait 0.034";

	static ChacracterController character() { return Object.FindObjectOfType<ChacracterController>(); }

	/// <summary>The crash box of the nearest obstacle still ahead of the character.</summary>
	static BoxCollider2D nextCrash()
	{
		// Crash boxes left of x = -3.9 are dropped, and of the rest the one with the smallest x is
		// taken; the result is null when none is left.
		return Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.name == "Crash" && b.transform.position.x > -3.9f)
			.OrderBy(b => b.transform.position.x).FirstOrDefault();
	}

	/// <summary>Plays frames until the condition holds, at most the given seconds of game time.</summary>
	static bool until(Player p, Func<bool> _condition, float _fSeconds)
	{
		// Runs at most _fSeconds × 30 frames and checks the condition before each one, so 60 s
		// gives 1800 frames. The condition is checked once more at the end, so a condition met on
		// the last frame still counts.
		for (int i = 0; i < _fSeconds * 30 && !_condition(); i++)
			p.Type(_sFrame);
		return _condition();
	}

	/// <summary>Plays as a person would: jumps a low obstacle and slides under a high one, until the condition holds.</summary>
	static bool play(Player p, Func<bool> _condition, float _fSeconds)
	{
		return until(p, () =>
		{
			BoxCollider2D _crash = nextCrash();
			// Once the nearest crash box is left of x = -2.3, a key is typed on every frame until
			// the box passes. DownArrow slides under an Obstacle_CylinderHang, found by the box's
			// grandparent name, and UpArrow jumps anything else. No key is typed during a jetpack
			// flight.
			if (_crash != null && !ChacracterController._bJetpackEnable && _crash.transform.position.x < -2.3f)
				p.Type(_crash.transform.parent.parent.name == "Obstacle_CylinderHang" ? "key DownArrow" : "key UpArrow");
			return _condition();
		}, _fSeconds);
	}

	/// <summary>Plays until the next obstacle is a high (pipe) or a low one, and it has come to x.</summary>
	static void meet(Player p, bool _bHigh, float _fX)
	{
		// The stop comes at x < -1, before play would react at -2.3, so this obstacle is left for
		// the test; any obstacles of the other kind met earlier are cleared by play.
		Assert.True(play(p, () => nextCrash() != null && (nextCrash().transform.parent.parent.name == "Obstacle_CylinderHang") == _bHigh
			&& nextCrash().transform.position.x < -1f, 60f));
		// until types no keys, so the obstacle is only carried on to _fX, for example -2.4 for a
		// timed jump.
		until(p, () => nextCrash().transform.position.x < _fX, 2f);
	}

	static Player running(System.Action _saveBefore = null)
	{
		Player p = new Player(_saveBefore);
		// Three seconds for the menu intro, then two for the change into the game.
		p.Type("wait 3", "click BtnPlay", "wait 2");
		return p;
	}

	[Fact]
	public void RunCountsDistanceAndBringsSequences()
	{
		Player p = running();
		string _sScreen = p.Type("wait 4", "show");
		Assert.Contains("scene: _eSceneGame", _sScreen);
		Assert.Contains("CharacterSkeleton: skin boy_normal, animation run", _sScreen);
		// After about four seconds of running, the distance is at least 30.
		Assert.True(Object.FindObjectOfType<SceneGame>().GetDistance() >= 30f);
		Sequence _sequence = Object.FindObjectsOfType<Sequence>().First();
		Transform _bg = GameObject.Find("Bg").transform;
		Material _train = GameObject.Find("Train").GetComponent<MeshRenderer>().material;
		// The positions and the texture offset are taken now and compared half a second later: the
		// sequence moves left, the background moves and the train texture scrolls.
		float _fSequenceX = _sequence.transform.position.x, _fBgX = _bg.position.x, _fTrain = _train.GetTextureOffset("_MainTex").x;
		p.Type("wait 0.5");
		Assert.True(_sequence.transform.position.x < _fSequenceX);
		Assert.NotEqual(_fBgX, _bg.position.x);
		Assert.NotEqual(_fTrain, _train.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void UnjumpedLowObstacleEndsTheRunWithCoinsAndDistanceSaved()
	{
		Player p = running(() => Data.SaveCoins(20));
		int _iRunCoins = crash(p);
		Assert.True(_iRunCoins > 0);
		Assert.Contains(character()._components._goSpineSkeletonAnimation.GetComponent<Spine.Unity.SkeletonAnimation>().state.GetCurrent(0).Animation.name, new[] { "potknutie", "buchnutie" });
		float _fDistance = Object.FindObjectOfType<SceneGame>().GetDistance();
		string _sMenu = p.Type("wait 3", "show");
		Assert.Contains("scene: _eSceneMenu", _sMenu);
		// With 20 saved coins the run reaches the menu within three seconds and adds the run's
		// coins once, for example 20 + 13 = 33.
		Assert.Equal(20 + _iRunCoins, Data.LoadCoins());
		Assert.Contains("FntCoins: " + (20 + _iRunCoins), _sMenu);
		Assert.True(Data.LoadDistance() > 0 && Math.Abs(Data.LoadDistance() - _fDistance) < 0.1f);
		Assert.Equal(_iRunCoins, Data.LoadAchievementProgress((int)AchievementType.gain_X_coins));
		// run_X_meters unlocks only when the run reached 100 m, so this line checks either
		// outcome.
		Assert.Equal(_fDistance >= 100f, Data.IsAchievementUnlock((int)AchievementType.run_X_meters));
		string _sNext = p.Type("click BtnPlay", "wait 4", "show");   // the next run has its buttons again
		foreach (string _sButton in new[] { "BtnHome", "BtnJump", "BtnSlide" })
			Assert.Contains("button: " + _sButton, _sNext);
		p.Type("click BtnJump");
		Assert.Equal(eAnimationName.jump, character()._eActualAnimation);

		Data.SaveAchievementLevel(2);   // pack 3 counts the low pipes run over
		p = p.Restart();
		p.Type("wait 3", "click BtnPlay", "wait 2");
		// Stops when a low Obstacle_Cylinder is left of x = -2, before play's own jump at -2.3,
		// and the UpArrow is typed at that point.
		Assert.True(play(p, () => nextCrash() != null && nextCrash().transform.parent.parent.name == "Obstacle_Cylinder" && nextCrash().transform.position.x < -2f, 60f));
		p.Type("key UpArrow");
		crash(p);
		p.Type("wait 3");
		Assert.True(Data.LoadAchievementProgress((int)AchievementType.run_through_X_pipes) >= 1);
	}

	[Fact]
	public void TimedJumpClearsTheLowObstacle()
	{
		Player p = running();
		p.Type("click BtnJump");
		Assert.Equal(eAnimationName.jump, character()._eActualAnimation);
		// Obstacles met on the way are jumped by play, and this one by the UpArrow below.
		meet(p, false, -2.4f);
		p.Type("key UpArrow");
		Assert.Equal(eAnimationName.jump, character()._eActualAnimation);
		p.Type("wait 1.5");
		Assert.False(character()._bCrash);
		crash(p);
		p.Type("wait 3");
		Assert.True(Data.LoadAchievementProgress((int)AchievementType.jump_over_X_obstacles) >= 2);
	}

	[Fact]
	public void JetpackFliesForItsTimeWhileTheFlyButtonRaises()
	{
		Player p = running(() => Data.SaveJetpackLevel(2));
		// Jetpack level 2 is saved before the start; play runs until a flight begins, and _fStart
		// is taken on that frame.
		Assert.True(play(p, () => ChacracterController._bJetpackEnable, 60f));
		float _fStart = Time.time;
		string _sScreen = p.Type("wait 0.5", "show");
		Assert.Contains("CharacterSkeleton: skin boy_normal, animation jetpack", _sScreen);
		Assert.Contains("Timer: Jetpack", _sScreen);
		Assert.Contains("button: 4.BtnFly", _sScreen);
		float _fGround = character().transform.position.y;
		int _iCoins = character().GetCollectedCoins();
		p.Type("hold 4.BtnFly 5");
		Assert.InRange(character().transform.position.y, _fGround + 1f, character()._components._v3MaxFlyPos.y);   // the climb stops at the top
		Assert.True(character().GetCollectedCoins() > _iCoins);   // where the fly coins are taken
		Assert.True(until(p, () => !ChacracterController._bJetpackEnable, 8f));
		Assert.InRange(Time.time - _fStart, 6.5f, 7.6f);   // level 2: 7 s
		Assert.Contains("animation run", p.Type("wait 2", "show"));
		Assert.DoesNotContain(Object.FindObjectsOfType<Sequence>(), s => s.name.StartsWith("FlySeq"));   // the fly sequences end with the flight
		Assert.True(play(p, () => ChacracterController._bJetpackEnable, 60f));
		Assert.Contains("animation jetpack", p.Type("wait 0.5", "show"));   // a second flight
	}

	[Fact]
	public void DoubleCoinsCountTwoAndEndOnTime()
	{
		Player p = running();
		// Once double coins are met through play, each coin taken adds 2 to the run's count, which
		// is checked on the next pickup.
		Assert.True(play(p, () => character().IsMultiplicatorCoinsEnabled(), 60f));
		float _fStart = Time.time;
		string _sScreen = p.Type("wait 0.5", "show");
		Assert.Contains("Timer: DoubleCoins", _sScreen);
		Assert.Contains("Icon: sprite img_bonus_pic_minca2x", _sScreen);
		int _iCoins = character().GetCollectedCoins();
		Assert.True(play(p, () => character().GetCollectedCoins() > _iCoins, 5f));
		Assert.Equal(_iCoins + 2, character().GetCollectedCoins());
		Assert.True(play(p, () => !character().IsMultiplicatorCoinsEnabled(), 10f));
		Assert.InRange(Time.time - _fStart, 7.5f, 8.6f);   // level 0: 8 s
		Assert.DoesNotContain("Timer: DoubleCoins", p.Type("wait 1", "show"));
	}

	[Fact]
	public void MagnetPullsCoinsIn()
	{
		Player p = running();
		Assert.True(play(p, () => character().IsMagnetEnable(), 60f));
		Assert.Contains("CharacterSkeleton: skin boy_magnet", p.Type("show"));
		// The distance is measured in the x-y plane only: z is set to zero by the scale with (1,
		// 1, 0).
		Func<Magnetized, float> _distance = m => Vector3.Distance(Vector3.Scale(m.transform.position, new Vector3(1, 1, 0)), Vector3.Scale(character().transform.position, new Vector3(1, 1, 0)));
		Magnetized _coin = null;
		// A magnetized object 3 to 8 units away in that plane is picked; the assignment inside the
		// lambda keeps the one found for the checks below.
		Assert.True(play(p, () => (_coin = Object.FindObjectsOfType<Magnetized>().FirstOrDefault(m => _distance(m) > 3f && _distance(m) < 8f)) != null, 10f));
		float _fHeight = _coin.transform.position.y;
		p.Type("wait 0.33");
		// pulled down toward the character, or already taken: on its own it would keep its height and be a second away
		Assert.True(!_coin.gameObject.activeSelf || _coin.transform.position.y < _fHeight - 0.05f);
	}

	[Fact]
	public void SlideUnderTheHighObstacle()
	{
		Player p = running(() => Data.SaveAchievementLevel(1));
		// meet stops the high obstacle at x < -2.3, where play itself would have typed DownArrow,
		// and the test slides by clicking instead.
		meet(p, true, -2.3f);
		p.Type("click BtnSlide");
		Assert.Contains("animation podlezenie", p.Type("show"));
		p.Type("wait 1");
		Assert.False(character()._bCrash);
		crash(p);
		p.Type("wait 3");
		Assert.True(Data.LoadAchievementProgress((int)AchievementType.slide_X_times) >= 1);
	}

	[Fact]
	public void PauseByEscapeContinuesAndHomeLeaves()
	{
		Player p = running(() => { Data.SaveCoins(77); Data.SaveAchievement((int)AchievementType.run_X_meters); });
		float _fDistance = Object.FindObjectOfType<SceneGame>().GetDistance();
		// The pause screen shows the saved coins, 77, not this run's coins, along with the
		// run_X_meters achievement that was saved as unlocked.
		string _sPause = p.Type("key Escape", "wait 2", "show");
		Assert.Contains("scene: _eSceneGamePause", _sPause);
		Assert.Contains("FntCoins: 77", _sPause);
		Assert.Contains("FntAchievement: run 100 meters", _sPause);
		Assert.Contains("Achievement1: sprite img_table_special", _sPause);
		Assert.Contains("Achievement2: sprite img_table_info", _sPause);
		string _sGame = p.Type("click BtnMusic", "click BtnMusic", "click BtnPlay", "wait 2", "show");
		Assert.Contains("scene: _eSceneGame", _sGame);
		Assert.Equal("music_game", Object.FindObjectOfType<MusicController>().GetComponent<AudioSource>().clip.name);   // music switched on in the pause
		Assert.True(Object.FindObjectOfType<SceneGame>().GetDistance() > _fDistance);
		Assert.True(play(p, () => character().GetCollectedCoins() > 0, 20f));
		Assert.Contains("scene: _eSceneGamePause", p.Type("click BtnHome", "wait 1", "show"));
		Assert.Contains("scene: _eSceneMenu", p.Type("click BtnHome", "wait 2", "show"));
		Assert.False(SceneGame._bGamePaused);
		p.Type("click BtnPlay", "wait 2");   // the next run starts from no coins
		Assert.Equal(0, character().GetCollectedCoins());
	}

	static int crash(Player p)
	{
		int _iRunCoins = 0;
		// The coin count is copied only on frames before the crash, so the value returned is the
		// coins taken before the run ended. No keys are typed, so the character meets an obstacle
		// on its own.
		Assert.True(until(p, () => { if (!character()._bCrash) _iRunCoins = character().GetCollectedCoins(); return character()._bCrash; }, 60f));
		return _iRunCoins;
	}

	[Fact]
	public void LastChanceClockRunningOutEndsTheRunCountingItsCoinsOnce()
	{
		// 500 coins, more than the 200 a continue costs below, bring the last-chance screen after
		// the crash.
		Player p = running(() => Data.SaveCoins(500));
		int _iRunCoins = crash(p);
		string _sScreen = p.Type("wait 1", "show");
		Assert.Contains("scene: _eSceneLastChance", _sScreen);
		Assert.Contains("FntTitle: Continue run?", _sScreen);
		Assert.Contains("FntCoins: 500", _sScreen);
		// The screen is still there after 9 s and gone by 12 s; the run's coins are then added
		// once, giving 500 + run coins.
		Assert.Contains("scene: _eSceneLastChance", p.Type("wait 8", "show"));
		Assert.Contains("scene: _eSceneMenu", p.Type("wait 3", "show"));
		Assert.Equal(500 + _iRunCoins, Data.LoadCoins());
		Assert.True(Data.LoadDistance() > 0f);
	}

	[Fact]
	public void LastChanceBoughtContinuesTheSameRun()
	{
		Player p = running(() => Data.SaveCoins(450));
		int _iRunCoins = crash(p);
		float _fDistance = Object.FindObjectOfType<SceneGame>().GetDistance();
		p.Type("wait 1", "click BtnBuy", "wait 2");
		// 450 − 200 = 250: buying the continue takes 200 coins.
		Assert.Equal(250, Data.LoadCoins());
		string _sGame = p.Type("show");
		Assert.Contains("scene: _eSceneGame", _sGame);
		Assert.Contains("button: BtnHome", _sGame);
		Assert.False(character()._bCrash);
		Assert.Contains("animation run", _sGame);
		p.Type("wait 2");
		Assert.True(Object.FindObjectOfType<SceneGame>().GetDistance() > _fDistance);
		Assert.True(character().GetCollectedCoins() >= _iRunCoins);
	}

	[Fact]
	public void BackOnLastChanceEndsTheRun()
	{
		Player p = running(() => Data.SaveCoins(300));
		int _iRunCoins = crash(p);
		// BtnBack on the last-chance screen ends the run: the menu shows and the run's coins are
		// added to the 300.
		Assert.Contains("scene: _eSceneMenu", p.Type("wait 1", "click BtnBack", "wait 2", "show"));
		Assert.Equal(300 + _iRunCoins, Data.LoadCoins());
	}

	[Fact]
	public void HomeButtonPausesTheRun()
	{
		Player p = running();
		ChacracterController _scrCharacter = character();
		Assert.Contains("scene: _eSceneGamePause", p.Type("click BtnHome", "wait 1", "show"));
		// The character object is switched off while the game is paused, and on again after Escape
		// resumes it.
		Assert.False(_scrCharacter.gameObject.activeSelf);
		Assert.Contains("scene: _eSceneGame", p.Type("key Escape", "wait 2", "show"));
		Assert.True(_scrCharacter.gameObject.activeSelf);
		Object.FindObjectOfType<AppController>().gameObject.SendMessage("OnApplicationPause", true);   // the app sent to the background
		Assert.Contains("scene: _eSceneGamePause", p.Type("wait 1", "show"));
	}

	[Fact]
	public void CrashAfterTheTenthSecondIsNoEarlyTrip()
	{
		// Achievement level 7 is saved so that pack's achievements are counted; the trip
		// achievement stays locked because the crash is expected after the tenth second.
		Player p = running(() => Data.SaveAchievementLevel(7));
		p.Type("click BtnJump");
		crash(p);
		p.Type("wait 3");
		Assert.Equal(1, Data.LoadAchievementProgress((int)AchievementType.jump_over_X_obstacles_20));   // the pack's achievements were counted
		Assert.False(Data.IsAchievementUnlock((int)AchievementType.trip_in_first_10_seconds_of_a_run));
	}

	[Fact]
	public void GameMusicDuringTheRunMenuMusicAfter()
	{
		// Zero saved coins; four seconds after the crash the menu music is playing again.
		Player p = new Player(() => Data.SaveCoins(0));
		AudioSource _music = Object.FindObjectOfType<MusicController>().GetComponent<AudioSource>();
		Assert.Equal("music_menu", _music.clip.name);
		p.Type("wait 3", "click BtnPlay", "wait 2");
		Assert.Equal("music_game", _music.clip.name);
		Assert.True(_music.isPlaying);
		crash(p);
		p.Type("wait 4");
		Assert.Equal("music_menu", _music.clip.name);
		Assert.True(_music.isPlaying);
	}

	[Fact]
	public void LetterLightsTheNextLetterOfDash()
	{
		// The date saved as now marks a start on the same day. Letter index 3 is the H, the fourth
		// letter of DASH, which lights DashLetter4 and sets the message to 1.
		Player p = running(() => { Data.SaveAchievementLevel(1); Data.SaveDate(DateTime.UtcNow.ToString()); Data.SaveLetter(3); });
		Assert.True(play(p, () => Object.FindObjectsOfType<EasyFontTextMesh>().Any(t => t.name == "Letter" && t.Text == "H" && t.transform.position.x < 8f), 60f));
		Assert.True(play(p, () => GameObject.Find("DashLetter4") != null, 5f));
		Assert.Contains("DashLetter4: H", p.Type("show"));
		Assert.Equal(1, Data.LoadMessage());
		p = p.Restart();   // DASH done: a new start on the same day offers MASTER from M
		p.Type("wait 3", "click BtnPlay", "wait 2");
		Assert.True(play(p, () => Object.FindObjectsOfType<EasyFontTextMesh>().Any(t => t.name == "Letter" && !string.IsNullOrEmpty(t.Text)), 60f));
		Assert.Contains(Object.FindObjectsOfType<EasyFontTextMesh>(), t => t.name == "Letter" && t.Text == "M");

		// The start of today minus one minute is a start on the day before; the constructor starts
		// the game, which resets the saved letter to 0.
		new Player(() => { Data.SaveAchievementLevel(1); Data.SaveDate(DateTime.UtcNow.Date.AddMinutes(-1).ToString()); Data.SaveLetter(3); });
		Assert.Equal(0, Data.LoadLetter());   // last started yesterday, less than a day ago: a new day starts from D
	}
}
