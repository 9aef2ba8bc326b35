/*
 * Controls one particle system: it plays it, delays its start and shows a digit by swapping in
 * that number's material.
 */
using UnityEngine;

public class NumberExpandEffect : MonoBehaviour {
	public ParticleSystem	mEffect;

	public Material[]		mNumberMaterial;		// 数字ごとのマテリアル

	public void Play() {
		mEffect.Play();
	}

	/// <summary>
	/// 開始を遅らせる
	/// </summary>
	/// <param name="_delay">Delay.</param>
	public void SetDelay( float _delay ) {
		mEffect.startDelay = _delay;
	}

	public void SetNumber( int _num ) {
		// _num indexes mNumberMaterial directly.
		mEffect.GetComponent<Renderer>().material = mNumberMaterial[ _num ];
	}
}
