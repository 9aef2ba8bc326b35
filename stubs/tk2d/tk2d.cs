// Stand-in for 2D Toolkit (tk2d): sprites that keep a sprite name from a collection of blank
// placeholder sprites, a sliced sprite, a text mesh, the 2D camera and a button that sends its
// message to its target when it is tapped. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named set of sprites. The art is not here, so every name asked for is a blank sprite of
/// spriteSize pixels.
/// </summary>
public class tk2dSpriteCollectionData : Object
{
	readonly List<string> mSpriteNames = new List<string>();
	public Vector2 spriteSize = new Vector2(100f, 100f);

	public tk2dSpriteCollectionData(string name) { this.name = name; }

	public int GetSpriteIdByName(string spriteName)
	{
		int id = mSpriteNames.IndexOf(spriteName);
		if (id < 0) { id = mSpriteNames.Count; mSpriteNames.Add(spriteName); }
		return id;
	}

	public string GetSpriteName(int id) { return id >= 0 && id < mSpriteNames.Count ? mSpriteNames[id] : ""; }

	internal static readonly tk2dSpriteCollectionData Default = new tk2dSpriteCollectionData("Default");
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData mCollection;
	[SerializeField] int mSpriteId;
	[SerializeField] Color mColor = Color.white;
	[SerializeField] Vector3 mScale = Vector3.one;

	public tk2dSpriteCollectionData Collection { get { return mCollection ?? tk2dSpriteCollectionData.Default; } }

	public Color color { get { return mColor; } set { mColor = value; } }
	public Vector3 scale { get { return mScale; } set { mScale = value; } }
	public int spriteId { get { return mSpriteId; } set { mSpriteId = value; } }

	public void SetSprite(string spriteName) { mSpriteId = GetSpriteIdByName(spriteName); }

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		mCollection = newCollection;
		mSpriteId = newSpriteId;
	}

	public int GetSpriteIdByName(string spriteName) { return Collection.GetSpriteIdByName(spriteName); }

	public string GetTextureName() { return Collection.GetSpriteName(mSpriteId); }

	public Bounds GetBounds()
	{
		Vector2 size = Collection.spriteSize;
		return new Bounds(Vector3.zero, new Vector3(size.x * mScale.x, size.y * mScale.y, 0f));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(100f, 100f);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

/// <summary>The 2D camera; its Camera sits beside it on the same object.</summary>
public class tk2dCamera : MonoBehaviour { }

/// <summary>
/// A button: a tap shows the down sprite, sends messageName to targetObject, then shows the up
/// sprite again.
/// </summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public string buttonDownSprite = "";
	public string buttonUpSprite = "";
	public string buttonPressedSprite = "";

	int mDownId = -1;
	int mUpId = -1;

	public void UpdateSpriteIds()
	{
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite == null) { return; }
		mDownId = buttonDownSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonDownSprite) : -1;
		mUpId = buttonUpSprite.Length > 0 ? sprite.GetSpriteIdByName(buttonUpSprite) : -1;
	}

	/// <summary>What tk2d does when a touch lands on the button's collider and lifts.</summary>
	public void Tap()
	{
		UpdateSpriteIds();
		tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null && mDownId >= 0) { sprite.spriteId = mDownId; }
		if (targetObject != null && messageName.Length > 0) { targetObject.SendMessage(messageName); }
		if (sprite != null && mUpId >= 0) { sprite.spriteId = mUpId; }
	}
}
