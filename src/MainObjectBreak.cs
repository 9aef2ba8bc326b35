/*
 * Two-step breakable crystal driven by mBreakFlg. At 0 it is intact. The first collision shows the
 * cracked mesh and sets 1. Leaving that collision sets 2 and turns the collider into a trigger.
 * The next trigger entry hides both meshes, plays the break particles and sound, sets 3, and
 * destroys the object 5 s later. The handlers take no parameters, so any colliding object advances
 * the state. Start applies the material to every mesh and shows mObject[0] after the appear
 * effect.
 */
using UnityEngine;
using System.Collections;

public class MainObjectBreak : MainObjectBase {

    public MeshCollider mCollider;
    public GameObject[] mObject;
    public ParticleSystem mBreakEffect;
    private int mBreakFlg;
    public Material[] mBreakEffectMaterials;
    // Use this for initialization
    public void Start()
    {
        for (int i = 0; i < mObject.Length; i++)
        {
            mObject[i].GetComponent<Renderer>().material = mMaterial;
        }
        mBreakFlg = 0;
        mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
        mApperEffect.Play();
        mApperEffect.transform.parent = transform;

        // 透明な時の削除エフェクト
        if (mDeleteEffectPref != null)
        {
            mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position, mDeleteEffectPref.transform.rotation);
            mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
        }

        StartCoroutine(_ApperMesh(mApperEffect.duration * 1.2f));

        // ひび割れバグ防止
        if (PuckStatusManager.CheckSpecialAbility(
            PuckStatusManager.SPECIAL_ABILITY.BREAK_CLYSTAL) == true)
        {
            // With BREAK_CLYSTAL active the crystal starts at state 2 with a trigger collider, so
            // the first touch shatters it directly.
            mCollider.isTrigger = true;
            mBreakFlg = 2;
        }

    }

    /// <summary>
    /// 時間を置いて登場させる
    /// </summary>
    /// <param name="_waitTime">Wait time.</param>
    IEnumerator _ApperMesh(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        mObject[0].GetComponent<Renderer>().enabled = true;
    }

    public void OnCollisionExit()
    {

        if (mBreakFlg == 1)
        {
            mBreakFlg++;
            mCollider.isTrigger = true;
        }
    }

    public void OnCollisionEnter()
    {
        if (mBreakFlg == 0)
        {
            mObject[0].SetActive(false);
            mObject[1].SetActive(true);
            mBreakFlg++;
        }
    }


    public void OnTriggerEnter()
    {
        if (mBreakFlg == 2)
        {
            mObject[0].SetActive(false);
            mObject[1].SetActive(false);
            mCollider.enabled = false;
            mBreakEffect.Play();
            // Clearing the flag makes any later ObjectDestroy() call do nothing, leaving removal
            // to the timed destroy below.
            mDeleteEffectFlg = false;
            StartCoroutine(ObjectDestroy(5.0f));
            SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CRYSTAL_BREAK, false, 0.0f, 1.0f);
            mBreakFlg++;
        }
    }

}
