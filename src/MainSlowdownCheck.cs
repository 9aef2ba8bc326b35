/*
 * Slows any entering object tagged MyPack to 1% of its velocity, so (10, 0, 20) becomes (0.1, 0,
 * 0.2).
 */
using UnityEngine;

public class MainSlowdownCheck : MonoBehaviour {

	/// <summary>
	/// 範囲内にいるか見る
	/// </summary>
	/// <param name="_collider">_collider.</param>
	public void OnTriggerEnter(Collider _collider){	
		// Other tags are ignored; a tagged object needs a Rigidbody.
		if ( _collider.gameObject.tag == "MyPack") {
			// 速度を1%に落とす
			CalcManager.mCalcVector3.x = _collider.gameObject.GetComponent<Rigidbody>().velocity.x * 0.01f;
			CalcManager.mCalcVector3.y = _collider.gameObject.GetComponent<Rigidbody>().velocity.y * 0.01f;
			CalcManager.mCalcVector3.z = _collider.gameObject.GetComponent<Rigidbody>().velocity.z * 0.01f;
			_collider.gameObject.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;
		}
	}
}
