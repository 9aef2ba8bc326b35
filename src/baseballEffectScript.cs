/*
 * Plays a timed particle effect and then destroys itself. Awake picks an RGB colour from
 * colorProperty. Start adapts to the stored SpecMode, deactivates every particle, and applies
 * colour and scale. FixedUpdate advances StateTime, activates particle i at startTime[i], stops it
 * at stopTime[i], and destroys the object once DestroyTime is reached.
 */
using UnityEngine;

public class baseballEffectScript : MonoBehaviour {

	//	EFFECT			SETTING
	public float effectScale = 1.0f;
	public float DestroyTime = 4.0f;
	public ParticleSystem[] particles = new ParticleSystem[]{};

	/// <summary>
	/// Particle i reads startTime[i] and stopTime[i], so both need at least particles.Length
	/// entries. startFlg and stopFlg hold 10.
	/// </summary>
	public float[] startTime = new float[5];
	public float[] stopTime = new float[5];

	//	COLOR			SETTING
	public bool colorChange = false;
	public bool colorRandom = false;
	public int colorProperty = 0;
	private const int STATE_START = 0;
	private const int STATE_NEXT1 = 1;
	private const int STATE_NEXT2 = 2;
	private const int STATE_NEXT3 = 3;
	private const int STATE_END = 6;
	private const int STATE_DESTROY = 7;
	private int State = 0;

	//	COLORCHANGE		SETTING
	private int i = 0;
	private int[] startFlg = new int[10];
	private int[] stopFlg = new int[10];
	public float StateTime = 0;
	public float colorR = 0;
	public float colorG = 0;
	public float colorB = 0;
	private ParticleSystem[] particlesLog = new ParticleSystem[]{};
	public bool NoInvisible = false;
	public bool NoFullInvisible = false;
	
	int EffectSpec;
	void Awake () {
		colorChanger();
	}


	void Start () {
		EffectSpec = PlayerPrefs.GetInt ("SpecMode",0);
		// With SpecMode 1, NoFullInvisible keeps the object active. NoInvisible keeps only the
		// first particle, deactivating the others and shrinking particles to that one. Otherwise
		// the whole object is deactivated.
		if(EffectSpec==1 && NoFullInvisible){
			gameObject.SetActive(true);
		}else if(EffectSpec==1 &&NoInvisible){
			particlesLog = new ParticleSystem[particles.Length];
			for(int a=0; a<particles.Length; a++){
				particlesLog[a] = particles[a];
				if(a!=0){
				particles[a].gameObject.SetActive(false);
				}
			}
			particles = new ParticleSystem[1];
			particles[0] = particlesLog[0];
		}else if(EffectSpec==1){	
			gameObject.SetActive(false);
		}
		// Each particle starts inactive until FixedUpdate reaches its start time. colorRandom runs
		// after colorChange, so it wins when both are set, and alpha is kept. An effectScale of 2
		// doubles size, speed, rotation and transform scale.
		for (i=0; i<=particles.Length-1 && particles.Length>0; i++) {
			particles [i].gameObject.SetActive (false);
			if (colorChange) {
				particles [i].startColor = new Vector4 (colorR, colorG, colorB, particles [i].startColor.a);
			}
			if (colorRandom) {
				particles [i].startColor = new Vector4 (Random.Range (0.00f, 1.00f), Random.Range (0.00f, 1.00f), Random.Range (0.00f, 1.00f), particles [i].startColor.a);
			}
			startFlg [i] = 0;
			stopFlg [i] = 0;
			particles [i].startSize *= effectScale;
			particles [i].startSpeed *= effectScale;
			particles [i].startRotation *= effectScale;
			particles [i].transform.localScale *= effectScale;

		}
		StateTime = 0.0f;
	}
	



	void FixedUpdate () {

		// Re-applies the SpecMode rule on every fixed step.
		if(EffectSpec==1 && NoFullInvisible){
			gameObject.SetActive(true);
		}else if(EffectSpec==1 &&!NoInvisible && gameObject.activeInHierarchy){	
			gameObject.SetActive(false);
		}

		// Unity defers Destroy to the end of the frame, so the loop below still runs on this step.
		if (StateTime >= DestroyTime) {

			Destroy(gameObject);

		}

		for (i=0; i<=particles.Length-1 && particles.Length>0; i++) {
			// The flags make each start and stop fire once, on the first step where StateTime has
			// reached the threshold. For example, startTime 0.5 with a 0.02 step fires about 25
			// steps in.
			if (StateTime >= startTime [i] && startFlg [i] == 0) {
				particles [i].gameObject.SetActive (true);
				startFlg [i] = 1;
			}
			if (StateTime >= stopTime [i] && stopFlg [i] == 0) {
				particles [i].Stop ();
				stopFlg [i] = 1;
			}
		}
		// Timing counts fixed steps, so it does not depend on frame rate.
		StateTime += Time.fixedDeltaTime;	
	}

	/// <summary>
	/// Converts 0–255 channel values to the 0–1 range startColor uses. A colorProperty outside 0–6
	/// leaves all three at 0.
	/// </summary>
	void colorChanger(){
		switch(colorProperty){
		case 0:
			colorR = 255.0f / 255.0f;
			colorG = 79.0f / 255.0f;
			colorB = 80.0f / 255.0f;
			break;
		case 1:
			colorR = 133.0f / 255.0f;
			colorG = 232.0f / 255.0f;
			colorB = 255.0f / 255.0f;
			break;
		case 2:
			colorR = 120.0f / 255.0f;
			colorG = 255.0f / 255.0f;
			colorB = 149.0f / 255.0f;
			break;
		case 3:
			colorR = 255.0f / 255.0f;
			colorG = 255.0f / 255.0f;
			colorB = 255.0f / 255.0f;
			break;
		case 4:
			colorR =  25.0f / 255.0f;
			colorG =  25.0f / 255.0f;
			colorB =  25.0f / 255.0f;
			break;
		case 5:
			colorR = 255.0f / 255.0f;
			colorG = 255.0f / 255.0f;
			colorB = 127.0f / 255.0f;
			break;
		case 6:
			colorR = 191.0f / 255.0f;
			colorG =  95.0f / 255.0f;
			colorB = 255.0f / 255.0f;
			break;


		}
	}
}
