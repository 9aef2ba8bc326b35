/*
 * Bumper that throws any colliding Rigidbody away from itself at a fixed speed along the
 * horizontal plane. On each such hit it also spawns a hit effect under the field effect anchor,
 * plays a sound chosen by the object's name, and restarts a scale pulse. Update grows the mesh
 * from the scale captured in Start over SCALE_TIME, then shrinks it back at the same rate. The
 * delete effect is placed under the pitcher manager at 1.3 times scale.
 */
using UnityEngine;
using System.Collections;

public class MainObjectBumper : MainObjectBase {

    // 反発の強さ
    private float BUMPER_POWER = 45.0f;
    // スケールの増加時間
    private float SCALE_TIME = 0.2f;
    // 変化するスケールの乗数
    private float EFFECT_SCALE = 0.2f;

    private float mScaleTime;
    private bool  mScaleFlg;

    private Vector3 mObjScale;
    private Vector3 mObjDefScale;

    public GameObject mMesh;
    public GameObject BumperHitEffect;
    public EffectController mEffectController;

    private void Start() {

        mScaleTime = 0.0f;

        // 透明な時の削除エフェクト
        if (mDeleteEffectPref != null) {
            mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position, mDeleteEffectPref.transform.rotation);
            mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
            mDeleteEffect.SetEffectMag(1.3f);
        }

        mObjDefScale = mMesh.transform.localScale;
    }

    /// <summary>
    /// 時間を置いて登場させる
    /// </summary>
    /// <param name="_waitTime">Wait time.</param>
    IEnumerator _ApperMesh(float _waitTime) {
        yield return new WaitForSeconds(_waitTime);
        mMesh.GetComponent<Renderer>().enabled = true;
    }

    void Update() {
        base.Update();
        if (mScaleFlg == true) {
            mScaleTime += Time.deltaTime;
            // 時間の最大値を超えたら終わる
            if (mScaleTime > SCALE_TIME) {
                mScaleTime = SCALE_TIME;
                mScaleFlg = false;
            }
        }
        else if (mScaleTime > 0.0f) {
            mScaleTime -= Time.deltaTime;
            if (mScaleTime < 0.0f) {
                mScaleTime = 0.0f;
            }
        }

        // Scale is linear in mScaleTime: 0.1 s gives 1 + 0.2 × 0.5 = 1.1 times, and the peak at
        // 0.2 s gives 1.2 times. A hit therefore swells for 0.2 s and settles back over about
        // another 0.2 s.
        mObjScale = mObjDefScale * (1.0f + EFFECT_SCALE * (mScaleTime / SCALE_TIME));
        mMesh.transform.localScale = mObjScale;
    }

    private void OnCollisionEnter(Collision collison) {
        if (collison.rigidbody != null) {
            // 弾く
            collison.rigidbody.velocity = Vector3.Normalize(
                transform.position - collison.transform.position) * -BUMPER_POWER;

            // Zeroing y keeps the motion on the field plane; any vertical offset between the two
            // centers leaves the remaining speed below 45.
            CalcManager.mCalcVector3 = collison.rigidbody.velocity;
            CalcManager.mCalcVector3.y = 0;
            collison.rigidbody.velocity = CalcManager.mCalcVector3;

            // スケール変化リセット
            mMesh.transform.localScale = mObjDefScale;
            // エフェクト
            var clone = Instantiate(BumperHitEffect, transform.position, transform.rotation);
            clone.transform.parent = mEffectController.FieldEffectAnchor.transform;

            mScaleTime = 0.0f;
            mScaleFlg = true;

            // Names other than these four play no sound.
            switch (gameObject.name) {
                case "ObjBumper":
                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUMPER0, false, 0.0f, 1.0f);
                    break;
                case "Bumper_side":
                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUMPER2, false, 0.0f, 1.0f);
                    break;
                case "banpa_kinoko":
                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUMPER3, false, 0.0f, 1.0f);
                    break;
                case "banpa_hexagon":
                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUMPER1, false, 0.0f, 1.0f);
                    break;
            }
        }
    }
}
