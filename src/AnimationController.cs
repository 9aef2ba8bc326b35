/*
 * Plays an Animator state by name; the Animator is cached once in Awake.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	private Animator mAnimator;

	// Use this for initialization
	void Awake () {
		mAnimator = GetComponent<Animator>();
	}

	public void Play( string _motion )
	{
		mAnimator.Play( _motion );
	}
}
