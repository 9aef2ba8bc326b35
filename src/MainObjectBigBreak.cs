/*
 * Multi-hit crystal. The first MyPack collision swaps the intact mesh mObject[0] for the cracked
 * mObject[1], and each later hit counts up until BreakNum is reached. At that point the cracked
 * mesh is hidden, the collider becomes a trigger, a break sound plays and a break effect spawns
 * under the field effect anchor. Every frame, the intact state is restored while the assigned puck
 * reports it is out. The delete effect is parented to the same anchor at twice the size.
 */
using UnityEngine;
using System.Collections;

public class MainObjectBigBreak : MainObjectBase {
    public int BreakNum = 3;

    public MeshCollider mCollider;
    public GameObject[] mObject;
    public ParticleSystem mBreakEffect;
    public GameObject mBreakEffect2;
    private int mBreakFlg;
    public MainObjectMyPuck puck;
    public EffectController mEffectController;

    // Use this for initialization
    public void Start()
    {
        mBreakFlg = 0;

        // 透明な時の削除エフェクト
        if (mDeleteEffectPref != null)
        {
            mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position, mDeleteEffectPref.transform.rotation);
            mDeleteEffect.transform.parent = mEffectController.FieldEffectAnchor.transform;
            mDeleteEffect.SetEffectMag(2f);
        }
    }

    void Update()
    {
        base.Update();
        if (puck.isOut() == true)
        {
            Debug.Log("アウト中");
            CrystalReset();
        }
    }

    /// <summary>
    /// 時間を置いて登場させる
    /// </summary>
    /// <param name="_waitTime">Wait time.</param>
    IEnumerator _ApperMesh(float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        mObject[mBreakFlg].GetComponent<Renderer>().enabled = true;
    }

	/// <summary>
	/// Raises the collision enter event.
	/// </summary>
	/// <param name="col">Col.</param>
	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "MyPack")
		{
			if (mBreakFlg == 0) {
				mObject [0].SetActive (false);
				mObject [1].SetActive (true);
				mBreakFlg++;
			} else if (mBreakFlg >= 1) {
				mBreakFlg++;
			}
			// With BreakNum 3 the hits count 1, 2, 3 and the third one breaks the crystal; a
			// BreakNum of 1 or less breaks it on the first hit. Once the collider is a trigger,
			// collision events stop until CrystalReset turns it back.
			if (mBreakFlg >= BreakNum) {
				mObject [1].SetActive (false);
				mCollider.isTrigger = true;
				SingletonCustom<AudioManager>.Instance.SePlay (AudioManager.SE_INDEX.BB_CRYSTAL_BREAK, false, 0.0f, 1.0f);
				GameObject clone = Instantiate (mBreakEffect2, transform.position, transform.rotation);
                clone.transform.parent = mEffectController.FieldEffectAnchor.transform;
			}
		}
	}

    /// <summary>
    /// Raises the collision exit event.
    /// </summary>
    /// <param name="col">Col.</param>
	public void OnCollisionExit(Collision col)
	{
		// The hit sound plays only while the count is exactly 1, which means only when leaving the
		// first contact.
		if(col.gameObject.tag == "MyPack" && mBreakFlg == 1)
		{
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_CRYSTAL_HIT, false, 0.0f, 1.0f);
		}
	
	}
	public void CrystalReset()
	{
		mObject [0].SetActive (true);
		mObject [1].SetActive (false);
		mCollider.isTrigger = false;
        mBreakFlg = 0;
	}
}
