/*
 * Keeps its object active only when the stored "SpecMode" is 0, which is the default when it is
 * unset.
 */
using UnityEngine;

public class EfectActive : MonoBehaviour {
	int SpecMode;	

	// Use this for initialization
	void Start () {
		SpecMode = PlayerPrefs.GetInt ("SpecMode",0);
		if(SpecMode==0){
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
	}
}
