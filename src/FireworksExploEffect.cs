/*
 * Drives one firework. Its own particle system rises as a fireball for its start lifetime, then
 * stops while mExploEffect plays, and the object destroys itself once the explosion's start
 * lifetime has passed. mTime restarts at the switch, so both phases are timed from zero.
 */
using UnityEngine;

public class FireworksExploEffect : MonoBehaviour {

	private ParticleSystem mFireBallEffect;
	public ParticleSystem mExploEffect;

	private bool mPlayFlg;
	private float mTime;
	private float mShotSpeed;

	void Awake() {
		mTime = 0.0f;
		mPlayFlg = false;

		mFireBallEffect = GetComponent<ParticleSystem>();
		mFireBallEffect.Play(false);

		mShotSpeed = UnityEngine.Random.Range( 1.0f , 1.5f );
	}

	void Update() {
		mTime += Time.deltaTime;

		if ( mTime >= mFireBallEffect.startLifetime && !mPlayFlg ) {
			mFireBallEffect.Stop(false);
			
			mExploEffect.Play();

			switch( UnityEngine.Random.Range( 0 , 3 ) ) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			}
			
			mPlayFlg = true;

			// タイマーをリセット
			mTime = 0.0f;
		}

		// 向こうに飛ばしたい
		if ( !mPlayFlg ) {
			// Rise speed falls linearly to 0: with mShotSpeed 1.2 and a lifetime of 2, at mTime 1
			// it moves 0.6 units per second along local y.
			gameObject.transform.Translate( 0 , mShotSpeed *( 1.0f - mTime / mFireBallEffect.startLifetime ) * Time.deltaTime , 0 );
	
		}else if ( !mExploEffect.isPlaying ) {
			mExploEffect.Play();

			switch( UnityEngine.Random.Range( 0 , 3 ) ) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			}
		}


		if ( mTime >= mExploEffect.startLifetime && mPlayFlg ) {
			Destroy( gameObject );
		}
	}
}
