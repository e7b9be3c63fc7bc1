// Stand-in for 2D Toolkit (tk2d): sprites and sprite collections. A sprite keeps its collection, sprite id,
// colour, alpha and scale, and keeps the mesh of its MeshFilter sized as the sprite would be drawn (nothing
// is drawn), so renderer bounds follow it; sliced and tiled sprites keep dimensions and borders, clipped
// sprites their clip rectangle.
using UnityEngine;

/// <summary>One sprite of a collection: its name and the bounds of its mesh.</summary>
[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name = "";
	public Vector3 boundsCenter = Vector3.zero;
	public Vector3 boundsSize = Vector3.one;

	public Bounds GetBounds()
	{
		return new Bounds(boundsCenter, boundsSize);
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	/// <summary>The index of the sprite with that name, or defaultValue when there is none.</summary>
	public int GetSpriteIdByName(string name, int defaultValue)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name) return i;
		return defaultValue;
	}
}

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class tk2dBaseSprite : MonoBehaviourAG
{
	// The sprite shown when there is no collection or the id is not in it: missing art is blank.
	static readonly tk2dSpriteDefinition blank = new tk2dSpriteDefinition();

	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int _spriteId;
	[SerializeField] Color _color = Color.white;
	[SerializeField] Vector3 _scale = Vector3.one;
	Mesh _mesh;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; UpdateMesh(); } }
	public int spriteId { get { return _spriteId; } set { _spriteId = value; UpdateMesh(); } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; UpdateMesh(); } }

	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (collection == null || _spriteId < 0 || _spriteId >= collection.spriteDefinitions.Length || collection.spriteDefinitions[_spriteId] == null)
				return blank;
			return collection.spriteDefinitions[_spriteId];
		}
	}

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		return collection == null ? defaultValue : collection.GetSpriteIdByName(name, defaultValue);
	}

	public void SetAlpha(float alpha)
	{
		_color.a = alpha;
	}

	void Awake()
	{
		UpdateMesh();
	}

	/// <summary>The mesh's bounds before scale.</summary>
	protected virtual Bounds UnscaledBounds { get { return CurrentSprite.GetBounds(); } }

	/// <summary>Sizes this sprite's own mesh (made on first use) as drawn: its bounds times scale.</summary>
	protected void UpdateMesh()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter == null) return;
		if (_mesh == null) filter.sharedMesh = _mesh = new Mesh();
		Bounds b = UnscaledBounds;
		Vector3 size = Vector3.Scale(b.size, _scale);
		_mesh.bounds = new Bounds(Vector3.Scale(b.center, _scale), new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50, 50);
	// Borders are fractions of the sprite's size.
	public float borderLeft = 0.2f, borderRight = 0.2f;

	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; UpdateMesh(); } }
	protected override Bounds UnscaledBounds { get { return new Bounds(Vector3.zero, _dimensions); } }
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50, 50);

	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; UpdateMesh(); } }
	protected override Bounds UnscaledBounds { get { return new Bounds(Vector3.zero, _dimensions); } }
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	// The visible part in the sprite's own 0..1 coordinates.
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}
