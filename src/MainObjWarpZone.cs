/*
 * Rotates a warp zone in place and, when a collider enters its trigger, moves that collider to the
 * paired zone given to SetCorrespondZone, which must be set first. It then resets the collider's
 * rotation, raises very low speeds to unit speed, and plays the warp effect at both zones. Start
 * applies the material and appear effect from the base class setters, then shows the mesh once the
 * appear effect has mostly played. A MyPack puck is not warped while INVALIDITY_WARP is active;
 * any other tag always warps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainObjWarpZone : MainObjectBase {

    private MainObjWarpZone mCorrespondZone;
    public Renderer mWarpZone;
    public ParticleSystem[] mWarpEffect;
	
	void Start () {

        mWarpZone.material = mMaterial;

        mApperEffect = Instantiate(mApperEffectPref, transform.position, mApperEffectPref.transform.rotation);
        mApperEffect.startSize *= 1.5f;
        mApperEffect.Play();
        mApperEffect.transform.parent = transform;

        StartCoroutine(_ApperMesh(mApperEffect.duration * 1.2f));

        // 透明な時の削除エフェクト
        if (mDeleteEffectPref != null) {
            mDeleteEffect = Instantiate(mDeleteEffectPref, transform.position, mDeleteEffectPref.transform.rotation);
            mDeleteEffect.transform.parent = SingletonCustom<MainPitcherManager>.Instance.transform;
            mDeleteEffect.SetEffectMag(1.5f);
        }
    }

    void Update() {
        base.Update();
        transform.Rotate(0.0f, Time.deltaTime * 50.0f, 0.0f);
    }

    IEnumerator _ApperMesh(float _waitTime) {
        yield return new WaitForSeconds(_waitTime);
        mWarpZone.enabled = true;
    }

    public void OnTriggerEnter(Collider _col) {
        if (_col.tag == "MyPack") {
            if(PuckStatusManager.CheckSpecialAbility(
                PuckStatusManager.SPECIAL_ABILITY.INVALIDITY_WARP) == true)
                return;
        }
        _col.transform.position = mCorrespondZone.transform.position;
        _col.transform.rotation = Quaternion.identity;
        // Normalizing keeps the direction but sets the speed to 1, e.g. (0.3,0,0.4) becomes
        // (0.6,0,0.8); a zero velocity stays zero.
        if(CalcManager.Length(CalcManager.mVector3Zero,
            _col.GetComponent<Rigidbody>().velocity) <= 1.0f) {
            _col.GetComponent<Rigidbody>().velocity =
		    Vector3.Normalize(_col.GetComponent<Rigidbody>().velocity);
        }

        // エフェクトの再生
        PlayWarpEffect();
        mCorrespondZone.PlayWarpEffect();
    }

    public void SetCorrespondZone(MainObjWarpZone _zone) {
        mCorrespondZone = _zone;
    }

    // ワープ時のエフェクト再生
    public void PlayWarpEffect() {
        // mWarpEffect needs an entry for every area number the manager can return.
        mWarpEffect[Main3DObjectManger.GetSelectAreaNo()].Play();
    }
}
