using UnityEngine;

/// <summary>
/// Follows the puck on x and z with the starting offset; y copies the puck's height without offset.
/// </summary>
public class CameraControl : MonoBehaviour {

	public GameObject Pack;

	public Vector3 offset;
	// Use this for initialization
	void Start () {
		Pack = GameObject.FindGameObjectWithTag("MyPack");
		offset = transform.position - Pack.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(Pack.transform.position.x + offset.x, Pack.transform.position.y, Pack.transform.position.z + offset.z);
		
	}
}
