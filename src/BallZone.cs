/*
 * Checks trigger entries for the "MyPack" tag but takes no action.
 */
using UnityEngine;

public class BallZone : MonoBehaviour 
{
	void Update(){
	}

	void OnTriggerEnter(Collider col)
	{
		if( col.gameObject.tag == "MyPack"){
		}
	}
}
