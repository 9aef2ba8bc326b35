/*
 * Spawns trail prefab copies under oya in bursts timed by the EffectTemplate's StateTime, until
 * tornadoDestroy sets destroyFlg to 1. From then on it stops the effect's particles every frame
 * and destroys itself once two more seconds have passed. moveScript and rotateScript poll
 * destroyFlg to switch their behaviour.
 */
using UnityEngine;

public class TrailScript : MonoBehaviour {
	private GameObject inst;
	public GameObject tral;
    public EffectTemplate EffectTemplate;
    public Transform oya;

	private float time;
	private float mSoundTime;
	public int destroyFlg;

	// Use this for initialization
	void Start () {
		destroyFlg=0;
		time=0f;
		mSoundTime = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if (destroyFlg == 0) {
				// Spawns only in the second half of each 2-second cycle, and only when the time
				// within each 0.2 s slice exceeds 0.02. For example, StateTime 1.15 gives 1.15 and
				// 0.15, so a copy is made that frame.
				if (this.EffectTemplate.StateTime % 2.0f > 1.0f && this.EffectTemplate.StateTime % 0.2f > 0.02f){
							inst = Instantiate (tral, new Vector3 (oya.transform.position.x, oya.transform.position.y, oya.transform.position.z), Quaternion.identity);
							inst.transform.parent = oya;
				}

				mSoundTime += Time.deltaTime;
				if (mSoundTime >= 2f)
				{
					mSoundTime = 0f;
				}
				
		} else {
			if (time>=2f) {
				Destroy(this.gameObject);
			}
            this.EffectTemplate.Stop();
            this.EffectTemplate.Stop();
            this.EffectTemplate.Stop();
            time+=Time.deltaTime;
		}
	}

	public void tornadoDestroy(){
		destroyFlg = 1;
	}
}
