using UnityEngine;

public class GameObjectController : MonoBehaviour {

	public bool mStartVisibleFlg;

	// Use this for initialization
	void Start () {
		// Start runs only on an active object, so this can hide it but never show it.
		gameObject.SetActive( mStartVisibleFlg );
	}
	
	// Update is called once per frame
	void Update () {

	}
}
