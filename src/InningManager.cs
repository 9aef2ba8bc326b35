/*
 * Drives the inning scoreboard for a 1, 3 or 5 inning game, with the count read from the
 * PlayerPrefs key InningNum. Init shows the matching board and the top-half marker, then enters
 * the state through SetState. InningChange runs between halves: it resets the home-run bar, then
 * fills in the score just finished and the running total for the side chosen by
 * Scene_Main.nowAttackPlayer. It hands over to Result once the last-inning check passes.
 */
using UnityEngine;


public class InningManager : StateBaseClass
{
	public GameObject InningSet;
	public GameObject Inning1;
	public GameObject Inning3;
	public GameObject Inning5;

	public NumberSpriteManager[] PlayerScore1;
	public NumberSpriteManager[] EnemyScore1;
	public NumberSpriteManager[] PlayerScore3;
	public NumberSpriteManager[] EnemyScore3;
	public NumberSpriteManager[] PlayerScore5;
	public NumberSpriteManager[] EnemyScore5;

	public tk2dSprite Omote;
	public tk2dSprite Ura;
	public MainObjectMyPuck puck;
	public ResultManager Result;
	public PauseMenuManager Pause;

   
    public override void Init()
    {

		// Any InningNum other than 1, 3 or 5, including the default 0, leaves all three boards as
		// they are.
		switch(PlayerPrefs.GetInt("InningNum")){

		case 1:
			Inning1.gameObject.SetActive (true);
			Inning3.gameObject.SetActive (false);
			Inning5.gameObject.SetActive (false);
			break;

		case 3:
			Inning1.gameObject.SetActive (false);
			Inning3.gameObject.SetActive (true);
			Inning5.gameObject.SetActive (false);
			break;

		case 5:
			Inning1.gameObject.SetActive (false);
			Inning3.gameObject.SetActive (false);
			Inning5.gameObject.SetActive (true);
			break;
		}



		Omote.gameObject.SetActive (true);
		Ura.gameObject.SetActive (false);

        SetState();
    }

	public void InningChange(){

		AdManager.Instance.ShowRectangle(true);

		puck.mHomerunBar.Init();

		InningSet.SetActive(true);
		if (Scene_Main.nowAttackPlayer) {
			//裏（プレイヤー側）
			int innningnum = PlayerPrefs.GetInt ("InningNum");

			Omote.gameObject.SetActive (false);
			Ura.gameObject.SetActive (true);

			// Keys are built as a prefix plus the inning number, so inning 2 reads InningScore12;
			// a missing key gives -1 here.
			int setScore1 = PlayerPrefs.GetInt ("InningScore1" + puck.NowInningNum.ToString (), -1);


			switch (innningnum) {

			// Each array holds one cell per inning plus a total cell at index InningNum. For
			// example, in inning 2 of a 3-inning game, cell 1 gets the inning score and cell 3
			// gets the total.
			case 1:

				PlayerScore1 [puck.NowInningNum - 1].SetNumber (setScore1.ToString ());
				PlayerScore1 [1].SetNumber (puck.Player1Score.ToString ());

				// Scores of 10 or more are left at a width scale of 0.5.
				if (setScore1 >= 10) {
					PlayerScore1 [puck.NowInningNum - 1].SetWidthScale (1);
					PlayerScore1 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player1Score >= 10) {
					PlayerScore1 [1].SetWidthScale (1);
					PlayerScore1 [1].SetWidthScale (0.5f);
				}
		break;

			case 3:
				
				PlayerScore3 [puck.NowInningNum - 1].SetNumber (setScore1.ToString ());
				PlayerScore3 [3].SetNumber (puck.Player1Score.ToString ());

				if (setScore1 >= 10) {
					PlayerScore3 [puck.NowInningNum - 1].SetWidthScale (1);
					PlayerScore3 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player1Score >= 10) {
					PlayerScore3 [3].SetWidthScale (1);
					PlayerScore3 [3].SetWidthScale (0.5f);
				}

			break;

			case 5:

				PlayerScore5 [puck.NowInningNum - 1].SetNumber (setScore1.ToString ());
				PlayerScore5 [5].SetNumber (puck.Player1Score.ToString ());

				if (setScore1 >= 10) {
					PlayerScore5 [puck.NowInningNum - 1].SetWidthScale (1);
					PlayerScore5 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player1Score >= 10) {
					PlayerScore5 [5].SetWidthScale (1);
					PlayerScore5 [5].SetWidthScale (0.5f);
				}

			break;
            }
		} else {
			//表（エネミー側）

			int innningnum = PlayerPrefs.GetInt ("InningNum");
			
			Omote.gameObject.SetActive (true);
			Ura.gameObject.SetActive (false);
			
			// No default is passed here, unlike the player key, so a missing enemy score reads as
			// 0.
			int setScore2 = PlayerPrefs.GetInt ("InningScore2" + puck.NowInningNum.ToString ());

			switch (innningnum) {
			case 1:

				// Enemy digits are set with -1 and FONT_TYPE.MAX as the extra arguments, while the
				// player cells use the one-argument form.
				EnemyScore1 [puck.NowInningNum - 1].SetNumber (setScore2.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
				EnemyScore1 [1].SetNumber (puck.Player2Score.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);

				if (setScore2 >= 10) {
					EnemyScore1 [puck.NowInningNum - 1].SetWidthScale (1);
					EnemyScore1 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player2Score >= 10) {
					EnemyScore1 [1].SetWidthScale (1);
					EnemyScore1 [1].SetWidthScale (0.5f);
				}

			break;

			case 3:

				EnemyScore3 [puck.NowInningNum - 1].SetNumber (setScore2.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
				EnemyScore3 [3].SetNumber (puck.Player2Score.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);

				if (setScore2 >= 10) {
					EnemyScore3 [puck.NowInningNum - 1].SetWidthScale (1);
					EnemyScore3 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player2Score >= 10) {
					EnemyScore3 [3].SetWidthScale (1);
					EnemyScore3 [3].SetWidthScale (0.5f);
				}

			break;

			case 5:

				EnemyScore5 [puck.NowInningNum - 1].SetNumber (setScore2.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
				EnemyScore5 [5].SetNumber (puck.Player2Score.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);

				if (setScore2 >= 10) {
					EnemyScore5 [puck.NowInningNum - 1].SetWidthScale (1);
					EnemyScore5 [puck.NowInningNum - 1].SetWidthScale (0.5f);
				}

				if (puck.Player2Score >= 10) {
					EnemyScore5 [5].SetWidthScale (1);
					EnemyScore5 [5].SetWidthScale (0.5f);
				}


			break;
			}

			// Only this branch ends the match: when the current inning equals the inning count,
			// the board is hidden and Result.Result takes over.
			if (PlayerPrefs.GetInt ("InningNum") == puck.NowInningNum) {
				InningSet.SetActive (false);
				Result.Result ();
			}

		}
	}



}
