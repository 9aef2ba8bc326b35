using UnityEngine;

public class animationCharaScript : MonoBehaviour {

	public Animator anim;

	public bool swing_flg = false;

	// Use this for initialization
	void Start () {
		anim = transform.GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {

		// The flag lasts one frame, so "swing" is set true once and cleared on the next Update.
		if (swing_flg) 
		{
			anim.SetBool("swing",true);
			swing_flg = false;
		}
		else {
			anim.SetBool("swing",false);
			// When not swinging, x and z are pinned to zero and only the height is kept.
			transform.localPosition = new Vector3(0,transform.localPosition.y,0);
		}
	}

	void SwingAnimation()
	{
		swing_flg = true;
	}
}
