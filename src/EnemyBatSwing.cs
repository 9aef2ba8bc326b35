/*
 * Drives the computer batter. Each frame it reads the pitch's z power, then reshapes and moves the
 * capsule trigger to match a speed band. When a MyPack object enters that trigger while the
 * computer is batting, it sets the bat's swing flags, but only if EnemySwingAI has armed swiflg.
 */
using UnityEngine;

public class EnemyBatSwing : StateBaseClass
{
	//バット管理オブジェクト格納
	public MainObjectMyBat mMybat;

	//MyPuck管理オブジェクト格納
	public MainObjectMyPuck mMyPuck;

	public CapsuleCollider EnemySphereCollider;

	//スイングフラグ
	public bool swiflg;

	//速さによって誤差を変える
	float bure;

	/// <summary>
	/// preSpd holds the last speed seen, so a new random offset is drawn only when the speed
	/// changes, not on every frame.
	/// </summary>
	float preSpd;
	float nowSpd;
	
	public bool batChangeFlg;

	void Start()
	{
		swiflg = false;
    }

	void Update()
	{
		nowSpd = mMyPuck.mPitcherManager.ThrowPowerCheck().z;
		if(preSpd == nowSpd)
		{
			//速さに変化なし
		}
		else
		{
			preSpd = nowSpd;

			//速さの変化に合わせて誤差を変える
			ChangeBure();
		}

		// The shared CalcManager vector is reset here and reused as scratch space for the collider
		// centre.
		CalcManager.mCalcVector3 = CalcManager.mVector3Zero;

		//速さが1未満違う場合はコライダーのサイズを変える
		if(Mathf.Abs(nowSpd) > 1.12f)
		{
            batChangeFlg = true;
		}
		else
		{
			batChangeFlg = false;
        }

		Debug.Log("nowSpd" + nowSpd);

		// Speeds are negative. Faster (more negative) pitches get a taller capsule centred further
		// along −z; for example, −4.5 gives height 5.4 and centre z −2.5 + bure. A speed exactly
		// on a boundary such as −4.0 matches no branch, so the collider keeps its previous shape.
		if(nowSpd < -4.0f)
		{
            CalcManager.mCalcVector3.x = -2.4f;
			CalcManager.mCalcVector3.y = 0.0f;
			CalcManager.mCalcVector3.z = -2.5f + bure;

			EnemySphereCollider.height = 5.4f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}
		else if(nowSpd > -4.0f && nowSpd < -3.5f)
		{
            CalcManager.mCalcVector3.x = -2.4f;
			CalcManager.mCalcVector3.y = 0.0f;
			CalcManager.mCalcVector3.z = -2.0f + bure;
			EnemySphereCollider.height = 4.5f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}
		else if(nowSpd > -3.5f && nowSpd < -3.0f)
		{
            CalcManager.mCalcVector3.x = -2.4f;
			CalcManager.mCalcVector3.y = 0.0f;
			CalcManager.mCalcVector3.z = -1.3f + bure;
			EnemySphereCollider.height = 3.3f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.3f;
		}
		else if(nowSpd > -3.0f && nowSpd < -2.0f)
		{
            CalcManager.mCalcVector3.x = -2.4f;
			CalcManager.mCalcVector3.y = 0.0f;
			CalcManager.mCalcVector3.z = -0.8f + bure;
			EnemySphereCollider.height = 1.0f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.18f;
		}
		else if(nowSpd > -2.0f)
		{
            CalcManager.mCalcVector3.x = -2.4f;
			CalcManager.mCalcVector3.y = 0.0f;
			CalcManager.mCalcVector3.z = -0.5f + bure;
			EnemySphereCollider.height = 1.0f;
			EnemySphereCollider.center = CalcManager.mCalcVector3;
			EnemySphereCollider.radius = 1.0f;
		}
	}


	//トリガー初期化
	void OnTriggerEnter(Collider col)
	{
		//コンパイルフラッグ
		if (Define.PLAYONE_MODE)
		{
			//ボールが当たったら
			if (col.gameObject.tag == "MyPack" && !Scene_Main.nowAttackPlayer)
			{
				// swiflg decides whether this contact becomes a swing; EnemySwingAI sets it
				// beforehand.
				if (swiflg)
				{
					mMybat.mEnemySwingFlg = true;
					mMybat.mBatSwingFlg = true;
				}
			}
		}
	}

	public void EnemySwingAI()
	{
		int rand = 0;
		// rand runs from 0 to 99, so rand < chance swings chance percent of the time: 90 normally,
		// 85 in EASY_MODE.
		rand = Random.Range(0,100);
		int chance = 90;
		if(Define.EASY_MODE)
		{
			//デバッグ用簡単モード
            chance = 85;
		}
		else
		{
			//最高難易度
			chance = 90;
		}

		// Both swing directions use the same chance.
		if(mMybat.mBatManager.SwingDirection)
		{
			//裏
			if(rand < chance)
			{
				swiflg = true;
			}
			else
			{
				swiflg = false;
			}
		}
		else
		{
			//表
			if(rand < chance)
			{
				swiflg = true;
			}
			else
			{
				swiflg = false;
			}
		}
		
	}

	public void ChangeBure()
	{

		// The fastest bands draw a wide, forward-biased offset (up to 5.0 below −4); slower bands
		// get only ±0.1 of jitter.
		if(nowSpd < -4.0f)
		{
            bure = Random.Range(-0.1f, 5.0f);

		}
		else if(nowSpd > -4.0f && nowSpd < -3.5f)
		{
			bure = Random.Range(-0.1f, 4.0f);
		}
		else if(nowSpd > -3.5f && nowSpd < -3.0f)
		{
			bure = Random.Range(-0.1f, 0.1f);
		}
		else if(nowSpd > -3.0f && nowSpd < -2.0f)
		{
			bure = Random.Range(-0.1f, 0.1f);
		}
		else if(nowSpd > -2.0f)
		{
			bure = Random.Range(-0.1f, 0.1f);
		}

	}

}
