/*
 * Checks that text lookups return the expected strings and heights, both through a ConfigManager
 * initialised on a fresh engine and through a standalone TextConfig.
 */
using UnityEngine;
using Xunit;

public class TextConfigTests
{
	[Fact]
	public void ShippedTextsGiveTextAndHeight()
	{
		// Engine state is reset first, so the lookups below start from a fresh engine.
		Engine.Reset();
		GameObject manager = new GameObject("Manager", typeof(ConfigManager), typeof(AppConfig), typeof(LevelConfig), typeof(TextConfig), typeof(GameConfig));
		ConfigManager config = manager.GetComponent<ConfigManager>();
		config.Init();

		Assert.Equal("Shop", config._confText.getString(TextConfig._TEXT_SHOP));
		Assert.Equal(1.2f, config._confText.getTextHeight(TextConfig._TEXT_SHOP));
		Assert.Equal("Run # meters", config._confText.getString((int)AchievementType.run_X_meters));
		// An id 36 past the achievement is expected to give the same string.
		Assert.Equal("Run # meters", config._confText.getString((int)AchievementType.run_X_meters + 36));
		// An index past _TEXT_TOTAL is expected to give "NaN" rather than throw.
		Assert.Equal("NaN", config._confText.getString(TextConfig._TEXT_TOTAL + 1));

		TextConfig _texts = new GameObject("Texts").AddComponent<TextConfig>();
		_texts.init();   // without a config given: the shipped texts
		Assert.Equal("Shop", _texts.getString(TextConfig._TEXT_SHOP));
	}
}
