// Stand-in for 2D Toolkit's sprites, camera, sprite collections and static batcher: art is blank, so a sprite
// keeps its sprite's name and colour, a collection looks its sprites up by name, a batcher keeps what it is given.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	/// <summary>The id (index) of the sprite with that name; -1 where the collection has none.</summary>
	public int GetSpriteIdByName(string name)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
				return i;
		Debug.LogError("tk2dSpriteCollectionData: no sprite named " + name);
		return -1;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public string spriteName = string.Empty;
	public Color color = Color.white;

	public void SetSprite(string name) { spriteName = name; }
	public void SetSprite(int id)
	{
		spriteName = Collection != null && id >= 0 && id < Collection.spriteDefinitions.Length ? Collection.spriteDefinitions[id].name : "" + id;
	}
	public int spriteId
	{
		get { return Collection == null ? -1 : Array.FindIndex(Collection.spriteDefinitions, d => d.name == spriteName); }
		set { SetSprite(value); }
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);
}

public class tk2dCameraSettings
{
	public float orthographicPixelsPerMeter = 100f;
}

public class tk2dCamera : MonoBehaviour
{
	public tk2dCameraSettings CameraSettings = new tk2dCameraSettings();
	public int nativeResolutionHeight = 640;
}

[Serializable]
public class tk2dBatchedSprite
{
	public string name = string.Empty;
	public int spriteId;
	public tk2dSpriteCollectionData spriteCollection;
	public Matrix4x4 relativeMatrix = Matrix4x4.identity;
	public Vector3 localScale = Vector3.one;
	public Vector3 baseScale = Vector3.one;
	public Color color = Color.white;

	public Vector3 position
	{
		get { return relativeMatrix.position; }
		set { relativeMatrix.position = value; }
	}
}

public class tk2dStaticSpriteBatcher : MonoBehaviour
{
	[Flags]
	public enum Flags { None = 0, GenerateCollider = 1, FlattenDepth = 2, SortToCamera = 4 }

	public tk2dBatchedSprite[] batchedSprites;
	public tk2dSpriteCollectionData spriteCollection;
	Flags _flags = Flags.GenerateCollider;
	/// <summary>The sprites the last Build took in, the empty places left out.</summary>
	public readonly List<tk2dBatchedSprite> built = new List<tk2dBatchedSprite>();

	public void SetFlag(Flags flag, bool value) { _flags = value ? _flags | flag : _flags & ~flag; }
	public bool CheckFlag(Flags flag) { return (_flags & flag) != 0; }

	public void Build()
	{
		built.Clear();
		if (batchedSprites != null)
			foreach (tk2dBatchedSprite s in batchedSprites)
				if (s != null)
					built.Add(s);
	}
}
