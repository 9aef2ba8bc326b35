/*
 * Applies the material and, when mCreateEffectFlg is set, plays an appear effect enlarged 1.5
 * times, reveals the mesh after 1.2 times that effect's duration and spawns a delete effect scaled
 * by 1.5; otherwise the renderer is shown at once with no effects.
 */
using UnityEngine;
using System.Collections;


public class MainObjectSide : MainObjectBase
{
	
	void Start()
	{
		gameObject.GetComponent<Renderer>().material = mMaterial;



		if (mCreateEffectFlg)
		{
			mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
			mApperEffect.startSize *= 1.5f;
			mApperEffect.Play();
			mApperEffect.transform.parent = this.transform;
			
			StartCoroutine(_ApperMesh( mApperEffect.duration * 1.2f ));

			if (mDeleteEffectPref != null)
			{
				mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position,  mDeleteEffectPref.transform.rotation);
				mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;

				mDeleteEffect.SetEffectMag(1.5f);
			}
		}else{
			gameObject.GetComponent<Renderer>().enabled = true;
		}
	}

	private IEnumerator _ApperMesh( float _waitTime )
	{
		yield return new WaitForSeconds( _waitTime );
		this.gameObject.GetComponent<Renderer>().enabled = true;
	}
}
