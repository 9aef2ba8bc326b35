/*
 * Drives the computer batter. Each physics step it works out whether the AI is in control, reads
 * the pitched puck's z speed from the pitcher, and reshapes a capsule trigger to match that speed
 * plus random offsets. When the puck enters the capsule, OnTriggerEnter rolls to have
 * BatterManager swing or take the bat back. The offsets are re-rolled only when the speed changes,
 * and that re-roll also clears takeBackNum, which BatterReactionZone reads.
 */
using UnityEngine;

public class BatterAI : MonoBehaviour
{
	public BatterManager mBatterManager;
	public bool AI_ON = true;

	float preSpd;
	float nowSpd;
	float bureY;
	float bureX;
	public bool batChangeFlg;

	public CapsuleCollider EnemySphereCollider;
	public int takeBackNum;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// In one-player mode the AI bats only while the human is not the attacker; in two-player
		// mode it never bats.
		if(Define.PLAYONE_MODE){
			if(Scene_Main.nowAttackPlayer){
				AI_ON = false;
			}else{
				AI_ON = true;
			}
		}else{
			AI_ON = false;
		}
		nowSpd = mBatterManager.Puck.mPitcherManager.ThrowPowerCheck().z;
		if(preSpd == nowSpd){
			
		}else{
			preSpd = nowSpd;
		
			ChangeBureY();
			ChangeBureX();
		}
		if(Mathf.Abs(nowSpd) > 1.12f){
			batChangeFlg = true;
		}else{
			batChangeFlg = false;
		}
		CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
		// More negative speeds get a taller capsule centered further back. Example: with nowSpd at
		// -3.7 the second branch applies, giving height 4.5, radius 1.3 and center z of -2 plus
		// bureY. Speeds of exactly -4, -3.5, -3 or -2 match no branch and keep the previous shape.
		if(nowSpd < -4.0f){
			CalcManager.mCalcVector3.z = -2.5f + bureY;
			CalcManager.mCalcVector3.x = bureX;
			EnemySphereCollider.height = 5.4f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}else if(nowSpd > -4.0f && nowSpd < -3.5f){
			CalcManager.mCalcVector3.z = -2f + bureY;
			CalcManager.mCalcVector3.x = bureX;
			EnemySphereCollider.height = 4.5f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}else if(nowSpd > -3.5f && nowSpd < -3){
			CalcManager.mCalcVector3.z = -1.3f + bureY;
			CalcManager.mCalcVector3.x = bureX;
			EnemySphereCollider.height = 3.3f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}else if(nowSpd > -3.0f && nowSpd < -2){
			CalcManager.mCalcVector3.z = -0.8f + bureY;
			CalcManager.mCalcVector3.x = bureX;
			EnemySphereCollider.height = 1f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.18f;
		}else if(nowSpd > -2f){
			CalcManager.mCalcVector3.z = -0.5f + bureY;
			CalcManager.mCalcVector3.x = bureX;
			EnemySphereCollider.height = 1f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.0f;
		}
	}

	void OnTriggerEnter(Collider col){
		if(mBatterManager.mBatHitFlg){
			return;
		}
		//操作可能かどうか
		if(!AI_ON){
			return;
		}
		if(col.gameObject.tag == "MyPack"){
			//打つ
			int rand = 0;
			// Range(0, 100) yields 0 to 99, so a chance of 90 swings 90 times in 100, and easy
			// mode lowers this to 85.
			rand = Random.Range(0, 100);

			int chance = 90;

			if(Define.EASY_MODE){
				chance = 85;
			}
			if(rand < chance){
				mBatterManager.Swing();
			}else{
				// Without a swing, a second roll of 0 to 99 pulls the bat back half the time.
				int takeChance = 50;
				int takeRand = Random.Range(0, 100);
				if (takeRand < takeChance) {
				Debug.Log("TakeBack"+rand);
					mBatterManager.TakeBack();
					// takeBackNum counts take-backs since the last re-roll; BatterReactionZone
					// skips its own take-back once it is nonzero.
					takeBackNum++;
				}
			}
			return;
		}
	}

	public void ChangeBureY(){
		takeBackNum = 0;
		// Only the two fastest bands get a wide forward spread, which easy mode widens further;
		// the slower bands all use -0.4 to 0.3.
		if(Define.EASY_MODE){
			if(nowSpd < -4.0f){
				bureY = Random.Range(-0.4f, 10.0f);
			}else if(nowSpd > -4.0f && nowSpd < -3.5f){
				bureY = Random.Range(-0.4f, 8f);
			}else if(nowSpd > -3.5f && nowSpd < -3){
				bureY = Random.Range(-0.4f, 0.3f);
			}else if(nowSpd > -3.0f && nowSpd < -2){
				bureY = Random.Range(-0.4f, 0.3f);
			}else if(nowSpd > -2f){
				bureY = Random.Range(-0.4f, 0.3f);
			}
		}else{
			if(nowSpd < -4.0f){
				bureY = Random.Range(-0.4f, 6.7f);
			}else if(nowSpd > -4.0f && nowSpd < -3.5f){
				bureY = Random.Range(-0.4f, 4.5f);
			}else if(nowSpd > -3.5f && nowSpd < -3){
				bureY = Random.Range(-0.4f, 0.3f);
			}else if(nowSpd > -3.0f && nowSpd < -2){
				bureY = Random.Range(-0.4f, 0.3f);
			}else if(nowSpd > -2f){
				bureY = Random.Range(-0.4f, 0.3f);
			}
		}
	}

	public void ChangeBureX(){
		if(Define.EASY_MODE){
			// Easy mode shifts the capsule sideways by up to 1 unit either way, normal mode by up
			// to 0.2.
			bureX = Random.Range(-1f, 1f);
		}else{
			bureX = Random.Range(-0.2f, 0.2f);
		}
	}
}
