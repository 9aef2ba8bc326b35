/*
 * A trigger zone that may make the computer batter take the bat back when the puck enters it.
 */
using UnityEngine;

public class BatterReactionZone : MonoBehaviour {
	
	public BatterManager mBatterManager;
	// Use this for initialization
	void Start () {
		
	}
	

	void OnTriggerEnter(Collider col){
		//操作可能かどうか
		if(!mBatterManager.mBatterAI.AI_ON){
			return;
		}
		if(col.gameObject.tag == "MyPack" && !mBatterManager.mSwingFlg && !mBatterManager.mBatHitFlg){
			//打つ
			int rand = 0;
			rand = Random.Range(0, 100);
			int chance = 30;
			// The chance is 30 in 100, and it applies only if BatterAI has not taken back since
			// its offsets were last re-rolled.
			if(rand < chance && mBatterManager.mBatterAI.takeBackNum == 0){
				mBatterManager.TakeBack();
			}
		}
	}
}
