/*
 * Switches off every LightOnObj object at start, and ResetLightAll switches them all off again
 * whenever it is called.
 */
using UnityEngine;

public class FlashController : MonoBehaviour {

	//演出エフェクトアンカー
    public GameObject[] LightOnObj;


    void Start () {

        for (int i = 0; i < LightOnObj.Length; i++)
        {
            LightOnObj[i].SetActive(false);
        }
    }
	
	void Update () {

    }

    public void ResetLightAll()
    {
        Debug.Log("ResetLightAll");
        for (int i = 0; i < LightOnObj.Length; i++)
        {
            LightOnObj[i].SetActive(false);
        }
    }

}
