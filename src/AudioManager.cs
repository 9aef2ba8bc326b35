/*
 * Plays and stops BGM and sound effects, each held as an AudioSource on one GameObject in mBgmObjs
 * or mSeObjs, with each array indexed by its enum. A saved on/off flag, read in Awake and written
 * back on every change, gates playback of both BGM and SE. Stop and status calls ignore the flag.
 * Update also runs a fixed pool of delayed requests. Each frame it counts down every busy slot.
 * When a slot's time runs out, it calls the same play or stop methods and frees the slot.
 */
using UnityEngine;

public class AudioManager : SingletonCustom<AudioManager> 
{
	//==============================================================
	//			定義
	//==============================================================
	public const string PREF_BGM_FLG = "PREF_BGM_FLG"; 

	//==============================================================
	//			列挙体
	//==============================================================
	//---------------------------------------------//
	///		オーディオのタイプ
	/// </summary>
	//---------------------------------------------//
	public enum AUDIO_TYPE
	{ 
		SE,
		BGM,
		/// <summary>
		/// NONE marks a free slot in mTagPlayLists: Update skips such slots and sets each slot back
		/// to NONE after acting on it.
		/// </summary>
		NONE,
		MAX,
	};

	//---------------------------------------------//
	///		バッティング
	/// </summary>
	//---------------------------------------------//
	public enum BGM_INDEX
	{
		BB_TITLE,
		BB_MAIN,
		BB_RESULT_WIN,
		BB_RESULT_LOSE,

		/// <summary>
		/// MAX_NUM is 4 here; the methods use it as the exclusive upper bound for mBgmObjs indexes,
		/// and BgmStop takes it to mean every BGM.
		/// </summary>
		MAX_NUM
	}
	
	//---------------------------------------------//
	///		バッティング
	/// </summary>
	//---------------------------------------------//
	public enum SE_INDEX
	{
		BB_BAT_HIT,
		BB_BAT_SWING,
		BB_BOUND0,
		BB_BOUND1,
		BB_BOUND2,
		BB_BUMPER0,
		BB_BUMPER1,
		BB_BUMPER2,
		BB_BUMPER3,
		BB_BUTTON0,
		BB_BUTTON1,
		BB_CRYSTAL_BREAK,
		BB_CRYSTAL_HIT,
		BB_INVISIBLE,
		BB_PAUSE0,
		BB_PAUSE1,
		BB_PITCH,
		BB_DISAPPEAR,
		BB_1BASEHIT,
		BB_2BASEHIT,
		BB_3BASEHIT,
		BB_CATCH,
		BB_OUT,
		BB_HOMERUN,
		BB_STRIKE_V,
		BB_BALL_V,
		BB_OUT_V,
		BB_FOUL_V,
		BB_1BASE_V,
		BB_2BASE_V,
		BB_3BASE_V,
		BB_CHANGE_V,
		BB_PLAYBALL_V,
		BB_FANFARE,
		BB_HOLE1,
		BB_HOLE2,
		BB_HOLE3,
		BB_OUTHOLE,
		BB_PULLBALL,
		BB_SCORE,
		BB_BAR,
		BB_FOURBALL_V,
		BB_HOMERUN_V,
		BB_KANSEI,
		BB_PLAYBALL,
		BB_BATTEROUT_V,
		BB_STRIKE,
		BB_BALL,
		BB_FOUL,
		BB_FOURBALL,
		BB_GAMESET,
		BB_CHANGE,
		BB_GAMESET_V,
		BB_HRBAR,
		BB_HRBAR_SUB,

		/// <summary>
		/// MAX_NUM is 55; it bounds mSeObjs indexes and is the SE index a fresh slot holds.
		/// </summary>
		MAX_NUM
	}
	
	//==============================================================
	//			変数
	//==============================================================
	//---------------------------------------------//
	///		管理テーブル数
	/// </summary>
	//---------------------------------------------//
	private int AUDIO_LIST_NUM = 100;
	
	//---------------------------------------------//
	///		BGMの設定項目
	/// </summary>
	//---------------------------------------------//
	private int mBgmFlg;

	//---------------------------------------------//
	///		BGMオブジェクト配列
	/// </summary>
	//---------------------------------------------//
	public GameObject[] mBgmObjs;

	//---------------------------------------------//
	///		SEオブジェクト配列
	/// </summary>
	//---------------------------------------------//
	public GameObject[] mSeObjs;

	/// <summary>
	/// Pool of AUDIO_LIST_NUM (100) delayed play/stop requests, polled in Update; a slot is busy
	/// while its mType is SE or BGM.
	/// </summary>
	private tagPlayList[] mTagPlayLists;
	
	/// <summary>
	/// Reads the saved flag with a default of 1, so sound is on when nothing has been saved yet.
	/// </summary>
	public void Awake()
	{
		//	BGMフラグのチェック
		mBgmFlg = PlayerPrefs.GetInt( PREF_BGM_FLG, 1 );

		mTagPlayLists = new tagPlayList[ AUDIO_LIST_NUM ];
		for( int count = 0; count < AUDIO_LIST_NUM; ++count )
		{
			// Every slot starts idle, so Update does nothing until a slot is filled.
			mTagPlayLists[ count ] = new tagPlayList( AUDIO_TYPE.NONE );
		}

		// Writes the flag back normalised: a stored 2 becomes 1 and is saved, while 0 stays 0.
		if( mBgmFlg == 0 ) {
			SetBgmFlg( false );
		} else {
			SetBgmFlg( true );
		}
	}

	public void Update()
	{
		// Slots are structs, so the loop writes through mTagPlayLists[count] directly; changing a
		// local copy would leave the array untouched.
		for( int count = 0; count < AUDIO_LIST_NUM; ++count )
		{
			//----------------------------------------//
			///	アクティブな状態でなければ処理は行わない
			/// </summary>
			//----------------------------------------//
			if( mTagPlayLists[ count ].mType == AUDIO_TYPE.NONE ) {
				continue;
			}

			//----------------------------------------//
			///	ウェイト時間が残っていれば減算
			/// </summary>
			//----------------------------------------//
			mTagPlayLists[ count ].mWaitTime -= Time.deltaTime;
			// Example: a wait of 0.5 at about 0.0167 s per frame fires after about 30 frames; a
			// wait of 0 fires on the first Update, since 0 minus deltaTime is not above 0.
			if( mTagPlayLists[ count ].mWaitTime > 0.0f ) {
				continue;
			}

			// mActive true replays through SePlay/BgmPlay, so the on/off flag is checked when the
			// slot fires, not when it was queued; false stops instead.
			switch( mTagPlayLists[ count ].mType )
			{
				case AUDIO_TYPE.SE:
					if( mTagPlayLists[ count ].mActive ) {
						SePlay( mTagPlayLists[ count ].mSeIndex, mTagPlayLists[ count ].mLoopFlg, mTagPlayLists[ count ].mSetTime, mTagPlayLists[ count ].mVolume );
					} else {
						SeStop( mTagPlayLists[ count ].mSeIndex );
					}
					break;

				case AUDIO_TYPE.BGM:
					if( mTagPlayLists[ count ].mActive ) {
						BgmPlay( mTagPlayLists[ count ].mBgmIndex, mTagPlayLists[ count ].mLoopFlg, mTagPlayLists[ count ].mSetTime, mTagPlayLists[ count ].mVolume );
					} else {
						// A slot whose mBgmIndex is still MAX_NUM stops every BGM here.
						BgmStop( mTagPlayLists[ count ].mBgmIndex );
					}
					break;
			}

			// Clearing the type frees the slot for reuse; a type that is neither SE nor BGM is
			// also cleared here.
			mTagPlayLists[ count ].mWaitTime = 0.0f;
			mTagPlayLists[ count ].mType = AUDIO_TYPE.NONE;
		}
	}

	//==============================================================
	//		BGM	
	//==============================================================
	public void BgmPlay( BGM_INDEX _bgmIndex, bool _loop = false, float setTime = 0.0f, float _volume = 1.0f )
	{
		// The flag mutes BGM and SE alike; SePlay checks the same field.
		if( mBgmFlg == 0 ) { return; }

		// Only the upper bound is checked: BB_MAIN (1) plays mBgmObjs[1], and 4 or more only logs.
		if( ( int )_bgmIndex < ( int )BGM_INDEX.MAX_NUM ) {
			// setTime sets the playback position in seconds before Play starts; loop is assigned
			// after Play.
			mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().time = setTime;
			mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().volume = _volume;
			mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().Play();
			mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().loop = _loop;
		} else {
			Debug.Log( "Over Index" );
		}
	}
	
	/// <summary>
	/// Returns null when sound is off or the index is out of range, so callers must check the
	/// result before using it.
	/// </summary>
	public AudioSource GetBgm( BGM_INDEX _bgmIndex )
	{
		if( mBgmFlg == 0 ) { return null; }
		
		if( ( int )_bgmIndex < ( int )BGM_INDEX.MAX_NUM ) {
			return mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>();
		} else {
			Debug.Log( "Over Index" );
			return null;
		}
	}

	/// <summary>
	/// Same gate and bounds check as BgmPlay, against mSeObjs and the SE MAX_NUM of 55.
	/// </summary>
	public void SePlay( SE_INDEX _seIndex, bool _loop = false, float setTime = 0.0f, float _volume = 1.0f )
	{
		if( mBgmFlg == 0 ) { return; }
		
		if( ( int )_seIndex < ( int )SE_INDEX.MAX_NUM ) {
			mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().time = setTime;
			mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().volume = _volume;
			mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().Play();
			mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().loop = _loop;
		} else {
			Debug.Log( "Over Index" );
		}
	}

	//==============================================================
	//		停止
	//==============================================================
	public void BgmStop( BGM_INDEX _bgmIndex = BGM_INDEX.MAX_NUM )
	{
		// The default argument stops every entry in mBgmObjs, looping to the array's length rather
		// than to MAX_NUM.
		if( _bgmIndex == BGM_INDEX.MAX_NUM ) {
			for( int count = 0; count < mBgmObjs.Length; count++ ) {
				mBgmObjs[count].GetComponent<AudioSource>().Stop();
			}
			return;
		}
		
		if( ( int )_bgmIndex < ( int )BGM_INDEX.MAX_NUM ) {
			mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().Stop();
		} else {
			Debug.Log( "Over Index" );
		}
	}

	/// <summary>
	/// Not gated by the flag, so a looping sound can still be stopped after sound is turned off.
	/// </summary>
	public void SeStop( SE_INDEX _seIndex )
	{

		if( ( int )_seIndex < ( int )SE_INDEX.MAX_NUM ) {
			mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().Stop();
		} else {
			Debug.Log( "Over Index" );
		}
	}

	//==============================================================
	//			状態検知
	//==============================================================
	public bool IsBgmPlaying( BGM_INDEX _bgmIndex )
	{
		// Reports the AudioSource's isPlaying whatever the flag is; out-of-range indexes log and
		// give false.
		if( ( int )_bgmIndex < ( int )BGM_INDEX.MAX_NUM ) {
			return mBgmObjs[ ( int )_bgmIndex ].GetComponent<AudioSource>().isPlaying;
		} else {
			Debug.Log( "Over Index" );
			return false;
		}
	}
	
	public bool IsSePlaying( SE_INDEX _seIndex )
	{
		if( ( int )_seIndex < ( int )SE_INDEX.MAX_NUM ) {
			return mSeObjs[ ( int )_seIndex ].GetComponent<AudioSource>().isPlaying;
		} else {
			Debug.Log( "Over Index" );
			return false;
		}
	}

	//==============================================================
	//			BGM関連
	//==============================================================
	public void SetBgmFlg( bool _flg )
	{
		// Stores 1 or 0 and saves at once, so the choice survives a restart.
		mBgmFlg = _flg == true ? 1 : 0;
		PlayerPrefs.SetInt( PREF_BGM_FLG, mBgmFlg );
		PlayerPrefs.Save();
	}
	
	public bool GetBgmFlg()
	{
		// Only the value 1 counts as on.
		return mBgmFlg == 1 ? true : false;
	}
	
	public void ReverseBgmFlg()
	{
		// Toggles 0 to 1 and any other value to 0, then saves just as SetBgmFlg does.
		mBgmFlg = mBgmFlg == 0 ? 1 : 0; 
		PlayerPrefs.SetInt( PREF_BGM_FLG, mBgmFlg );
		PlayerPrefs.Save();
	}

	//==============================================================
	//
	//		内部構造体
	//
	//==============================================================
	private struct tagPlayList
	{
		public AUDIO_TYPE	mType;			//!< タイプ
		public SE_INDEX		mSeIndex;		//!< SE用のキーワード
		public BGM_INDEX	mBgmIndex;		//!< BGM用のキーワード
		public bool			mActive;		//!< アクティブフラグ
		public float		mWaitTime;		//!< ウェイト時間
		public bool			mLoopFlg;		//!< ループフラグ
		public float		mSetTime;		//!< 再生時間
		public float		mVolume;		//!< ボリューム

		/// <summary>
		/// Makes an idle slot: type NONE, both indexes at MAX_NUM, active, no wait and volume 0.
		/// </summary>
		public tagPlayList( AUDIO_TYPE _type )
		{
			mType = AUDIO_TYPE.NONE;		//!< タイプ
			mSeIndex = SE_INDEX.MAX_NUM;	//!< SE用のキーワード
			mBgmIndex = BGM_INDEX.MAX_NUM;	//!< BGM用のキーワード
			mActive = true;					//!< アクティブフラグ
			mWaitTime = 0.0f;				//!< ウェイト時間
			mLoopFlg = false;				//!< ループフラグ
			mSetTime = 0.0f;				//!< 再生時間
			mVolume = 0.0f;					//!< ボリューム
		}

		/// <summary>
		/// Queues an SE request in this slot; Update counts _waitTime down and then plays or stops
		/// it; mBgmIndex is left as it was.
		/// </summary>
		public void tagSePlayList( SE_INDEX _index, bool _active = true, float _waitTime = 0.0f, bool _loop = false, float _setTime = 0.0f, float _volume = 1.0f )
		{
			mType = AUDIO_TYPE.SE;	//!< SEタイプ
			mSeIndex = _index;		//!< SEのINDEX
			mActive = _active;		//!< SE用のキーワード
			mWaitTime = _waitTime;	//!< ウェイト時間
			mLoopFlg = _loop;		//!< ループフラグ
			mSetTime = _setTime;	//!< 再生時間
			mVolume = _volume;		//!< ボリューム
		}

		/// <summary>
		/// Queues a BGM request in the same way; mSeIndex is left as it was.
		/// </summary>
		public void tagBgmPlayList( BGM_INDEX _index, bool _active = true, float _waitTime = 0.0f, bool _loop = false, float _setTime = 0.0f, float _volume = 1.0f )
		{
			mType = AUDIO_TYPE.BGM;	//!< BGMタイプ
			mBgmIndex = _index;		//!< BGMのINDEX
			mActive = _active;		//!< BGM用のキーワード
			mWaitTime = _waitTime;	//!< ウェイト時間
			mLoopFlg = _loop;		//!< ループフラグ
			mSetTime = _setTime;	//!< 再生時間
			mVolume = _volume;		//!< ボリューム
		}
	};
}
