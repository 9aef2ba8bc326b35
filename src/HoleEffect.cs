/*
 * When a MyPack object enters the trigger, it plays the particles, spawns HoleEff under this
 * object and clears changeHole's ChangeFlg. When that object leaves, ChangeFlg is set again.
 * changeHole may be left unassigned.
 */
using UnityEngine;

public class HoleEffect : MonoBehaviour
{
	public ParticleSystem _Particle;
	public GameObject HoleEff;
	int SpecMode;
	public ChangeHole changeHole;


	bool EffectActiveFlg = true;

	void Start()
	{
		// SpecMode defaults to 0, which keeps the particles shown; any other stored value hides
		// them.
		SpecMode = PlayerPrefs.GetInt("SpecMode", 0);

		//スペックモードによってパーティクルの表示を切り替える
		if (SpecMode == 0)
		{
			_Particle.gameObject.SetActive(true);
		}
		else
		{
			_Particle.gameObject.SetActive(false);

		}

	}

	void Update()
	{
		if (!gameObject.activeSelf)
		{
			_Particle.Stop();
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "MyPack")
		{
	    
				_Particle.Play();

	        //穴にボールが入った時に出す演出
	        GameObject HoleEffect = Instantiate(HoleEff, gameObject.transform.position, gameObject.transform.rotation);

            // Parenting the spawned effect makes it move with the hole and be destroyed along with
            // it.
            HoleEffect.transform.parent = transform;

            if (changeHole != null)
            {
                changeHole.ChangeFlg = false;
            }
		}

	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag == "MyPack")
        {
            if(changeHole != null)
            {
                changeHole.ChangeFlg = true;
            }
		}
	}
}
