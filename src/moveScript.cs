/*
 * Animates one trail ring. It shrinks the x and z scale by a speed that starts at 0.023 and falls
 * by 0.0007 per frame to a floor of 0.005. Once the TrailScript two levels up sets destroyFlg, it
 * grows them instead, by a speed that rises 0.03 per frame. dest is destroyed once x reaches zero
 * while shrinking, or reaches length while growing.
 */
using UnityEngine;

public class moveScript : MonoBehaviour {

    public Transform Trans;
	private Vector3 nowT;
	private float tornadoSpeed;
	public GameObject dest;
    private GameObject oya;
	public TrailRenderer trail;
	public float length;
	private int flg;

	// Use this for initialization
	void Start () {
		trail.startWidth = Random.Range(0.04f, 0.05f);
		trail.endWidth = Random.Range(0.04f, 0.05f);

		tornadoSpeed = 0.023f;
		// Requires this object to sit two levels below the object that carries TrailScript.
		oya = this.gameObject.transform.parent.gameObject.transform.parent.gameObject;
		// Y scale is 0, and only x and z change after this.
		transform.localScale = new Vector3(Random.Range(0.3f, 0.65f),0,Random.Range(0.3f, 0.65f));
        transform.localEulerAngles = new Vector3(0, Random.Range(0f,360f), 0);
		nowT = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		flg = oya.GetComponent<TrailScript>().destroyFlg;
		if (flg == 0)
		{
			if (nowT.x <= 0) {
				Destroy (dest);
			}
			trail.startWidth += 0.0005f;
			trail.endWidth += 0.0005f;
			if (tornadoSpeed > 0.005f) {
				tornadoSpeed -= 0.0007f;
			} else {
				tornadoSpeed = 0.005f;
			}

			nowT -= new Vector3 (tornadoSpeed, 0, tornadoSpeed);
			Trans.localScale = nowT;
		} else {
			if (nowT.x >= length) {
				Destroy (dest);
			}
			trail.time = 0.1f;
			trail.startWidth += 0.0005f;
			trail.endWidth += 0.0005f;
			tornadoSpeed += 0.03f;
			nowT += new Vector3 (tornadoSpeed, 0,tornadoSpeed);
			Trans.localScale = nowT;
		}
	}
}
