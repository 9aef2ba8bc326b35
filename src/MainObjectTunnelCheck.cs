/*
 * Acts as a trigger that takes a puck entering while it moves in +z, snaps it to the trigger's
 * position, turns its full speed straight along z and shrinks it to 0.65 scale; mCheckFlg blocks
 * repeat handling until any collider exits.
 */
using UnityEngine;

public class MainObjectTunnelCheck : MonoBehaviour
{
	
	bool mCheckFlg;

	public void OnTriggerEnter(Collider _cal)
	{

		if (_cal.tag == "MyPack" ||
		    _cal.tag == "TargetPack")
		{
		if (!mCheckFlg)
		{
			if (_cal.GetComponent<Rigidbody>().velocity.z > 0)
			{
					_cal.gameObject.transform.position = this.gameObject.transform.position;
					CalcManager.mCalcVector3.x = 0;
					CalcManager.mCalcVector3.y = 0;
					CalcManager.mCalcVector3.z = CalcManager.Length(CalcManager.mVector3Zero, _cal.GetComponent<Rigidbody>().velocity);

					// 前方に加速
					_cal.GetComponent<Rigidbody>().velocity = CalcManager.mCalcVector3;
					CalcManager.mCalcVector3.x = 0.65f;
					CalcManager.mCalcVector3.y = 0.65f;
					CalcManager.mCalcVector3.z = 0.65f;
					_cal.transform.localScale = CalcManager.mCalcVector3;
					mCheckFlg = true;
				

			}
		}
		}
	}

	public void OnTriggerExit(Collider _cal)
	{
		mCheckFlg = false;
	}
}
