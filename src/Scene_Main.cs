/*
 * Runs the main game scene as a state machine: Init sets four camera presets by play mode, the
 * background color and music, then steps through puck creation, the start direction and a
 * per-frame check of the pitcher manager's game-over and game-clear flags. Update handles the back
 * key and, while CameraChangeFlg is set, blends the camera between an out and an in preset over
 * CameraSwitchTime using mStateTime. The menu button, application pause and the back key each open
 * the menu and pause everything, but only until mGameEndFlg is set. Endless-mode states and a
 * restart flag kept in PlayerPrefs sit alongside.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections;

public class Scene_Main : StateBaseClass
{
	/// <summary>
	/// These are PlayerPrefs keys; ENDLESS_RESTART_FLG is read by IsEndlessStartFlg and written by
	/// SetEndlessStartFlg.
	/// </summary>
	public const string ENDLESS_STAGE_FLG = "ENDLESS_STAGE_FLG";
	public const string ENDLESS_RESTART_FLG = "ENDLESS_RESTART_FLG";
	public const string PLAY_MODE = "PLAY_MODE";
	
	

    public Camera m3DCamera;
	public Vector3 m3DCameraPntBackUp;
	public Skybox m3DCameraBackGround;
	public Material[] mBackGroundMaterials;
	public float CameraSwitchTime;
	/// <summary>
	/// Shared by every instance; Update picks the blend pair from it, and clickChangeCamera toggles
	/// it between BatterIn and BatterOut.
	/// </summary>
	public static CameraState nowCameraState;
	private struct ZoomCamera{
		public Vector3 pos;
		public Vector3 rot;
		public float FOV;
	}
	private ZoomCamera BatterInCamera;
	private ZoomCamera BatterOutCamera;
	private ZoomCamera PitcherInCamera;
	private ZoomCamera PitcherOutCamera;
	private ZoomCamera NowCamera;


	public enum CameraState
	{
		none,
		PitcherIn,
		PitcherOut,
		BatterIn,
		BatterOut,

	}

	//回転中かどうか
	public static bool CameraChangeFlg = false;

	// ボール
	public bool CatchFlg;
	public static bool nowAttackPlayer;
	public GUIStyle style;
	public GameObject mMenuObject;

	public Main3DObjectManger mMain3DObjectManger;
	public GameObject mScrollHitCheck;


	public GameStart mStartDirection;

	/// <summary>
	/// Set once a result state is entered, it blocks ClickMenuButton and the back key so the menu
	/// cannot reopen over a result.
	/// </summary>
	bool mGameEndFlg;

	// ポーズボタン
	public tk2dButtonController mPauseBtn;
	// エンドレスモードメニュー
	public PauseMenuManager mEndlessMenuObject;

	// 球場に戻るボタン(リザルト)
	public GameObject Result;

	ArrayList BaseCount = new ArrayList();
	float memory;

	public Material[] BaseBallMaterial;


	public override void Init()
	{
		mMain3DObjectManger.ChangeBBMaterial();
		nowAttackPlayer = true;
		// The player attacks first except in single-player mode when Define.ORDER_FIRST is false.
		if (!Define.ORDER_FIRST && Define.PLAYONE_MODE)
		{
			nowAttackPlayer = false;
		}

		// Single-player mode uses angled presets with differing FOVs; otherwise all four look
		// straight down at 90 degrees pitch, with the Pitcher ones turned 180 degrees in yaw.
		if(Define.PLAYONE_MODE){
		BatterOutCamera.pos.x = 0f;
		BatterOutCamera.pos.y = 22f;
		BatterOutCamera.pos.z = -46.7f;
		BatterOutCamera.rot.x = 75f;
		BatterOutCamera.rot.y = 0;
		BatterOutCamera.rot.z = 0;
		BatterOutCamera.FOV = 90;


		BatterInCamera.pos.x = 0f;
		BatterInCamera.pos.y = 3f;
		BatterInCamera.pos.z = -62f;
		BatterInCamera.rot.x = 34f;
		BatterInCamera.rot.y = 0;
		BatterInCamera.rot.z = 0;
		BatterInCamera.FOV = 65;


		PitcherOutCamera.pos.x = 0f;
		PitcherOutCamera.pos.y = 25f;
		PitcherOutCamera.pos.z = -26.5f;
		PitcherOutCamera.rot.x = 85f;
		PitcherOutCamera.rot.y = -180;
		PitcherOutCamera.rot.z = 0;
		PitcherOutCamera.FOV = 90;

		PitcherInCamera.pos.x = 0f;
		PitcherInCamera.pos.y = 3f;
		PitcherInCamera.pos.z = -37f;
		PitcherInCamera.rot.x = 45f;
		PitcherInCamera.rot.y = -180;
		PitcherInCamera.rot.z = 0;
		PitcherInCamera.FOV = 70;
		}else{
			BatterOutCamera.pos.x = 0f;
			BatterOutCamera.pos.y = 26.5f;
			BatterOutCamera.pos.z = -33f;
			BatterOutCamera.rot.x = 90f;
			BatterOutCamera.rot.y = 0;
			BatterOutCamera.rot.z = 0;
			BatterOutCamera.FOV = 90;
			
			
			BatterInCamera.pos.x = 0f;
			BatterInCamera.pos.y = 21.5f;
			BatterInCamera.pos.z = -46.5f;
			BatterInCamera.rot.x = 90f;
			BatterInCamera.rot.y = 0;
			BatterInCamera.rot.z = 0;
			BatterInCamera.FOV = 42;
			
			
			PitcherOutCamera.pos.x = 0f;
			PitcherOutCamera.pos.y = 26.5f;
			PitcherOutCamera.pos.z = -33f;
			PitcherOutCamera.rot.x = 90f;
			PitcherOutCamera.rot.y = -180;
			PitcherOutCamera.rot.z = 0;
			PitcherOutCamera.FOV = 90;
			
			PitcherInCamera.pos.x = 0f;
			PitcherInCamera.pos.y = 21.5f;
			PitcherInCamera.pos.z = -46.5f;
			PitcherInCamera.rot.x = 90f;
			PitcherInCamera.rot.y = -180;
			PitcherInCamera.rot.z = 0;
			PitcherInCamera.FOV = 42;
		}

		SingletonCustom<GlobalCameraManager>.Instance.SetCameraGlobalRect(m3DCamera);
		m3DCamera.transform.localPosition = BatterOutCamera.pos;
		m3DCamera.transform.eulerAngles = BatterOutCamera.rot;
		m3DCamera.fieldOfView = BatterOutCamera.FOV;
		nowCameraState = CameraState.PitcherOut;
		NowCamera = BatterOutCamera;

		// The first set field-texture flag in Define picks the background color, with the last
		// color used when neither flag is set.
		if (Define.TEXTURE_BASEBALL_FIELD)
			m3DCamera.backgroundColor = new Color(0.27450982f,0.47843137f,0.03137255f);
		else if (Define.TEXTURE_BLACK_FIELD)
			m3DCamera.backgroundColor = new Color(0.20392157f,0.20392157f,0.2f);
		else
			m3DCamera.backgroundColor = new Color(0.32156864f,0.28235295f,0.6627451f);
			
		CameraChangeFlg = false;
		SingletonCustom<AudioManager>.Instance.BgmStop( AudioManager.BGM_INDEX.MAX_NUM );
		// Init goes straight to StateCreateObject; StateCreateStage, which also leads there, is
		// not entered from Init.
		SetState( StateCreateObject, true  );
		SingletonCustom<AudioManager>.Instance.BgmPlay( AudioManager.BGM_INDEX.BB_MAIN, true, 0.0f, 1.0f );


		mGameEndFlg = false;
	}
	// 各ステージ情報のセット
	
	void StateCreateStage()
	{
		mMain3DObjectManger.CreateStage(-1, -1);
		SetState( StateCreateObject, true );
		// The guide line is sized from the field length the object manager reports, so CreateStage
		// must run before this call.
		SingletonCustom<MainPitcherManager>.Instance.GuideLineLengthen(mMain3DObjectManger.GetFieldLengthMg());
		mIntervalTime = 1.0f;
	}
	
	void StateCreateObject()
	{
		// プレイヤーのボール作成
		SingletonCustom<MainPitcherManager>.Instance.STATE_PACK_APPER();
		SetState( StateStartDirection, true );
		mIntervalTime = 2.0f;
	}

	void StateStartDirection()
	{
		// ゲームスタート演出開始
		mStartDirection.STATE_START();
		SetState( StateCheckGameEndInit, StateCheckGameEnd, false );
		mIntervalTime = mStartDirection.GetDirectionTime();
		mIntervalTime = 0.0f;
		
	}
	
	void StateCheckGameEndInit()
	{
		// バトル開始
		SingletonCustom<MainPitcherManager>.Instance.SetGameStartFlg(true);
	}
	
	void StateCheckGameEnd()
	{
		// ゲームオーバーチェック
		if (SingletonCustom<MainPitcherManager>.Instance.GetGameOverFlg())
		{
			mIntervalTime = 0.5f;
			mGameEndFlg = true;
			SetState( StateResultFailedInit, StateResultFailed, false );
		}
		// ゲームクリアチェック
		if (SingletonCustom<MainPitcherManager>.Instance.GetGameClearFlg())
		{
			mIntervalTime = 2.0f;
			mGameEndFlg = true;
			SetState( StateResultClearInit, StateResultClear, false );
		}
	}
	void StateResultClearInit(){
		mMenuObject.SetActive(false);
	}
	void StateResultClear(){
		// Moves on to StatePause once the menu is inactive, which StateResultClearInit has just
		// ensured unless something reopened it.
		if(!mMenuObject.activeSelf)
		{
			UnityEngine.Debug.Log("StateResultClearInit");
			SetState ( StatePause, true);
		}
	}
	// リザルト終了
	void StateResultFailedInit()
	{
		mMenuObject.SetActive(false);
	}

	void StateResultFailed()
	{
		if (!mMenuObject.activeSelf)
		{
			mMenuObject.SetActive(false);
			// Unlike the clear path, the failed path also pauses everything at PAUSE_LEVEL.ALL
			// before idling in StatePause.
			StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.ALL);
			SetState ( StatePause, true);
		}
	}

	// ポーズ
	void StatePause()
	{
	}

	/// <summary>
	/// Sending the app to the background opens the menu through ClickMenuButton, so this is
	/// likewise ignored after the game ends.
	/// </summary>
	void OnApplicationPause(bool pauseState)
	{
		if (pauseState)
		{
			ClickMenuButton();
		}
	}

	public void ClickMenuButton()
	{
		
		// After a result the menu must stay shut, since the result states hide it and wait for it
		// to be inactive.
		if( mGameEndFlg == true ) return; // ゲーム終了

		mMenuObject.SetActive( true );
		
		StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.ALL );
	}

	void Update()
	{
		base.Update();


		memory = UnityEngine.Profiling.Profiler.usedHeapSize;

		if (!mGameEndFlg)
		{
			// The back key opens the menu only when the result screen is not showing, and it
			// pauses the whole game as the menu button does.
			if (Input.GetKeyDown(KeyCode.Escape) && !Result.activeSelf)
			{
			    mMenuObject.SetActive( true );
				
				StateBaseClass.SetPauseFlg( StateBaseClass.PAUSE_LEVEL.ALL );
			}
		}
		// While CameraChangeFlg is true, mStateTime drives the blend; otherwise it is zeroed every
		// frame, so a blend started by setting the flag and nowCameraState begins near its
		// starting preset.
		if (CameraChangeFlg){
			switch(nowCameraState){
			case CameraState.none:
				break;
			case CameraState.PitcherIn:
				if(mStateTime <= CameraSwitchTime) {
					// The blend is linear with t = mStateTime / CameraSwitchTime; with
					// CameraSwitchTime 1 and mStateTime 0.25, position, angles and FOV sit a
					// quarter of the way from out to in, so in single-player mode the FOV goes
					// from 90 toward 70 and reads 85.
					m3DCamera.transform.localPosition = PitcherOutCamera.pos + ((PitcherInCamera.pos-PitcherOutCamera.pos)*(mStateTime/CameraSwitchTime));
					// Rotation blends each Euler component on its own; both Pitcher presets share
					// a yaw of -180, so only the pitch changes.
					m3DCamera.transform.localRotation = Quaternion.Euler(PitcherOutCamera.rot+((PitcherInCamera.rot-PitcherOutCamera.rot)*(mStateTime/CameraSwitchTime)));
					m3DCamera.fieldOfView = PitcherOutCamera.FOV+((PitcherInCamera.FOV-PitcherOutCamera.FOV)*(mStateTime/CameraSwitchTime));
				}else{
					m3DCamera.transform.localPosition = PitcherInCamera.pos;
					m3DCamera.transform.localRotation = Quaternion.Euler(PitcherInCamera.rot);
					m3DCamera.fieldOfView = PitcherInCamera.FOV;
					CameraChangeFlg = false;
				}
				break;
			// The Out cases mirror the In cases, blending from the in preset back to the out one.
			case CameraState.PitcherOut:
				if(mStateTime <= CameraSwitchTime) {
					m3DCamera.transform.localPosition = PitcherInCamera.pos + ((PitcherOutCamera.pos-PitcherInCamera.pos)*(mStateTime/CameraSwitchTime));
					m3DCamera.transform.localRotation = Quaternion.Euler(PitcherInCamera.rot+((PitcherOutCamera.rot-PitcherInCamera.rot)*(mStateTime/CameraSwitchTime)));
					m3DCamera.fieldOfView = PitcherInCamera.FOV+((PitcherOutCamera.FOV-PitcherInCamera.FOV)*(mStateTime/CameraSwitchTime));
				}else{
					m3DCamera.transform.localPosition = PitcherOutCamera.pos;
					m3DCamera.transform.localRotation = Quaternion.Euler(PitcherOutCamera.rot);
					m3DCamera.fieldOfView = PitcherOutCamera.FOV;
					CameraChangeFlg = false;
				}
				break;
			case CameraState.BatterIn:
				if(mStateTime <= CameraSwitchTime) {
					m3DCamera.transform.localPosition = BatterOutCamera.pos + ((BatterInCamera.pos-BatterOutCamera.pos)*(mStateTime/CameraSwitchTime));
					m3DCamera.transform.localRotation = Quaternion.Euler(BatterOutCamera.rot+((BatterInCamera.rot-BatterOutCamera.rot)*(mStateTime/CameraSwitchTime)));
					m3DCamera.fieldOfView = BatterOutCamera.FOV+((BatterInCamera.FOV-BatterOutCamera.FOV)*(mStateTime/CameraSwitchTime));
				}else{
					m3DCamera.transform.localPosition = BatterInCamera.pos;
					m3DCamera.transform.localRotation = Quaternion.Euler(BatterInCamera.rot);
					m3DCamera.fieldOfView = BatterInCamera.FOV;
					CameraChangeFlg = false;
				}
				break;
			case CameraState.BatterOut:
				if(mStateTime <= CameraSwitchTime) {
					m3DCamera.transform.localPosition = BatterInCamera.pos + ((BatterOutCamera.pos-BatterInCamera.pos)*(mStateTime/CameraSwitchTime));
					m3DCamera.transform.localRotation = Quaternion.Euler(BatterInCamera.rot+((BatterOutCamera.rot-BatterInCamera.rot)*(mStateTime/CameraSwitchTime)));
					m3DCamera.fieldOfView = BatterInCamera.FOV+((BatterOutCamera.FOV-BatterInCamera.FOV)*(mStateTime/CameraSwitchTime));
				}else{
					m3DCamera.transform.localPosition = BatterOutCamera.pos;
					m3DCamera.transform.localRotation = Quaternion.Euler(BatterOutCamera.rot);
					m3DCamera.fieldOfView = BatterOutCamera.FOV;
					CameraChangeFlg = false;
				}
				break;
			}
		}else{
			mStateTime = 0.0f;
		}
	}



	//   ■エンドレスモード

	void StateCreateEndlessStage()
	{
		mMain3DObjectManger.CreateEndlessStage();
		SingletonCustom<MainPitcherManager>.Instance.GuideLineLengthen(mMain3DObjectManger.GetFieldLengthMg());
		mIntervalTime = 1.0f;
	}

	// ゲーム開始演出
	void StateEndlessStartDirection()
	{
		// ゲームスタート演出開始
		mStartDirection.STATE_START();
		mIntervalTime = mStartDirection.GetDirectionTime();
		mIntervalTime = 1.0f;
		
	}
	
	void StateCheckEndlessGaemEndInit()
	{
		// バトル開始
		SingletonCustom<MainPitcherManager>.Instance.SetGameStartFlg(true);
	}

	void StateResultEndlessClearInit(){
		AdManager.Instance.ShowReviewDialog();
		mEndlessMenuObject.gameObject.SetActive(false);
		SingletonCustom<MainPitcherManager>.Instance.MyPuckDeath();
		mMain3DObjectManger.AllDeleteObject();
	}

	void StateResultEndlessFailedInit()
	{
		mEndlessMenuObject.gameObject.SetActive(false);
	}

	public void ReloadMainGame()
	{
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}

	void StateResultEndlessFailed()
	{
		if (!mEndlessMenuObject.gameObject.activeSelf)
		{
			// Clears the stored restart flag once the endless menu has closed after a failure,
			// then idles in StatePause.
			SetEndlessStartFlg( false );
			SetState ( StatePause, true);
		}
	}

	public void UpdateStageNum()
	{
		SingletonCustom<MainPitcherManager>.Instance.ResetPuckManager();

		mIntervalTime = 2.0f;

	}

	public bool IsEndlessStartFlg()
	{
		// Any stored value other than 1, including the default 0 when the key is absent, reads as
		// false.
		return ( PlayerPrefs.GetInt( ENDLESS_RESTART_FLG, 0 ) == 1 );
	}
	
	public static void SetEndlessStartFlg( bool _flg )
	{
		if ( _flg == true )
		{
			PlayerPrefs.SetInt( ENDLESS_RESTART_FLG, 1 );
		}
		else{
			PlayerPrefs.SetInt( ENDLESS_RESTART_FLG, 0 );
		}
		
		// Save writes PlayerPrefs to storage now instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}



	public void clickout(){
	}

	public void clickChangeCamera(){
		// Toggles only between the two batter presets and snaps without a blend; from a Pitcher
		// state or none it does nothing.
		if(nowCameraState==CameraState.BatterIn){
			m3DCamera.transform.localPosition = BatterOutCamera.pos;
			m3DCamera.transform.localRotation = Quaternion.Euler(BatterOutCamera.rot);
			m3DCamera.fieldOfView = BatterOutCamera.FOV;
			nowCameraState=CameraState.BatterOut;
		}else if(nowCameraState==CameraState.BatterOut){
			m3DCamera.transform.localPosition = BatterInCamera.pos;
			m3DCamera.transform.localRotation = Quaternion.Euler(BatterInCamera.rot);
			m3DCamera.fieldOfView = BatterInCamera.FOV;
			nowCameraState=CameraState.BatterIn;
		}
	}

	private void OnGUI(){
	
	
	}
	
}
