/*
 * Jump object. Start applies the material from SetMaterial, spawns the appear effect at 2.5 times
 * its start size as a child, and creates a delete effect under the pitcher manager at 2.5 times
 * scale. The renderer turns on 1.2 times the appear effect's duration later, e.g. 2.4 s for a 2 s
 * effect.
 */
using UnityEngine;
using System.Collections;

public class MainObjectJump : MainObjectBase
{

    void Start()
    {
        gameObject.GetComponent<Renderer>().material = mMaterial;

        mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
        mApperEffect.startSize *= 2.5f;
        mApperEffect.Play();
        mApperEffect.transform.parent = transform;

        // 透明な時の削除エフェクト
        if (mDeleteEffectPref != null)
        {
            mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position, mDeleteEffectPref.transform.rotation);
            mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
            mDeleteEffect.SetEffectMag(2.5f);
        }
        StartCoroutine(_ApperMesh(mApperEffect.duration * 1.2f));
    }

    /// <summary>
    /// 時間を置いて登場させる
    /// </summary>
    /// <param name="_waitTime">Wait time.</param>
    IEnumerator _ApperMesh(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        this.gameObject.GetComponent<Renderer>().enabled = true;
    }


}
