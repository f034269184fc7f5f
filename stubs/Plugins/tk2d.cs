// Stand-in for the 2D Toolkit (tk2d) plugin: sprites known by name (no atlas or mesh) and a tile map
// that holds its colliders under renderData.
using System.Collections.Generic;
using UnityEngine;

public abstract class tk2dBaseSprite : MonoBehaviour
{
	// Sprite ids, given to names in the order they are first seen; shared by every sprite.
	private static readonly List<string> names = new List<string>();
	private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

	// Host-only: the current sprite's name, for the example's screen (and set by a scene as the
	// starting sprite).
	public string spriteName;

	[SerializeField]
	private Vector3 _scale = new Vector3(1, 1, 1);

	private BoxCollider2D _boxCollider2D;
	private bool colliderBaseKnown;
	private Vector2 colliderBaseSize;
	private Vector2 colliderBaseCenter;

	/// <summary>
	/// The box collider on this object, sized to the sprite times its scale.
	/// </summary>
	public BoxCollider2D boxCollider2D
	{
		get
		{
			if (_boxCollider2D == null)
				_boxCollider2D = GetComponent<BoxCollider2D>();
			return _boxCollider2D;
		}
	}

	/// <summary>
	/// The sprite's scale; setting it scales the box collider along with the sprite.
	/// </summary>
	public Vector3 scale
	{
		get { return _scale; }
		set
		{
			BoxCollider2D box = boxCollider2D;
			if (box != null)
			{
				if (!colliderBaseKnown)
				{
					// The collider as it is now belongs to the current scale.
					colliderBaseSize = new Vector2(Unscale(box.size.x, _scale.x), Unscale(box.size.y, _scale.y));
					colliderBaseCenter = new Vector2(_scale.x == 0 ? box.center.x : box.center.x / _scale.x, _scale.y == 0 ? box.center.y : box.center.y / _scale.y);
					colliderBaseKnown = true;
				}
				box.size = new Vector2(colliderBaseSize.x * System.Math.Abs(value.x), colliderBaseSize.y * System.Math.Abs(value.y));
				box.center = new Vector2(colliderBaseCenter.x * value.x, colliderBaseCenter.y * value.y);
			}
			_scale = value;
		}
	}

	private static float Unscale(float v, float s)
	{
		return s == 0 ? v : v / System.Math.Abs(s);
	}

	public int GetSpriteIdByName(string name)
	{
		lock (names)
		{
			int id;
			if (!ids.TryGetValue(name, out id))
			{
				id = names.Count;
				names.Add(name);
				ids[name] = id;
			}
			return id;
		}
	}

	public void SetSprite(int newSpriteId)
	{
		lock (names)
		{
			if (newSpriteId >= 0 && newSpriteId < names.Count)
				spriteName = names[newSpriteId];
		}
	}

	/// <summary>
	/// Shows the sprite of that name; every name is taken to be in the collection.
	/// </summary>
	public bool SetSprite(string spriteName)
	{
		SetSprite(GetSpriteIdByName(spriteName));
		return true;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dTileMap : MonoBehaviour
{
	/// <summary>
	/// The object under which the map's colliders live.
	/// </summary>
	public GameObject renderData;
}
