/*
 * Base class for the placed field objects. It holds the appear and delete effect prefabs and the
 * material that each subclass applies in its own Start, so the setters must run before Start. It
 * also drives an optional back-and-forth movement. Awake resets the flags. Update runs for every
 * subclass, either directly or through base.Update; after a start delay it writes the Rigidbody
 * velocity each frame, using the shared CalcManager.mCalcVector3 as scratch. ObjectDestroy plays
 * the delete effect and removes the object shortly afterward.
 */
using UnityEngine;
using System.Collections;

public class MainObjectBase : MonoBehaviour {

    protected ParticleSystem    mApperEffectPref;
    protected ParticleSystem    mApperEffect;
    protected ObjDeleteEffect   mDeleteEffectPref;
    protected ObjDeleteEffect   mDeleteEffect;
    protected bool              mDeleteEffectFlg;

    protected Material          mMaterial;

    protected bool              mCreateEffectFlg;

    protected bool              mMoveFlg;               // true で移動する
    protected float             mMoveTime;
    protected Vector3           mMoveDir;
    protected Vector3           MOVE_MAG     = new Vector3(1.8f, 0.0f, 2.0f);
    protected float             MOVE_SPEED   = 1.0f;
    /// <summary>
    /// Counted down every frame by Update even while movement is off, so the delay runs from the
    /// object's first update.
    /// </summary>
    protected float             MoveDelayTime = 3.5f;





	public void Awake () {
        mCreateEffectFlg = true;
        mMoveFlg = false;
        mMoveTime = 0;
        mDeleteEffectFlg = true;
    }

	public void Update () {
        MoveDelayTime -= Time.deltaTime;
        if (mMoveFlg == true && MoveDelayTime < 0) {

            mMoveTime += Time.deltaTime;
            // 移動値
            CalcManager.mCalcVector3 = Mathf.Cos(mMoveTime) * mMoveDir;
            CalcManager.mCalcVector3.x *= MOVE_MAG.x;
            CalcManager.mCalcVector3.y *= MOVE_MAG.y;
            CalcManager.mCalcVector3.z *= MOVE_MAG.z;

            gameObject.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;
        }

	}

    // 削除開始
    public void ObjectDestroy() {
        // When the flag is off or no delete effect exists, nothing happens and the object is not
        // destroyed by this call.
        if (mDeleteEffectFlg == true) {
            if (mDeleteEffect != null) {
                mDeleteEffect.Play();
                StartCoroutine(ObjectDestroy(mDeleteEffect.GetEffect().duration * 0.2f));       // 1フレ缶くらいのエフェクトを削るためにいい感じに調整
            }
        }
    }

    public IEnumerator ObjectDestroy(float _waitTime) {
        yield return new WaitForSeconds(_waitTime);
        GameObject.Destroy(this.gameObject);
    }

    // マテリアル適用
    public void SetMaterial(Material _material) {
        mMaterial = _material;
    }

    // エフェクト生成フラグ
    public void SetCreateEffectFlg(bool _flg) {
        mCreateEffectFlg = _flg;
    }

    public void SetApeerEffect(ParticleSystem _ApperEffect) {
        mApperEffectPref = _ApperEffect;
    }

    public void SetDeleteEffect(ObjDeleteEffect _DeleteEffect) {
        mDeleteEffectPref = _DeleteEffect;
    }

    public void SetMoveFlg(bool _flg) {
        mMoveFlg = _flg;
    }

    public void SetMoveDir(Vector3 _moveDir) {
        mMoveFlg = true;
        mMoveDir = _moveDir;

    }
}
