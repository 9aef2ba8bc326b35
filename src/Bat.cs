/*
 * Drives a physics bat. Swing and TakeBack apply opposite yaw impulses, and Update pins the
 * rigidbody to rotate only about y. A "swing" trigger drops the bat onto its non-colliding layer,
 * and a "swingstop" trigger ends the swing. A collision with "MyPack" records the hit on
 * BatterManager, spawns a hit effect and switches the puck's colliders over to foul judging.
 */
using UnityEngine;

public class Bat : MonoBehaviour 
{
	public BatterManager mBatterManager;
	public int BAT_POWER;
	public GameObject batStop;
	public GameObject batSwing;

	public MeshRenderer mesh;
	public Rigidbody rigid;


	void Start(){
		// Raises Unity's angular speed cap so the impulse torque from Swing is not clipped.
		rigid.maxAngularVelocity = 1000.0f;

	}
	void  Update()
	{
		// Every frame the x and z spin are zeroed and the rotation is rebuilt from only its y and
		// w parts.
		rigid.angularVelocity = new Vector3(0.0f,rigid.angularVelocity.y,0.0f);
		rigid.rotation = new Quaternion(0.0f,rigid.rotation.y,0.0f,rigid.rotation.w);
	}

	public void Swing()
	{
		// Restores the Bat layer, since hits and "swing" triggers leave the bat on BatNone.
		ChangeBat();
		mBatterManager.mSwingFlg = true;
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		rigid.centerOfMass = CalcManager.mVector3Zero;
		// The sign of BAT_POWER sets the swing direction. Motion is zeroed first so the swing
		// starts from rest.
		rigid.AddTorque(Vector3.up * BAT_POWER, ForceMode.Impulse);
	}

	public void TakeBack()
	{
		mBatterManager.mTakeBackFlg = true;
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		// A fixed 800 impulse is applied opposite to BAT_POWER's sign. A BAT_POWER of 0 falls to
		// the -800 branch.
		if(BAT_POWER<0){
			rigid.centerOfMass = CalcManager.mVector3Zero;
			rigid.AddTorque(Vector3.up * 800, ForceMode.Impulse);
		}else{
			rigid.centerOfMass = CalcManager.mVector3Zero;
			rigid.AddTorque(Vector3.up * -800, ForceMode.Impulse);
		}
	}

	public void Stop()
	{
		rigid.angularVelocity = Vector3.zero;
		rigid.velocity = Vector3.zero;
		// After the physics spin stops, the local y rotation is tweened back to 0 over 0.02
		// seconds.
		iTween.RotateTo(gameObject, iTween.Hash("y", 0, "time", 0.02f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
		mBatterManager.mSwingFlg = false;
		mBatterManager.mTakeBackFlg = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "swing")
		{
			SetNoneBat();
		}
		if(col.gameObject.tag == "swingstop")
		{
			Stop();
			// The bat is hidden at the stop zone only after it has hit the puck.
			if(mBatterManager.mBatHitFlg){
				mBatterManager.HiddenBat();
			}
		}
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "MyPack")
		{
			SetNoneBat();
			mBatterManager.ShowBar();

			// The effect is placed at the first contact point, parented to the field anchor, then
			// shifted by 1 on y and z through the shared CalcManager vector, which is overwritten
			// here.
			GameObject obj = Instantiate(mBatterManager.BatHitEffect, col.contacts[0].point, gameObject.transform.rotation);
			obj.transform.parent = mBatterManager.mEffectController.FieldEffectAnchor.transform;
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = 1.0f;
			CalcManager.mCalcVector3.z = 1.0f;
			obj.transform.position += CalcManager.mCalcVector3;
			mBatterManager.mBatHitFlg = true;
			mBatterManager.OutHoleCollider.SetActive(true);

			//　ファウル打ちだった場合は投球判定は無し
			mBatterManager.Puck.ThrowFlg = false;
			//　キャッチ判定を無しにする
			mBatterManager.Puck.CatchCollider.SetActive(false);
			//　ファウル判定を有りにする
			mBatterManager.Puck.FoulCollider.SetActive(true);

		}
	}

	public void ChangeBat()
	{
			// Every branch calls SetNormalBat, so the result is the Bat layer whatever the flags
			// are.
			if(!mBatterManager.mBatterAI.batChangeFlg) //基底クラスでbatでないときはリターン
			{
				SetNormalBat();
			}
			else if(Define.PLAYONE_MODE)
			{
				SetNormalBat();
			}else if(Define.EASY_MODE)
			{
				SetNormalBat();
			}
			else
			{
				SetNormalBat();
			}


	}

	public void SetNormalBat()
	{
		gameObject.layer = 21;//Bat
	}
	public void SetNoneBat()
	{
		gameObject.layer = 28; //BatNone
	}

	public void Pop()
	{
		mesh.enabled = true;
	}

	public void Hidden()
	{
		// The hidden bat is also moved to BatNone so it cannot collide while invisible.
		SetNoneBat();
		mesh.enabled = false;
	}


}
