/*
 * When an object tagged MyPack enters this trigger, its velocity is cut to 1 percent and a
 * home-run particle is spawned as a child of this object.
 */
using UnityEngine;

public class HomeRunScript : MonoBehaviour {

	public GameObject HomeRunParticle;

	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "MyPack") {
			// Each axis is scaled by 0.01, so a speed of 20 becomes 0.2; the shared CalcManager
			// scratch vector carries the result.
			CalcManager.mCalcVector3.x = col.gameObject.GetComponent<Rigidbody>().velocity.x * 0.01f;
			CalcManager.mCalcVector3.y = col.gameObject.GetComponent<Rigidbody>().velocity.y * 0.01f;
			CalcManager.mCalcVector3.z = col.gameObject.GetComponent<Rigidbody>().velocity.z * 0.01f;
			col.gameObject.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;

			GameObject hitParticleObj = Instantiate(HomeRunParticle ,gameObject.transform.position ,gameObject.transform.rotation);
			hitParticleObj.transform.parent = gameObject.transform;
			// After parenting, the particle is moved to local y 3.5 and z 26, with x taken from
			// mVector3Zero, replacing its spawn position.
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = 3.5f;
			CalcManager.mCalcVector3.z = 26f;
			hitParticleObj.transform.localPosition = CalcManager.mCalcVector3;
		}
	}
}
