/*
 * Lights the ball, strike and out lamps on a scoreboard by switching GameObjects on and off from
 * the counts in a MainObjectMyPuck.sBallCount. Each newly lit lamp gets a CountEffect spawned at
 * its position and parented to this object. Start picks the board's base sprite from
 * Define.TEXTURE_BASEBALL_FIELD. BallCountReset writes zero ball and strike counts back into the
 * puck and clears the matching lamps.
 */
using UnityEngine;

public class BallCountManager : MonoBehaviour 
{
	//　目印４つ
	public GameObject[] mBallCount;
	public GameObject[] mStrikeCount;
	public GameObject[] mOutCount;
	public GameObject CountEffect;
	public MainObjectMyPuck puck;
	public tk2dSprite BallCountBase;

	void Start(){
		if(Define.TEXTURE_BASEBALL_FIELD){
			BallCountBase.SetSprite ("OutWindowGreen");
		}else{
			BallCountBase.SetSprite ("OutWindow");
		}
	}

	/// <summary>
	/// A count of N lights lamp N-1, so a count of 2 lights mBallCount[1]. Lower lamps stay as
	/// earlier calls left them. Zero clears every ball lamp. A count above mBallCount.Length
	/// indexes past the array.
	/// </summary>
	public void UpdateBallCount(MainObjectMyPuck.sBallCount _BC)
	{
		if(_BC.BallCount>0){
			mBallCount[_BC.BallCount-1].SetActive(true);
			// The effect is parented to the board so it moves with it.
			GameObject obj = Instantiate(CountEffect,mBallCount[_BC.BallCount-1].transform.position,mBallCount[_BC.BallCount-1].transform.rotation);
			obj.transform.parent = transform;
		}else{
			for(int i=0; i<mBallCount.Length; i++){
				mBallCount[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same scheme as UpdateBallCount, applied to the strike lamps.
	/// </summary>
	public void UpdateStrikeCount(MainObjectMyPuck.sBallCount _BC)
	{
		if(_BC.StrikeCount>0){
			mStrikeCount[_BC.StrikeCount-1].SetActive(true);
			GameObject obj = Instantiate(CountEffect,mStrikeCount[_BC.StrikeCount-1].transform.position,mStrikeCount[_BC.StrikeCount-1].transform.rotation);
			obj.transform.parent = transform;
		}else{
			for(int i=0; i<mStrikeCount.Length; i++){
				mStrikeCount[i].SetActive(false);
			}
		}
	}

	//　アウト
	public void UpdateOutCount(MainObjectMyPuck.sBallCount _BC)
	{
		// One or two outs light lamp OutCount-1 and clear ball lamps 0 to 2 and strike lamps 0 and
		// 1. So mBallCount needs at least three entries and mStrikeCount at least two.
		if(_BC.OutCount>0 && _BC.OutCount<3){
			mOutCount[_BC.OutCount-1].SetActive(true);
			for(int i=0; i<=1; i++){
				mBallCount[i].SetActive(false);
				mStrikeCount[i].SetActive(false);
			}
			mBallCount[2].SetActive(false);

			GameObject obj = Instantiate(CountEffect,mOutCount[_BC.OutCount-1].transform.position,mOutCount[_BC.OutCount-1].transform.rotation);
			obj.transform.parent = transform;
		}else if(_BC.OutCount>=3){
			mOutCount[_BC.OutCount-2].SetActive(true);
			for(int i=0; i<=1; i++){
				mBallCount[i].SetActive(false);
				mStrikeCount[i].SetActive(false);
			}
			mBallCount[2].SetActive(false);
			GameObject obj = Instantiate(CountEffect,mOutCount[_BC.OutCount-2].transform.position,mOutCount[_BC.OutCount-2].transform.rotation);
			obj.transform.parent = transform;
		}
	}

	/// <summary>
	/// Zeroes the puck's own strike and ball counts so the model matches the cleared lamps. The out
	/// lamps are cleared only when AllResetFlg is true, and the puck's out count is not touched.
	/// </summary>
	public void BallCountReset(bool AllResetFlg=false)
	{
		puck.mBallCount.StrikeCount = 0;
		puck.mBallCount.BallCount = 0;
		if(AllResetFlg){
			for(int i=0; i<mOutCount.Length; i++){
				mOutCount[i].SetActive(false);
			}
		}
		for(int i=0; i<mBallCount.Length; i++){
			mBallCount[i].SetActive(false);
		}
		for(int i=0; i<mStrikeCount.Length; i++){
			mStrikeCount[i].SetActive(false);
		}
	}
	
}
