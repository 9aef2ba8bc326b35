/*
 * When a MyPack object enters, its velocity is halved and its rotation frozen, using CalcManager's
 * shared vector as scratch space. For example, a velocity of (4, 0, −6) becomes (2, 0, −3).
 */
using UnityEngine;

public class FoulZone : MonoBehaviour
{
	public void OnTriggerEnter(Collider _collider)
	{
		//当たったオブジェクトがMyPackなら
		if (_collider.gameObject.tag == "MyPack")
		{
			//速度を半分にして判定を抜けないようにする
			CalcManager.mCalcVector3.x = _collider.gameObject.GetComponent<Rigidbody>().velocity.x * 0.5f;
			CalcManager.mCalcVector3.y = _collider.gameObject.GetComponent<Rigidbody>().velocity.y * 0.5f;
			CalcManager.mCalcVector3.z = _collider.gameObject.GetComponent<Rigidbody>().velocity.z * 0.5f;

			_collider.gameObject.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;
			//制約を追加
			_collider.gameObject.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotation;

			_collider.gameObject.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;

			Debug.Log("Foul");
		}
	}


}
