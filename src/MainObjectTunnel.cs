/*
 * Spawns an appear effect enlarged 3.5 times and parented to this object, reveals the mesh after
 * 1.2 times that effect's duration and, if a delete effect prefab is set, creates it under the
 * pitcher manager scaled by 3.5.
 */
using UnityEngine;
using System.Collections;

public class MainObjectTunnel : MainObjectBase
{

	void Start()
	{
		gameObject.GetComponent<Renderer>().material = mMaterial;
		
		mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
		mApperEffect.startSize *= 3.5f;
		mApperEffect.Play();
		mApperEffect.transform.parent = this.transform;
		StartCoroutine(_ApperMesh( mApperEffect.duration * 1.2f ));

		if (mDeleteEffectPref != null)
		{
			mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position,  mDeleteEffectPref.transform.rotation);
			mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;

			mDeleteEffect.SetEffectMag(3.5f);
		}

	}

	private IEnumerator _ApperMesh( float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		this.gameObject.GetComponent<Renderer>().enabled = true;
	}
}
