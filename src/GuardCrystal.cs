/*
 * Plays the BB_HRBAR_SUB sound effect each time an object tagged MyPack collides with this one.
 */
using UnityEngine;

//パック接触時に効果音を出すクラス
public class GuardCrystal : MonoBehaviour
{
	//横棒の当たり判定
	void OnCollisionEnter(Collision col)
	{
		//接触した相手のタグがパックだったら
		if (col.gameObject.tag == "MyPack")
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_HRBAR_SUB, false, 0f, 1f);
		}
	}
}
