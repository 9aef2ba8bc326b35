/*
 * A bumper that speeds up the puck on contact and pulses its mesh. OnCollisionEnter boosts the
 * puck and starts the pulse. Update then drives mScaleTime up and back down, scaling the mesh's
 * local position from the defaults saved in Start.
 */
using UnityEngine;
using System.Collections;

public class BumperBar : MainObjectBase
{
	private float BUMPER_POWER = 20f;
	
	public GameObject mMesh;
	float mScaleTime;

	bool mScaleFlg;
	float SCALE_TIME = 0.2f;
	float EFFECT_SCALE = 0.02f;
	
	Vector3 mObjScale;
	Vector3 mObjDefScale;
	Vector3 mObjPos;
	Vector3 mObjDefPos;
	// Use this for initialization
	void Start ()
	{
		mScaleTime = 0f;

		if(mDeleteEffectPref != null){
			mDeleteEffect = Instantiate(mDeleteEffectPref,
			                                             transform.position,
			                                             mDeleteEffectPref.transform.rotation);
			mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
			mDeleteEffect.SetEffectMag(1.3f);
		}
		//バーのスケール取得
		mObjDefScale = mMesh.transform.localScale;
		mObjDefPos = mMesh.transform.localPosition;
	}

	IEnumerator _ApperMesh(float _waitTime)
	{
		yield return new WaitForSeconds(_waitTime);

		//可視化
		mMesh.GetComponent<Renderer> ().enabled = true;
	}

	void Update ()
	{
		base.Update();
		//拡大演出中
		if(mScaleFlg)
		{
			// mScaleTime runs at twice real time up to SCALE_TIME of 0.2, so each half of the
			// pulse lasts about 0.1 s.
			mScaleTime += Time.deltaTime * 2;
			if( mScaleTime > SCALE_TIME){
				mScaleTime = SCALE_TIME;
				mScaleFlg = false;
			}
		}else {			//縮小演出中
			
			if( mScaleTime > 0){
				mScaleTime -= Time.deltaTime * 2; 
				if( mScaleTime < 0){
					mScaleTime = 0;
				}
			}
		}
		// At the peak the factor is 1 - 0.02 = 0.98, so the mesh sits at 98 percent of its default
		// local position.
		mObjScale = mObjDefScale * (1f + EFFECT_SCALE * (-mScaleTime / SCALE_TIME));
		mObjPos = mObjDefPos * (1f + EFFECT_SCALE * (-mScaleTime / SCALE_TIME));
		mMesh.transform.localPosition = mObjPos;
	}
	
	void OnCollisionEnter(Collision col) {
		if (col.rigidbody != null
		   && col.gameObject.tag == "MyPack") {
			// Velocity is scaled by 1.2 and then its y part is dropped through the shared
			// CalcManager vector, so (5, 1, -3) becomes (6, 0, -3.6).
			col.rigidbody.velocity *= 1.2f;
			CalcManager.mCalcVector3 = col.rigidbody.velocity;
			CalcManager.mCalcVector3.y = 0;
			col.rigidbody.velocity = CalcManager.mCalcVector3;
				
			mMesh.transform.localScale = mObjDefScale;
			mScaleTime = 0;
			mScaleFlg = true;

			SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BB_BUMPER2, false, 0.0f, 1f);
		}
	}
}
