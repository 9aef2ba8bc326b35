using UnityEngine;

public class TextColor : MonoBehaviour {

	public Color mColor;

	// Use this for initialization
	void Awake () {
		// Reading .material gives this renderer its own material copy, so only this object's
		// colour changes.
		gameObject.GetComponent<Renderer>().material.color = mColor;
	}
}
