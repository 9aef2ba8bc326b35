/*
 * Shows both players' scores and plays a short score-up sequence for either player. BigScore1 and
 * BigScore2, run as coroutines, show the score panel and spawn an effect on that player's number
 * after 0.2 s. After another 0.2 s they refresh the number and play two sounds, and they hide the
 * panel 0.5 s later. While the panel is shown, Update raises P1num's alpha by 0.1 each frame.
 */
using UnityEngine;
using System.Collections;

public class BigScoreUp : MonoBehaviour
{
	public NumberSpriteManager P1num;
	public NumberSpriteManager P2num;
	public GameObject ScoreSet;
	public GameObject Effect;
	public MainObjectMyPuck puck;
	// Use this for initialization
	void Start ()
	{
		// Both numbers start from the puck's current scores, and the panel stays hidden until a
		// sequence runs.
		P1num.SetNumber(puck.Player1Score.ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);
		P2num.SetNumber(puck.Player2Score.ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);
		ScoreSet.SetActive(false);
	}
	
	float alpha;
	
	// Update is called once per frame
	void Update ()
	{
		if(ScoreSet.activeSelf)
		{
			alpha += 0.1f;
			P1num.SetAlpha(alpha);
		}else{
			// Hiding the panel resets alpha, so the next showing starts again from 0.
			alpha = 0;
		}
	}
	
	public IEnumerator BigScore1()
	{
		ScoreSet.SetActive(true);
		yield return new WaitForSeconds(0.2f);

		GameObject eff = GameObject.Instantiate(Effect, P1num.gameObject.transform.position, this.transform.rotation);
		eff.transform.parent = this.transform;

		yield return new WaitForSeconds(0.2f);

		//チカッ
		P1num.SetNumber(puck.Player1Score.ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);
		// Scores of 10 or more have two digits, so the number is given a width scale of 0.5.
		if (puck.Player1Score >= 10) {
			P1num.SetWidthScale (0.5f);
		}
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_SCORE,false,0.0f,1f);
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_KANSEI,false,0.0f,1f);
		
		yield return new WaitForSeconds(0.5f);
		
		ScoreSet.SetActive(false);
	}
	
	public IEnumerator BigScore2()
	{
		ScoreSet.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		
		GameObject eff = GameObject.Instantiate(Effect, P2num.gameObject.transform.position, this.transform.rotation);
		eff.transform.parent = this.transform;
		
		yield return new WaitForSeconds(0.2f);
		//チカッ
		P2num.SetNumber(puck.Player2Score.ToString(),-1,NumberSpriteManager.FONT_TYPE.MAX);
		if (puck.Player2Score >= 10) {
			P2num.SetWidthScale (0.5f);
		}
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_SCORE,false,0.0f,1f);
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_KANSEI,false,0.9f,1f);
		yield return new WaitForSeconds(0.5f);
		
		ScoreSet.SetActive(false);
	}
}
