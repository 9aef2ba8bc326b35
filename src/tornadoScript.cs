/*
 * Switches the tubu material's texture tiling by Leader's StateTime in a 2-second cycle: 1×1 below
 * 0.3 s and from 1.4 s onward, and 2×2 in between.
 */
using UnityEngine;

public class tornadoScript : MonoBehaviour {
	public Material tubu;
	public EffectTemplate Leader;
	private int size;
	private float stateTime;

	// Use this for initialization
	void Start () {
		size = 1;

	}
	
	// Update is called once per frame
	void Update () {
		stateTime = Leader.StateTime;
		if (stateTime % 2.0f >= 1.4f) {
			tubu.mainTextureScale = new Vector2(1f, 1f); 
		} else if (stateTime % 2.0f >= 0.3f) {
			tubu.mainTextureScale = new Vector2(2f, 2f); 
		} else {
			tubu.mainTextureScale = new Vector2(1f, 1f); 
		}
	}
}
