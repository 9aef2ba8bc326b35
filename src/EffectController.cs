/*
 * Acts as a one-shot switch: once EffectSwitchFlg is set to true, the next Update hides both
 * anchors and every StageEffect object, then clears the flag.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {

	//演出エフェクトアンカー
    public GameObject TextEffectAnchor;
    public GameObject FieldEffectAnchor;
    public GameObject[] StageEffect;

	//処理のオンオフ
	public bool EffectSwitchFlg;
    
    
    void Start () {
		EffectSwitchFlg = false;
    }
	
	void Update () {
		if(EffectSwitchFlg)
		{
			EffectSwitch();
		}
	}

	void EffectSwitch()
	{
		TextEffectAnchor.SetActive(false);
		FieldEffectAnchor.SetActive(false);
		for (int i = 0; i < StageEffect.Length; i++)
		{
			StageEffect[i].SetActive(false);
		}

		EffectSwitchFlg = false;
    }


}
