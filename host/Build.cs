using UnityEngine;

/// <summary>
/// Helpers that build scene objects in code, as the editor would: objects named after the fields
/// that hold them, blank sprites, buttons named after the message they send.
/// </summary>
static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.SetParent(parent.transform, false); }
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(this GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static GameObject Sprite(string name, GameObject parent, float x = 0f, float y = 0f, string sprite = null, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, active);
		go.Add<tk2dSprite>().SetSprite(sprite ?? name);
		return go;
	}

	/// <summary>A tk2d button with its sprite, collider and controller, sending message to target.</summary>
	public static tk2dButtonController Button(string message, GameObject target, GameObject parent, float x = 0f, float y = 0f, string sprite = null)
	{
		GameObject go = Sprite(message, parent, x, y, sprite);
		go.Add<BoxCollider>().size = new Vector3(100f, 100f, 1f);
		tk2dButton button = go.Add<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return go.Add<tk2dButtonController>();
	}
}
