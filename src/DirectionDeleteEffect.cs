/*
 * Plays one particle system picked by index from mDeleteEffect, either at once or after a wait
 * through a coroutine that the caller must start.
 */
using UnityEngine;
using System.Collections;

public class DirectionDeleteEffect : SingletonCustom<DirectionDeleteEffect> {
	public ParticleSystem[] mDeleteEffect;

	public IEnumerator _StartDeleteEffect( int _effectNo , float _waitTime ) {

		yield return new WaitForSeconds( _waitTime );

		// Callers pass the selected area number, so mDeleteEffect needs an entry for each area.
		mDeleteEffect[ _effectNo ].Play();
		switch( _effectNo ) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		default:
			break;
		}
	}

	public void StartDeleteEffect( int _effectNo ) {
		mDeleteEffect[ _effectNo ].Play();
		switch( _effectNo ) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		default:
			break;
		}
	}
}
