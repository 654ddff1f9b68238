/*
 * Exercises the level, editor and world code directly, without Player. manager builds a
 * ConfigManager and its configs on one object after an engine reset, and level3x3 gives a 3 × 3
 * level asset. The tests call the layer builders, the encrypted export and the obstacle picker,
 * and check the batched sprites, the decrypted JSON and the tier chosen for each distance. decrypt
 * mirrors the export's cipher to read the export back.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TemplateTests
{
	static ConfigManager manager()
	{
		Engine.Reset();
		GameObject _goManager = new GameObject("Manager", typeof(ConfigManager), typeof(AppConfig), typeof(LevelConfig), typeof(TextConfig), typeof(GameConfig));
		ConfigManager _manager = _goManager.GetComponent<ConfigManager>();
		// Init runs before any config is read; the tests take _confLevel, _confGame and _confApp
		// from the manager afterwards.
		_manager.Init();
		return _manager;
	}

	static LevelConfigData level3x3()
	{
		LevelConfigData _data = ScriptableObject.CreateInstance<LevelConfigData>();
		_data.row = 3;
		_data.col = 3;
		// Nine values, one for each of the row × col = 9 cells.
		_data.startPosition = new[] { 1, 0, 2, 1, 1, 1, 0, 1, 100 };
		_data.defineNumbers = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		_data.defineNumbersBonus = new int[0];   // no bonus objects
		_data.newNumbers = true;
		_data.moveMode = true;
		return _data;
	}

	[Fact]
	public void LevelConfigLoadsALevelAndLaysOutItsGridAndBatches()
	{
		ConfigManager _manager = manager();
		LevelConfig _level = _manager._confLevel;
		// A null level asset or a null game config makes the load return false.
		Assert.False(_level.loadLevelFromAssetData(null, _manager._confGame));
		Assert.False(_level.loadLevelFromAssetData(level3x3(), null));
		Assert.True(_level.loadLevelFromAssetData(level3x3(), _manager._confGame));
		Assert.Equal(3, _level._iTOTAL_ROWS);
		Assert.True(_level._bModeMove);
		Assert.False(_level._bDisableCreateNew);

		_level.initWithOutBatching();
		// Cell positions are centred on the origin with a spacing of 1: for 3 columns x runs -1,
		// 0, 1, so [0, 0] is at (-1, -1) and [2, 2] at (1, 1).
		Assert.Equal(new Vector3(-1, -1, -1), _level._v3AllGameObjectPosition[0, 0]);
		Assert.Equal(new Vector3(1, 1, -1), _level._v3AllGameObjectPosition[2, 2]);
		Assert.Equal(1, _level._iLevelWorld[0, 2]);
		Assert.Equal(0, _level._iLevelWorld[1, 2]);

		tk2dSpriteCollectionData _collection = new GameObject("Sprites").AddComponent<tk2dSpriteCollectionData>();
		// The order of the definitions fixes the ids, which the asserts below read as spriteId:
		// shadow 0, static 1, block 2, escape generator 3.
		_collection.spriteDefinitions = new[] { "SprGameObjectStaticShadow", "SprGameObjectStatic", "SprGameObjectBlock_0", "SprGameObjectEscapeGenerator2" }.Select(n => new tk2dSpriteDefinition { name = n }).ToArray();
		GameObject _goStatic = new GameObject("Static", typeof(tk2dStaticSpriteBatcher));
		GameObject _goShadow = new GameObject("Shadow", typeof(tk2dStaticSpriteBatcher));
		_level.initLevel(_goStatic, _goShadow, _collection);
		_level.createLevel();
		tk2dStaticSpriteBatcher _batch = _goStatic.GetComponent<tk2dStaticSpriteBatcher>();
		Assert.Equal(9, _batch.built.Count);
		Assert.All(_batch.built, s => Assert.Equal(1, s.spriteId));
		Assert.All(_goShadow.GetComponent<tk2dStaticSpriteBatcher>().built, s => Assert.Equal(0, s.spriteId));
		// The first batched sprite sits at y = 1, the top row, while _v3AllGameObjectPosition[0,
		// 0] is at y = -1.
		Assert.Equal(new Vector3(-1, 1, -1), _batch.batchedSprites[0].position);
		Assert.Equal(Vector3.zero, _batch.batchedSprites[1].localScale);   // an empty cell
		Assert.Equal(Vector3.one, _batch.batchedSprites[0].localScale);
		Assert.False(_batch.CheckFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider));

		GameObject _goBlocks = new GameObject("Blocks", typeof(tk2dStaticSpriteBatcher)), _goEscape = new GameObject("Escape", typeof(tk2dStaticSpriteBatcher));
		_level.createLevelBlocksLayer(_goBlocks, _collection);
		_level.createLevelEscapeLayer(_goEscape, _collection);
		foreach (tk2dStaticSpriteBatcher _layer in new[] { _goBlocks.GetComponent<tk2dStaticSpriteBatcher>(), _goEscape.GetComponent<tk2dStaticSpriteBatcher>() })
		{
			Assert.Equal(9, _layer.built.Count);
			Assert.Equal(2, _layer.batchedSprites[2].spriteId);   // a block cell
			Assert.Equal(Vector3.one, _layer.batchedSprites[2].localScale);
			Assert.Equal(Vector3.zero, _layer.batchedSprites[0].localScale);   // no block
			Assert.Equal(3, _layer.batchedSprites[8].spriteId);   // the escape generator
		}
		GameObject _goJewels = new GameObject("Jewels", typeof(tk2dStaticSpriteBatcher));
		_level.createFilledLayer(_goJewels, _collection);
		tk2dStaticSpriteBatcher _jewels = _goJewels.GetComponent<tk2dStaticSpriteBatcher>();
		Assert.Equal(9, _jewels.built.Count);
		Assert.All(_jewels.built, s => Assert.InRange(s.spriteId, 0, 5));
		Assert.True(_jewels.built.Select(s => s.spriteId).Distinct().Count() > 1);   // random jewels, no two in a row the same

		// With a 2 × 2 grid the same centring gives -0.5 and 0.5, since (2 − 1) / 2 = 0.5.
		_level.InitAllPositionsForDesigner(2, 2, _manager._confGame);
		Assert.Equal(new Vector3(-0.5f, -0.5f, -1), _level._v3AllGameObjectPosition[0, 0]);
	}

	[Fact]
	public void GameEditorExportsTheLevelEncrypted()
	{
		AppConfig _app = manager()._confApp;
		GameEditor _editor = new GameObject("Editor").AddComponent<GameEditor>();
		_editor.Init();
		Assert.Equal("{\"_sLevelName\":\"forest\"}", decrypt(_editor.ExportLevelJSON("forest"), _app));
		Assert.Equal("{\"_sLevelName\":\"level0\"}", decrypt(_editor.ExportLevelJSON(string.Empty), _app));
	}

	static string decrypt(string _sText, AppConfig _app)
	{
		using (Aes _aes = Aes.Create())
		{
			// The key is the first _iSecurity / 8 bytes of the SHA-256 of _sSecurity, and the IV
			// is the first 16 bytes of the SHA-256 of _sSecurityVector, used in CBC mode with
			// PKCS7 padding. Spaces are removed so the comparison ignores JSON spacing.
			_aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(_app._sSecurity)).Take(_app._iSecurity / 8).ToArray();
			byte[] _iv = SHA256.HashData(Encoding.UTF8.GetBytes(_app._sSecurityVector)).Take(16).ToArray();
			return Encoding.UTF8.GetString(_aes.DecryptCbc(Convert.FromBase64String(_sText), _iv)).Replace(" ", "");
		}
	}

	[Fact]
	public void WorldPicksAnObstacleByTheDistanceTier()
	{
		Engine.Reset();
		// A fixed seed makes the random picks come out the same on every run.
		UnityEngine.Random.InitState(7);
		GameObject _goGame = new GameObject("Game", typeof(SceneGame), typeof(Game));
		Game _game = _goGame.GetComponent<Game>();
		_game._scrSceneGame = _goGame.GetComponent<SceneGame>();
		World _world = new GameObject("World").AddComponent<World>();
		_world.Init(_game);
		GameObject[] _easy = obstacles("Easy"), _medium = obstacles("Medium"), _hard = obstacles("Hard");
		_world.SetObstacles(ObstacleDiff._eEasy, _easy);
		_world.SetObstacles(ObstacleDiff._eMedium, _medium);
		_world.SetObstacles(ObstacleDiff._eHard, _hard);

		// The travel distance is private, so it is set by reflection before each
		// getObstacleByDistance call.
		FieldInfo _distance = typeof(SceneGame).GetField("_fTravelDistance", BindingFlags.Instance | BindingFlags.NonPublic);
		Func<float, Obstacle> at = d => { _distance.SetValue(_game._scrSceneGame, d); return _world.getObstacleByDistance(); };
		Assert.Contains(at(10f).gameObject, _easy);
		Assert.Contains(at(45f).gameObject, _medium);
		Assert.Contains(at(80f).gameObject, _hard);
		Assert.Contains(at(250f).gameObject, _hard);   // past the top tier the hard ones
		// Sixty picks at 150 m; the first four letters of each name (Easy, Medi or Hard) give its
		// tier, and all three tiers appear.
		var _tiers = Enumerable.Range(0, 60).Select(i => at(150f).name.Substring(0, 4)).Distinct().ToArray();
		Assert.Equal(3, _tiers.Length);
	}

	static GameObject[] obstacles(string _sTier)
	{
		// Two objects per tier, named after the tier plus 1 or 2, each with an Obstacle component.
		return Enumerable.Range(1, 2).Select(i => new GameObject(_sTier + i, typeof(Obstacle))).ToArray();
	}
}
