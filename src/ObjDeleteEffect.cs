/*
 * Plays a delete particle effect and destroys its object five seconds after Play; the countdown
 * does not run until Play is called.
 */
using UnityEngine;

public class ObjDeleteEffect : MonoBehaviour {
	private float mDestroyTime;

	public ParticleSystem mDeleteEffect;

	private bool mPlayFlg;

	public void Awake() {
		mDestroyTime = 5.0f;
		mPlayFlg = false;
	}

	public void Update() {
		// 自動消去を行う
		// 再生中なら
		if ( mPlayFlg ) {
			mDestroyTime -= Time.deltaTime;
			if ( mDestroyTime < 0.0f ) {
				Destroy( gameObject );
			}
		}
	}

	public void Play() {
		mPlayFlg = true;
		mDeleteEffect.Play();
	}

	/// <summary>
	/// エフェクトのスケールを設定する
	/// </summary>
	/// <param name="_mag">エフェクトのスケール</param>
	public void SetEffectMag( float _mag ) {

		// Size and emission grow by half the scale change, while x and z scale take all of it. A
		// _mag of 2 gives 1.5 times the size and rate and doubles width and depth. Each call
		// multiplies again.
		mDeleteEffect.startSize *= 1.0f + ( _mag - 1.0f ) * 0.5f;
		CalcManager.mCalcVector3 = mDeleteEffect.transform.localScale;
		CalcManager.mCalcVector3.x *= _mag;
		CalcManager.mCalcVector3.z *= _mag;
		mDeleteEffect.transform.localScale = CalcManager.mCalcVector3;
		mDeleteEffect.emissionRate *= 1.0f + ( _mag - 1.0f ) * 0.5f;
	}

	/// <summary>
	/// 再生中のエフェクトを取得する
	/// </summary>
	/// <returns>The effect.</returns>
	public ParticleSystem GetEffect() {
		return mDeleteEffect;
	}

	/// <summary>
	/// エフェクトを設定する
	/// </summary>
	/// <param name="_effect"></param>
	public void SetEffect( ParticleSystem _effect ) {
		// Swaps the system that Play and scaling act on.
		mDeleteEffect = _effect;
	}
}
