/*
 * Uses the same appear sequence as the pole object, but the delayed reveal also turns on every
 * renderer in mRollObj, and the delete effect is scaled by 2.5 through SetEffectMag.
 */
using UnityEngine;
using System.Collections;

public class MainObjectRoll : MainObjectBase
{

	public Renderer[] mRollObj;
	public Transform mRollCenter;

	Vector3 mDefPos;

	void Start()
	{
		gameObject.GetComponent<Renderer>().material = mMaterial;

		mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
		mApperEffect.Play();
		mApperEffect.transform.parent = this.transform;
		StartCoroutine(_ApperMesh( mApperEffect.duration * 1.2f ));

		if (mDeleteEffectPref != null)
		{
			mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position,  mDeleteEffectPref.transform.rotation);
			mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;

			mDeleteEffect.SetEffectMag(2.5f);
		}
		
	}

	private IEnumerator _ApperMesh( float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		this.gameObject.GetComponent<Renderer>().enabled = true;

		// mRollObj must be assigned; an empty array is fine, but a null entry would throw here and
		// leave later entries hidden.
		for (int i =0; i<mRollObj.Length; i++) mRollObj[i].enabled = true;
	}
}
