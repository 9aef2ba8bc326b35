/*
 * Runs the in-game pause menu. Init picks which inning scoreboard is visible and sets the hand,
 * voice and sound toggles from PlayerPrefs. Resume refreshes the base lights and per-inning scores
 * each time the menu opens. Inning scores come from PlayerPrefs keys built as a prefix plus the
 * inning number, while the running totals, base flags and current inning number are read from the
 * shared puck. Every click handler except ClickVoiceButton ignores input during a scene fade, then
 * plays a button sound and changes scene, closes the menu or flips a stored setting.
 */
using UnityEngine;

public class PauseMenuManager : StateBaseClass
{
	/// <summary>
	/// Init and ClickSoundButton switch its TextureName between VolumeON and VolumeOFF so the icon
	/// matches the AudioManager BGM flag.
	/// </summary>
	public tk2dButtonController mSoundButton;

	/// <summary>
	/// katate is shown when PlayHand is 1 and ryoute when it is 0; any other stored value leaves
	/// both as they are.
	/// </summary>
	public GameObject katate;
	public GameObject ryoute;

	/// <summary>
	/// VoiceOn is shown when Voice_Flg is 1 and VoiceOff when it is 0.
	/// </summary>
	public GameObject VoiceOn;
	public GameObject VoiceOff;

	public GameObject DasekiLeft;
	public GameObject DasekiRight;

	/// <summary>
	/// Resume switches this on every time the menu opens, and nothing here switches it off.
	/// </summary>
	public GameObject InningSet;

	/// <summary>
	/// Init activates exactly one of these boards when InningNum is 1, 3 or 5. Any other value,
	/// including the 0 returned for a missing key, leaves all three as the scene set them.
	/// </summary>
	public GameObject Inning1;
	public GameObject Inning3;
	public GameObject Inning5;

	/// <summary>
	/// Index i shows inning i + 1 and index 1 shows the running total, so these arrays need at
	/// least two entries.
	/// </summary>
	public NumberSpriteManager[] PlayerScore1;
	public NumberSpriteManager[] EnemyScore1;

	/// <summary>
	/// Columns 0 to 2 hold innings 1 to 3 and column 3 holds the total, so at least four entries
	/// are needed.
	/// </summary>
	public NumberSpriteManager[] PlayerScore3;
	public NumberSpriteManager[] EnemyScore3;

	/// <summary>
	/// Columns 0 to 4 hold innings 1 to 5 and column 5 holds the total, so at least six entries are
	/// needed.
	/// </summary>
	public NumberSpriteManager[] PlayerScore5;
	public NumberSpriteManager[] EnemyScore5;

	/// <summary>
	/// Source of the base flags, the current inning number (counted from 1) and both running totals
	/// read by Resume.
	/// </summary>
	public MainObjectMyPuck puck;

	//塁表示用ネオン
	public GameObject Neon1;
	public GameObject Neon2;
	public GameObject Neon3;


	// 初期化
	public override void Init()
	{
		switch (PlayerPrefs.GetInt("InningNum"))
		{
			case 1:
				Inning1.gameObject.SetActive(true);
				Inning3.gameObject.SetActive(false);
				Inning5.gameObject.SetActive(false);
				break;
			case 3:
				Inning1.gameObject.SetActive(false);
				Inning3.gameObject.SetActive(true);
				Inning5.gameObject.SetActive(false);
				break;
			case 5:
				Inning1.gameObject.SetActive(false);
				Inning3.gameObject.SetActive(false);
				Inning5.gameObject.SetActive(true);
				break;
		}

	

		// With the default of 1, a first run counts as katate. Writing the value straight back
		// stores that default in PlayerPrefs.
		int buttonflg = PlayerPrefs.GetInt("PlayHand", 1);
		if (buttonflg == 0) {
			PlayerPrefs.SetInt("PlayHand", buttonflg);
			ryoute.SetActive(true);
			katate.SetActive(false);
		} else if (buttonflg == 1) {
			PlayerPrefs.SetInt("PlayHand", buttonflg);
			ryoute.SetActive(false);
			katate.SetActive(true);
		}

		// Storing the default here matters because ClickVoiceButton reads this key without a
		// default. For a missing key that read would give 0 instead of 1.
		buttonflg = PlayerPrefs.GetInt("Voice_Flg", 1);
		if (buttonflg == 0) {
			PlayerPrefs.SetInt("Voice_Flg", buttonflg);
			VoiceOff.SetActive (true);
			VoiceOn.SetActive (false);
		} else if (buttonflg == 1) {
			PlayerPrefs.SetInt("Voice_Flg", buttonflg);
			VoiceOff.SetActive(false);
			VoiceOn.SetActive(true);
		}

		// Only the BGM flag decides which icon is shown.
		if (!SingletonCustom<AudioManager>.Instance.GetBgmFlg())
		{
			//OFF
			mSoundButton.TextureName = "VolumeOFF";
		}
		else
		{
			//ON
			mSoundButton.TextureName = "VolumeON";
		}
	}



	// ポーズ解除
	public override void Resume()
	{
		InningSet.SetActive(true);

		// ClickResumeButton is the handler that sets the level back to NONE.
		SetPauseFlg(PAUSE_LEVEL.ALL);

		// Each neon light mirrors one base flag of the puck's base count, recomputed on every
		// Resume.
		if (puck.mBaseCount.ONEBASEFLG )
		{
			Neon1.SetActive(true);
		}else{
			Neon1.SetActive(false);
		}

		if (puck.mBaseCount.TWOBASEFLG )
		{
			Neon2.SetActive(true);
		}else
		{
			Neon2.SetActive(false);
		}

		if (puck.mBaseCount.THREEBASEFLG )
		{
			Neon3.SetActive(true);
		}else{
			Neon3.SetActive(false);
		}

		//自分が攻撃中
		if (Scene_Main.nowAttackPlayer)
		{

			// A finished inning n is stored under "InningScore1" + n for the player and
			// "InningScore2" + n for the enemy. For example, inning 2 reads the keys InningScore12
			// and InningScore22.
			int InningNum = PlayerPrefs.GetInt("InningNum");

 			// The player's score for the inning in progress; a missing key counts as 0.
 			int PreInningScore1 = PlayerPrefs.GetInt("InningScore1" + puck.NowInningNum.ToString(), 0);

			// These cases match the boards chosen in Init. Any other InningNum fills no digits.
			switch (InningNum)
			{
				case 1:
					// In this branch only innings before the current one are read, so the loop
					// stops at NowInningNum - 1. With NowInningNum 1 it does nothing, and with
					// NowInningNum 3 it fills columns 0 and 1.
					for(int index = 1 ; index < puck.NowInningNum ; ++index)
					{ 
						int PrePlayerScore = PlayerPrefs.GetInt ("InningScore1" + index);

						PlayerScore1[index - 1].SetNumber(PrePlayerScore.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
						// Scores of 10 or more get a width scale of 0.5 so both digits take the
						// space of one.
						if(PrePlayerScore >=10)
						{
							PlayerScore1[index - 1].SetWidthScale(0.5f);

						}

						int PreEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);

						EnemyScore1[index - 1].SetNumber(PreEnemyScore.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
						if(PreEnemyScore >=10)
						{
							EnemyScore1[index - 1].SetWidthScale(0.5f);
						}
					}

					//最初に選んだ回
					PlayerScore1[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					//現在行われている回
					PlayerScore1[puck.NowInningNum - 1].SetNumber(PreInningScore1.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					// Column 1 comes right after the single inning column and receives the running
					// totals from the puck.
					PlayerScore1[1].SetNumber(puck.Player1Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					
					EnemyScore1[1].SetNumber(puck.Player2Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					if(PreInningScore1 >= 10)
					{
						PlayerScore1[puck.NowInningNum - 1].SetWidthScale(1);
						PlayerScore1[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}

					if(puck.Player1Score >= 10)
					{
						PlayerScore1[1].SetWidthScale(1);
						PlayerScore1[1].SetWidthScale(0.5f);

					}

					if(puck.Player2Score >= 10)
					{
						EnemyScore1[1].SetWidthScale(1);
						EnemyScore1[1].SetWidthScale(0.5f);

					}

					break;
				case 3:
					// Same steps for the 3-inning board, where the current inning goes to column
					// NowInningNum - 1 and the totals go to column 3.
					for(int index = 1 ; index < puck.NowInningNum ; ++index)
					{ 
						int PrePlayerScore = PlayerPrefs.GetInt ("InningScore1" + index);
						Debug.Log( "自: " + index + "回 " + PrePlayerScore + "点");

						PlayerScore3[index - 1].SetNumber(PrePlayerScore.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

						if(PrePlayerScore >=10)
						{
							PlayerScore3[index - 1].SetWidthScale(0.5f);
						}

						int PreEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);

						EnemyScore3[index - 1].SetNumber(PreEnemyScore.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
						if(PreEnemyScore >=10)
						{
							EnemyScore3[index - 1].SetWidthScale(0.5f);
						}
					}

					//最初に選んだ回
					PlayerScore3[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					//現在行われている回
					PlayerScore3[puck.NowInningNum - 1].SetNumber(PreInningScore1.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					// Column 3 is the totals column, one past the last inning column.
					PlayerScore3[3].SetNumber(puck.Player1Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					EnemyScore3[3].SetNumber(puck.Player2Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);

					if(PreInningScore1 >= 10)
					{
						PlayerScore3[puck.NowInningNum - 1].SetWidthScale(1);
						PlayerScore3[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}

					if(puck.Player1Score >= 10)
					{
						PlayerScore3[3].SetWidthScale(1);
						PlayerScore3[3].SetWidthScale(0.5f);

					}

					if(puck.Player2Score >= 10)
					{
						EnemyScore3[3].SetWidthScale(1);
						EnemyScore3[3].SetWidthScale(0.5f);

					}
					break;
				case 5:
					// Same steps for the 5-inning board, where the totals go to column 5.
					for(int index = 1 ; index < puck.NowInningNum ; ++index)
					{ 

						int PrePlayerScore = PlayerPrefs.GetInt ("InningScore1" + index);

						PlayerScore5[index - 1].SetNumber(PrePlayerScore.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);

						if(PrePlayerScore >=10)
						{
							PlayerScore5[index - 1].SetWidthScale(0.5f);
						}

						int PreEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);
						Debug.Log( "敵: " + index + "回 " + PreEnemyScore + "点");
						EnemyScore5[index - 1].SetNumber(PreEnemyScore.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);
		
						if(PreEnemyScore >=10)
						{
							EnemyScore5[index - 1].SetWidthScale(0.5f);
						}
					}

					//最初に選んだ回
					PlayerScore5[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);

					//現在行われている回
					PlayerScore5[puck.NowInningNum - 1].SetNumber(PreInningScore1.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);

					// Column 5 is the totals column, one past the fifth inning column.
					PlayerScore5[5].SetNumber(puck.Player1Score.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);
					EnemyScore5[5].SetNumber(puck.Player2Score.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);


					if(PreInningScore1 >= 10)
					{
						PlayerScore5[puck.NowInningNum - 1].SetWidthScale(1);
						PlayerScore5[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}

					if(puck.Player1Score >= 10)
					{
						PlayerScore5[5].SetWidthScale(1);
						PlayerScore5[5].SetWidthScale(0.5f);

					}

					if(puck.Player2Score >= 10)
					{
						EnemyScore5[5].SetWidthScale(1);
						EnemyScore5[5].SetWidthScale(0.5f);

					}
					break;
			}
		}else{
			// When the player is not attacking, the loop runs through the current inning inclusive
			// (index < NowInningNum + 1). With NowInningNum 2 it fills columns 0 and 1 for both
			// sides.
			int InningNum = PlayerPrefs.GetInt("InningNum");
			// Read without a default, so a missing key gives 0.
			int PreInningScore2 = PlayerPrefs.GetInt ("InningScore2" + puck.NowInningNum.ToString());
			switch (InningNum) {
				case 1:
					//敵のイニング復元と、自分のイニング復元
					for (int index = 1; index < puck.NowInningNum + 1; ++index) {
						int preInningEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);
					
						EnemyScore1 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1,  NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { EnemyScore1 [index - 1].SetWidthScale (0.5f); }
						// The same variable is reused for the player's score of that inning.
						preInningEnemyScore = PlayerPrefs.GetInt ("InningScore1" + index);
						PlayerScore1 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1,  NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { PlayerScore1 [index - 1].SetWidthScale (0.5f); }
					}
										PlayerScore1[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					
					
					
					
					// The player's total goes to column 1. The enemy's current-inning column is
					// then written again with the value read before the switch.
					PlayerScore1[1].SetNumber(puck.Player1Score.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);
					if (puck.Player1Score >= 10) { PlayerScore1[1].SetWidthScale(0.5f); }
					
					EnemyScore1[puck.NowInningNum - 1].SetNumber(PreInningScore2.ToString(), -1,  NumberSpriteManager.FONT_TYPE.MAX);
					EnemyScore1[1].SetNumber(puck.Player2Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					
					if(PreInningScore2 >= 10)
					{
						EnemyScore1[puck.NowInningNum - 1].SetWidthScale(1);
						EnemyScore1[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}
					
					if(puck.Player2Score >= 10)
					{
						EnemyScore1[1].SetWidthScale(1);
						EnemyScore1[1].SetWidthScale(0.5f);
					}
					
					break;

				case 3:
					//敵のイニング復元と、自分のイニング復元
					for (int index = 1; index < puck.NowInningNum + 1; ++index) {
						int preInningEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);
						Debug.Log ("敵: " + index + "回 " + preInningEnemyScore + "点");

						EnemyScore3 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1,  NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { EnemyScore3 [index - 1].SetWidthScale (0.5f); }

						preInningEnemyScore = PlayerPrefs.GetInt ("InningScore1" + index);
						Debug.Log ("自: " + index + "回 " + preInningEnemyScore + "点");
						PlayerScore3 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { PlayerScore3 [index - 1].SetWidthScale (0.5f); }
					}
										PlayerScore3[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					// Column 3 is the totals column of the 3-inning board.
					PlayerScore3[3].SetNumber(puck.Player1Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					if (puck.Player1Score >= 10) { PlayerScore3[3].SetWidthScale(0.5f); }
					EnemyScore3[puck.NowInningNum - 1].SetNumber(PreInningScore2.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					EnemyScore3[3].SetNumber(puck.Player2Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					
					if(PreInningScore2 >= 10)
					{
						EnemyScore3[puck.NowInningNum - 1].SetWidthScale(1);
						EnemyScore3[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}
					
					if(puck.Player2Score >= 10)
					{
						EnemyScore3[3].SetWidthScale(1);
						EnemyScore3[3].SetWidthScale(0.5f);
					
					}

					break;

				case 5:

					//敵のイニング復元と、自分のイニング復元
					Debug.Log("今のイニング:" + puck.NowInningNum);
					// Same restore for the 5-inning board; the totals go to column 5.
					for (int index = 1; index < puck.NowInningNum + 1; ++index) {
						int preInningEnemyScore = PlayerPrefs.GetInt ("InningScore2" + index);
						Debug.Log ("敵: " + index + "回 " + preInningEnemyScore + "点");

						EnemyScore5 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { EnemyScore5 [index - 1].SetWidthScale (0.5f); }

						preInningEnemyScore = PlayerPrefs.GetInt ("InningScore1" + index);
						Debug.Log ("自: " + index + "回 " + preInningEnemyScore + "点");

						PlayerScore5 [index - 1].SetNumber (preInningEnemyScore.ToString (), -1, NumberSpriteManager.FONT_TYPE.MAX);
						if (preInningEnemyScore >= 10) { PlayerScore5 [index - 1].SetWidthScale (0.5f); }
					}
										PlayerScore5[0].SetNumber(PlayerPrefs.GetInt("InningScore1" + 1).ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					// Column 5 is the totals column of the 5-inning board.
					PlayerScore5[5].SetNumber(puck.Player1Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					if (puck.Player1Score >= 10) { PlayerScore5[5].SetWidthScale(0.5f); }
					EnemyScore5[puck.NowInningNum - 1].SetNumber(PreInningScore2.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					EnemyScore5[5].SetNumber(puck.Player2Score.ToString(), -1, NumberSpriteManager.FONT_TYPE.MAX);
					
					if(PreInningScore2 >= 10)
					{
						EnemyScore5[puck.NowInningNum - 1].SetWidthScale(1);
						EnemyScore5[puck.NowInningNum - 1].SetWidthScale(0.5f);
					}
					
					if(puck.Player2Score >= 10)
					{
						EnemyScore5[5].SetWidthScale(1);
						EnemyScore5[5].SetWidthScale(0.5f);
						
					}

					break;
			}

		}

		// Plays the pause sound and shows both banners; ClickResumeButton hides the same two
		// banners.
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PAUSE0);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, true);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
	}

	// ステージセレクトボタンイベント
	public void ClickSteseleButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音
		// Leaves for stage select with a fade out.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT);
	}

	// ポーズ解除ボタンイベント
	public void ClickResumeButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音
		// Reverses Resume: the menu is hidden, the pause level that Resume set to ALL is cleared,
		// and both banners and the rectangle ad are hidden.
		gameObject.SetActive(false);
		SetPauseFlg(PAUSE_LEVEL.NONE);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP,    false);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
		AdManager.Instance.ShowRectangle(false);
	}

	// リトライボタンイベント
	public void ClickRetryButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音
		// Loads the MAIN scene type through a fade out.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}

	// ヘルプボタンイベント
	public void ClickHelpButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音
		// Opens help without deactivating this menu and shows only the top banner again.
		SingletonCustom<Scene_Help>.Instance.ShowHelp();
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, true);
	}

	// サウンドボタンイベント
	public void ClickSoundButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
																						
		// The flag is flipped first and then read back, so the branch below acts on the new state.
		// Turning it off stops the BGM, and turning it on starts BB_MAIN.
		SingletonCustom<AudioManager>.Instance.ReverseBgmFlg();							// サウンドフラグ更新
		if (!SingletonCustom<AudioManager>.Instance.GetBgmFlg())
		{
			//サウンド停止
			//OFF
			mSoundButton.TextureName = "VolumeOFF";
			SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);
		}
		else
		{
			//サウンド再生
			//ON
			mSoundButton.TextureName = "VolumeON";
			SingletonCustom<AudioManager>.Instance.BgmPlay(AudioManager.BGM_INDEX.BB_MAIN, true);
		}
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);		// ボタン音
	}

	/// <summary>
	/// Toggles PlayHand between 0 and 1 and swaps katate and ryoute to match. The new value is set
	/// with SetInt and is not saved explicitly here.
	/// </summary>
	public void ClickHandButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }// フェード中は無視
	
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音

		// Both reads use the default 1, so a missing key is treated as 1 and becomes 0.
		if(( PlayerPrefs.GetInt("PlayHand",1) == 0 ))
		{
			PlayerPrefs.SetInt("PlayHand",1);
			katate.SetActive(true);
			ryoute.SetActive(false);
		}else if(( PlayerPrefs.GetInt("PlayHand",1) == 1 ))
		{
			PlayerPrefs.SetInt("PlayHand",0);
			katate.SetActive(false);
			ryoute.SetActive(true);
		}

	}

	/// <summary>
	/// Toggles Voice_Flg and calls PlayerPrefs.Save right away. It has no fade check, so it also
	/// acts during a fade. Its reads have no default, so a missing key counts as 0 and becomes 1.
	/// </summary>
	public void ClickVoiceButton()
	{
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音

		
		if(( PlayerPrefs.GetInt("Voice_Flg") == 0 ))
		{
			PlayerPrefs.SetInt("Voice_Flg", 1);
			PlayerPrefs.Save();
			VoiceOn.SetActive(true);
			VoiceOff.SetActive(false);
		}else if(( PlayerPrefs.GetInt("Voice_Flg") == 1 ))
		{
			PlayerPrefs.SetInt("Voice_Flg", 0);
			PlayerPrefs.Save();
			VoiceOn.SetActive(false);
			VoiceOff.SetActive(true);
		}
	}

	// タイトルボタンイベント
	public void ClickTitleButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
		
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);	// ボタン音
		// Returns to the title scene with a fade out.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE, LoadingManager.FADE_TYPE.OUT);
	}
}
