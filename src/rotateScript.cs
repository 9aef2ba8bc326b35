/*
 * Spins its transform around Y by a random 3 to 5 degrees each frame while the parent's
 * TrailScript is active. After tornadoDestroy it spins only when rotateON is set.
 */
using UnityEngine;

public class rotateScript : MonoBehaviour {
    private GameObject oya;
	private int flg;
	public bool rotateON = false;

	// Use this for initialization
	void Start () {
		oya = this.gameObject.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		flg = oya.GetComponent<TrailScript>().destroyFlg;
		if (flg == 0)
		{
			transform.localEulerAngles += new Vector3 (0, Random.Range (3f, 5f), 0);
		} else if(rotateON) {
			transform.localEulerAngles += new Vector3 (0, Random.Range (3f, 5f), 0);
		}
	}
}
