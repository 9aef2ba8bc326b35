/*
 * Applies the assigned material, spawns an appear effect parented to this object and, if a delete
 * effect prefab is set, one under the pitcher manager, then reveals the mesh after 1.2 times the
 * appear effect's duration.
 */
using UnityEngine;
using System.Collections;

public class MainObjectPole : MainObjectBase
{

	void Start()
	{
		gameObject.GetComponent<Renderer>().material = mMaterial;

		mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
		mApperEffect.Play();
		mApperEffect.transform.parent = this.transform;
		if (mDeleteEffectPref != null)
		{
			mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position,  mDeleteEffectPref.transform.rotation);
			mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
		}
		StartCoroutine(_ApperMesh( mApperEffect.duration * 1.2f ));
	}

	private IEnumerator _ApperMesh( float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		this.gameObject.GetComponent<Renderer>().enabled = true;
	}


}
