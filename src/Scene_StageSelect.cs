/*
 * Runs the stage-select screen as a StateBaseClass state. The screen is a horizontally scrolled
 * strip of areas, each one window width wide, and each area holds a grid of stage buttons. Init
 * builds and places the buttons once. Resume recounts stars per area, sets the lock covers and
 * restores a saved area. StateCheckNowArea keeps the current area, the arrows and the per-area
 * button scrolling in step with the strip position. Clicks arrive by SendMessage from AreaButton
 * and StageButton with one-based numbers, and choosing a stage opens a preview whose yes button
 * moves to puck select.
 */
using UnityEngine;

public class Scene_StageSelect : StateBaseClass
{
	/// <summary>
	/// PlayerPrefs key for an area to return to; -1 means none, and Resume resets it to -1 after
	/// one use.
	/// </summary>
	public static string		PREF_PLAY_AREA_NO = "PREF_PLAY_AREA_NO";

    public GameObject			mAreaButtonAnchor;
    public AreaButton			mAreaButtonPref;

    public GameObject[]			mStageButtonAnchor;
	public StageButton[]		mStageButtonPref;
	private StageButton[]		mStageButton;

	public GameObject			mStageButtonGreenPref;
	private GameObject			mStageButtonGreen;
	
	public ScrollManager[]		mStageButtonScroll;

	public GameObject			mStagePreview;
	public ScrollManager		mScrollObject;

	public tk2dSpriteController mAreaPrevArrow;
	public tk2dSpriteController mAreaNextArrow;
	public tk2dSpriteController mAreaUnderArrow;

	public float mArrowAlphaTime;

	private int[]				mAreaStarNum;

	public GameObject mScrollEndAnchor;

	public GameObject[] mAreaLock;

	public NumberSpriteManager[] mAreaStarNumText;

	private float				AREA_BUTTON_SPACE = 0.97f;
	private float				STAGE_BUTTON_LINE_SPACE = 165;
	private float				STAGE_BUTTON_SPACE = 0.15f;
	/// <summary>
	/// Buttons per row: index % 3 picks the column and index / 3 the row.
	/// </summary>
	private int 				STAGE_RANK_NUM = 3;

	public float				AREA_BUTTON_EXPANSION;

	private int					mNowAreaNo;


	// Use this for initialization
	public override void Init()
	{
		// Area-major layout: index i belongs to area i / STAGE_NUM and is stage i % STAGE_NUM
		// within it.
		mStageButton = new StageButton[Define.STAGE_NUM * Define.AREA_NUM];
		mAreaStarNum = new int[Define.AREA_NUM];
		
		for(int i = 0; i < mStageButton.Length; ++i)
		{
			// Prefab and anchor are both chosen per area, so mStageButtonPref and
			// mStageButtonAnchor need an entry for each area.
			mStageButton[i] = GameObject.Instantiate(mStageButtonPref[i / Define.STAGE_NUM], mStageButtonAnchor[i / Define.STAGE_NUM].transform.position, Quaternion.identity);
			mStageButton[i].transform.parent = mStageButtonAnchor[i / Define.STAGE_NUM].transform;
			mStageButton[i].SetSendTarget(gameObject);
			mStageButton[i].SetButtonNo(i % Define.STAGE_NUM);
		}
		
		// The column pitch is the button width plus 15 percent; with a width of 100 that is 115.
		CalcManager.mCalcVector3.x = mStageButton[0].GetButton().GetSize().x + mStageButton[0].GetButton().GetSize().x * STAGE_BUTTON_SPACE;
		CalcManager.mCalcVector3.y = 0;
		CalcManager.mCalcVector3.z = 0;

		for(int i = 0; i < mStageButton.Length; ++i)
		{
			// Starts pitch * (columns - 1) / 2 left of the anchor so a row of three is centred on
			// it: with pitch 115, x lands at anchor - 115, anchor and anchor + 115.
			CalcManager.mCalcVector2.x = mStageButtonAnchor[i / Define.STAGE_NUM].transform.position.x - (CalcManager.mCalcVector3.x * (STAGE_RANK_NUM - 1)) * 0.5f;
			
			// Each row drops 165 below the anchor; in the first area, the stage at index 4 sits in
			// column 1 of row 1.
			mStageButton[i].transform.position = new Vector3(
				CalcManager.mCalcVector2.x + CalcManager.mCalcVector3.x * (i % STAGE_RANK_NUM),
				mStageButtonAnchor[i / Define.STAGE_NUM].transform.position.y - STAGE_BUTTON_LINE_SPACE * ((i % Define.STAGE_NUM) / STAGE_RANK_NUM),
				mStageButton[i].transform.position.z);
		}

		// Builds STAGE_NUM green buttons in the same grid under the fourth anchor; only the last
		// one stays referenced in mStageButtonGreen.
		for(int i = 0; i < Define.STAGE_NUM; ++i)
		{
			mStageButtonGreen = GameObject.Instantiate(mStageButtonGreenPref, mStageButtonAnchor[3].transform.position, Quaternion.identity);
			mStageButtonGreen.transform.parent = mStageButtonAnchor[3].transform;
			CalcManager.mCalcVector2.x =
				mStageButtonAnchor[3].transform.position.x - (CalcManager.mCalcVector3.x * (STAGE_RANK_NUM - 1)) * 0.5f;
			mStageButtonGreen.transform.position = new Vector3(
				CalcManager.mCalcVector2.x + CalcManager.mCalcVector3.x * (i % STAGE_RANK_NUM),
				mStageButtonAnchor[3].transform.position.y - STAGE_BUTTON_LINE_SPACE * (i / STAGE_RANK_NUM),
				mStageButtonGreen.transform.position.z);
		}
		
		mNowAreaNo = 0;

		SetState(new StateMethod(StateCheckNowArea));
	}

	// フェード後や復帰時の初期化
	public override void Resume()
	{
		SingletonCustom<AudioManager>.Instance.BgmStop(AudioManager.BGM_INDEX.MAX_NUM);

		bool areaLockFlg = false;

		int starNum = 0;

		for(int i = 0; i < mAreaStarNum.Length; ++i)
		{
			// Totals are rebuilt from zero on each Resume, so returning to this screen does not
			// add to the old counts.
			mAreaStarNum[i] = 0;
		}

		for(int i = 0; i < mStageButton.Length; ++i)
		{
			// Each stage adds its star count, and negative values count as zero.
			mAreaStarNum[i / Define.STAGE_NUM] += (starNum >= 0 ? starNum : 0);

			// Runs on the last stage of each area after the first, when the previous area's total
			// is complete; mAreaLock[k] is shown while area k has fewer than NEXT_OPEN_NEED_STAR
			// stars.
			if(i >= Define.STAGE_NUM && (i % Define.STAGE_NUM >= Define.STAGE_NUM - 1))
			{
				if(mAreaStarNum[i / Define.STAGE_NUM - 1] < Define.NEXT_OPEN_NEED_STAR)
				{
					areaLockFlg = true;
					mAreaLock[(i / Define.STAGE_NUM) - 1].SetActive(true);
				}
				else
				{
					mAreaLock[(i / Define.STAGE_NUM) - 1].SetActive(false);
				}
			}

			if(starNum < 0)
			{
				areaLockFlg = true;
			}
		}

		for(int i = 0; i < mAreaStarNumText.Length; ++i)
		{
			// Zero or less is written as 0.
			if(mAreaStarNum[i] > 0)
			{
				mAreaStarNumText[i].SetNumber("" + mAreaStarNum[i]);
			}
			else
			{
				mAreaStarNumText[i].SetNumber("0");
			}
		}

		// A saved area n moves the strip straight to W/2 - W*n; with W = 640, area 2 gives 320 -
		// 1280 = -960.
		if(PlayerPrefs.GetInt(PREF_PLAY_AREA_NO, -1) != -1)
		{
			CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * PlayerPrefs.GetInt(PREF_PLAY_AREA_NO, -1);
			CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
			CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;

			// Skipped when the target lies past mScrollEndAnchor, so the strip is never placed
			// beyond its end.
			if(CalcManager.mCalcVector3.x >= mScrollEndAnchor.transform.position.x)
			{
				mScrollObject.transform.position = CalcManager.mCalcVector3;
			}

			// Reset and saved at once, so the jump happens only on the first Resume after the key
			// is set.
			PlayerPrefs.SetInt(PREF_PLAY_AREA_NO, -1);
			PlayerPrefs.Save();
		}

		// Runs the area check now, so the arrows and buttons match the restored position before
		// any input.
		SetNowArea();
	}

	// 選択エリアのチェック
	public void StateCheckNowArea()
	{
		// While the strip scrolls, every stage-button scroll is disabled and the arrows are
		// hidden; the area is recomputed only once the strip stops.
		if(mScrollObject.GetScrollFlg())
		{
			for(int i = 0; i < mStageButtonScroll.Length; ++i)
			{
				mStageButtonScroll[i].SetDisableFlg(true);
			}

			mAreaPrevArrow.gameObject.SetActive(false);
			mAreaNextArrow.gameObject.SetActive(false);
			mAreaUnderArrow.gameObject.SetActive(false);
			return;
		}

		SetNowArea();
	}

	// 表示エリアの設定
	private void SetNowArea()
	{
		mAreaNextArrow.gameObject.SetActive(true);
		mAreaPrevArrow.gameObject.SetActive(true);
		mAreaUnderArrow.gameObject.SetActive(true);

		// All button scrolls start disabled, and only the current area's scroll is enabled again
		// below, and only if it is unlocked.
		for(int i = 0; i < mStageButtonScroll.Length; ++i)
		{
			mStageButtonScroll[i].SetDisableFlg(true);
		}

		// The strip x picks the area in window widths: x >= 0 is area 0, down to -W is area 1,
		// down to -2W is area 2, and anything lower is area 3. With W = 640, x = -960 is area 2.
		if(mScrollObject.transform.position.x >= 0)
		{
			mNowAreaNo = 0;
			mAreaPrevArrow.gameObject.SetActive(false);
		}
		else if(mScrollObject.transform.position.x >= - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth())
		{
			mNowAreaNo = 1;
		}
		else if(mScrollObject.transform.position.x >= - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * 2)
		{
			mNowAreaNo = 2;
		}
		else
		{
			mNowAreaNo = 3;
			mAreaNextArrow.gameObject.SetActive(false);
		}
		
		// Area 3 skips the selection and scroll setup, so no stage scroll is enabled there.
		if(mNowAreaNo != 3)
		{
			Main3DObjectManger.SetSelectAreaNo(mNowAreaNo);

			if(mNowAreaNo == 0)
			{
				mStageButtonScroll[mNowAreaNo].SetDisableFlg(false);
			}
			else if(mAreaStarNum[mNowAreaNo - 1] >= Define.NEXT_OPEN_NEED_STAR)
			{
				mStageButtonScroll[mNowAreaNo].SetDisableFlg(false);
			}
			
			// The down arrow hides once the area's button list cannot scroll further down.
			mAreaUnderArrow.gameObject.SetActive(!mStageButtonScroll[mNowAreaNo].IsOverScroll(ScrollManager.SCROLL_TYPE.DOWN));
		}		
		
		mArrowAlphaTime += Time.deltaTime;
		// The side arrows take a sine of 4t for alpha and the down arrow the cosine, so they pulse
		// a quarter cycle out of phase.
		mAreaNextArrow.ColorA = Mathf.Sin(mArrowAlphaTime * 4);
		mAreaPrevArrow.ColorA = mAreaNextArrow.ColorA;
		mAreaUnderArrow.ColorA = Mathf.Cos(mArrowAlphaTime * 4);
	}

	// エリアボタンをクリック
	public void ClickAreaButton(int _no)
	{
		// AreaButton sends its index plus one; this turns it back into a zero-based area, which is
		// then targeted at W/2 - W*n as in Resume.
		_no--;

		CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * _no;
		CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
		CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;

		// Moves only when the target is not past the strip's end anchor.
		if(CalcManager.mCalcVector3.x >= mScrollEndAnchor.transform.position.x)
		{
			mScrollObject.ForcingMove(CalcManager.mCalcVector3);
			Main3DObjectManger.SetSelectAreaNo(_no);

			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		}
	}
	
	// ステージ選択ボタンをクリック
	public void ClickStageSelectButton(int _no)
	{
		// A touch that moved 50 or more is treated as a drag of the list, not a tap, and opens
		// nothing.
		if(SingletonCustom<TouchManager>.Instance.MoveLength(0) >= 50)
		{
			return;
		}

		_no--;
		
		// Only one preview is shown at a time, and taps are ignored while it is open.
		if(mStagePreview.gameObject.activeSelf)
		{
			return;
		}
		
		mStagePreview.gameObject.SetActive(true);
		
		// _no arrives one-based from StageButton; the modulo keeps the map number within one area.
		Main3DObjectManger.SetSelectMapNo(_no % Define.STAGE_NUM);

		// The strip stays frozen while the preview is open, and either preview button frees it
		// again.
		mScrollObject.SetDisableFlg(true);

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
	}

	// Previewの「はい」ボタン
	public void ClickPreviewYes()
	{
		// Ignored during a fade, so a second tap cannot start another scene change.
		if(SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}
		
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PUCK_SELECT);

		mStagePreview.gameObject.SetActive(false);

		mScrollObject.SetDisableFlg(false);

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
	}
	
	// Previewの「いいえ」ボタン
	public void ClickPreviewNo()
	{
		mStagePreview.gameObject.SetActive(false);

		mScrollObject.SetDisableFlg(false);

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
	}
	
	// タイトルに戻る
	public void ClickReturnTitle()
	{
		// 即シーン移動しているので、移動中なら処理はしないように
		if(SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);

		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE);
	}

	// 次のエリアへ
	public void ClickNextArrow()
	{
		Debug.Log("ClickNextArrow");

		// From area 1 with W = 640, the target is 320 - 1280 = -960, which is area 2's position.
		CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * (mNowAreaNo + 1);
		CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
		CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;
		
		if(CalcManager.mCalcVector3.x >= mScrollEndAnchor.transform.position.x)
		{
			mScrollObject.ForcingMove(CalcManager.mCalcVector3);
		}
	}
	
	// 前のエリアへ
	public void ClickPrevArrow()
	{
		CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * (mNowAreaNo - 1);
		CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
		CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;
	
		// The limit W/2 is area 0's position, so from area 0 the target W/2 + W is refused.
		if(CalcManager.mCalcVector3.x <= SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2)
		{
			mScrollObject.ForcingMove(CalcManager.mCalcVector3);
		}
	}

	// ロックボタンをクリック
	public void ClickLockButton01()
	{
		// Targets area 0, at x = W/2.
		CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * (1 - 1);
		CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
		CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;

		if(CalcManager.mCalcVector3.x >= mScrollEndAnchor.transform.position.x)
		{
			mScrollObject.ForcingMove(CalcManager.mCalcVector3);
			Main3DObjectManger.SetSelectAreaNo(0);

			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		}
	}
	
	// ロックボタンをクリック
	public void ClickLockButton02()
	{
		// Targets area 1, at x = W/2 - W = -W/2.
		CalcManager.mCalcVector3.x = SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() / 2 - SingletonCustom<GlobalCameraManager>.Instance.GetWindowWidth() * (2 - 1);
		CalcManager.mCalcVector3.y = mScrollObject.transform.position.y;
		CalcManager.mCalcVector3.z = mScrollObject.transform.position.z;
	
		if(CalcManager.mCalcVector3.x >= mScrollEndAnchor.transform.position.x)
		{
			mScrollObject.ForcingMove(CalcManager.mCalcVector3);
			Main3DObjectManger.SetSelectAreaNo(1);

			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		}
	}

	/// <summary>
	/// Uses the same fade guard as ClickReturnTitle, but goes to puck select without the preview.
	/// </summary>
	public void ClickPuckSelectButton()
	{
		// 即シーン移動しているので、移動中なら処理はしないように
		if(SingletonCustom<SceneManager>.Instance.GetFadeFlg())
		{
			return;
		}

		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BUTTON0);
		
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.PUCK_SELECT);
	}
}
