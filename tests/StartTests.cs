/*
 * Starts a game on 120 saved coins and 35.5 m, follows the intro, and checks that the menu shows
 * those values and that no error was logged.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheGameStartsOnTheMenuWithTheSavedCoins()
	{
		Player p = new Player(() => { Data.SaveCoins(120); Data.SaveDistance(35.5f); });
		Assert.DoesNotContain("button: BtnPlay", p.Type("wait 0.7", "show"));   // the intro: the menu moves, then the elements show
		// Midway through the intro, the menu object is still below its place.
		Assert.True(GameObject.Find("1.SceneMenu").transform.position.y < 0f);
		Assert.Contains("CharacterSkeleton: skin boy_normal, animation buchnutie", p.Type("wait 0.5", "show"));   // the character falls
		string _sScreen = p.Type("wait 3", "show");
		Assert.Contains("scene: _eSceneMenu", _sScreen);
		Assert.Contains("FntCoins: 120", _sScreen);
		Assert.Contains("FntDistance: 35.5 M", _sScreen);
		Assert.Contains("button: BtnPlay", _sScreen);
		Assert.Empty(Debug.Errors);
	}
}
