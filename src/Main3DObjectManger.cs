/*
 * Builds the playing field for the chosen area and stage. It switches on the area background, sets
 * the field and goal-fade materials, tiles copies of the center prefab along z and moves the goal
 * to the last copy. It then tilts and widens the camera, asks MainStageManager for side objects,
 * and stretches the area's grass effect along the field. The area and map choices live in
 * PlayerPrefs through static accessors that other classes read. Area numbers index several
 * per-area arrays, including the three-entry mCaneraFieldOfViewMag, so they must be 0 to 2.
 */
using UnityEngine;

public class Main3DObjectManger : MonoBehaviour {
	public MainStageManager mStageManager;
	private int		mSelectAreaNo;
	private int		mSelectStageNo;

	// 地面
	public MeshRenderer mBackGround;
	public Material[] mBackGroundMaterial;

	public Material[] mFieldMaterial;

	// フィールドのメッシュ
	public MeshRenderer[]	mFieldObj;

	// ゴールのフェードアウト
	public Material[] mGoalFadeMaterial;
	public MeshRenderer mGoalFade;

	// ゴールに着いた時のエフェクト
	public FireworksEffect	mFireworksEffectPref;

	// プレハブの取得
	public GameObject		mFieldCenterPref;					// フィールドのセンターのプレハブ
	public Transform		mFieldCenterAnchor;					// フィールドのセンターのオフセット

	// フィールド生成系
	public GameObject			mFieldGoal;				// ゴールのメッシュ
	private float				mFieldCenterLength;		// センターの1つ分の長さ
	private float				mFieldDefLength;		// 2マス目のフィールドの長さ（2マス目固定）

	private GameObject			mFieldCenter;			// センターのメッシュ

	public Camera m3DCamera;					// カメラの取得

	private float[] mCaneraFieldOfViewMag = new float[] { 0.075f , 0.065f , 0.075f };		// フィールドの長さに対しての、Camera.fieldOfViewのかかる倍率

	// 草の設定
	public ParticleSystem[] mFieldEffect;

	// ==========================================

	// 背景つくる
	public GameObject[] mFieldBackGround;
	
	// ==================================
	public Material[] BaseBallMaterial;
	public MeshRenderer[] BaseObject;


	/// <summary>
	/// PREFのキー
	/// </summary>
	static readonly string PREF_SELECT_MAP_NO = "PREF_SELECT_MAP_NO";
	static readonly string PREF_SELECT_AREA_NO = "PREF_SELECT_AREA_NO";
	
	
	/// <summary>
	/// フィールドのマテリアルを切り替える
	/// </summary>
	public void ChangeBBMaterial ()
	{
		// The baseball flag wins over the black flag; with neither flag set, every base object
		// gets material 1.
		if( Define.TEXTURE_BASEBALL_FIELD  ) {
			for(int i = 0 ; i < BaseObject.Length ; ++ i)
			{
				BaseObject[i].material = BaseBallMaterial[0];
			}
		}else if( Define.TEXTURE_BLACK_FIELD  )
		{
			for(int i = 0 ; i < BaseObject.Length ; ++ i)
			{
				BaseObject[i].material = BaseBallMaterial[2];
			}
		}
		else{
			for(int i = 0 ; i < BaseObject.Length ; ++ i)
			{
				BaseObject[i].material = BaseBallMaterial[1];
			}
		}
		

	}


	// begin ==============================

	/// <summary>
	/// ステージ作成
	/// </summary>
	public void CreateStage( int _areaNo = -1 , int _stageNo = -1 ) {

		// -1 means use the selection saved in PlayerPrefs.
		if( _areaNo == -1 ) {
			mSelectAreaNo = GetSelectAreaNo();
		}else {
			mSelectAreaNo = _areaNo;
		}

		if( _stageNo == -1 ) {
			mSelectStageNo = GetSelectMapNo();
		}else {
			mSelectStageNo = _stageNo;
		}

		// ステージの地形作成を行う

		mFieldBackGround[mSelectAreaNo].SetActive(true);


		// フィールドのメッシュ
		for( int i = 0 ; i < mFieldObj.Length ; i ++ ) {
			// Every field mesh gets the same per-area material, so mFieldMaterial needs an entry
			// for each area.
			mFieldObj[i].material = mFieldMaterial[ mSelectAreaNo ];
		}

		// フェードアウトの色
		mGoalFade.material = mGoalFadeMaterial[ mSelectAreaNo ];

		// フィールドの変化させる
		// ベースデータを取得
		// ベースのフィールドの長さを取得する
		mFieldDefLength = mStageManager.GetFieldLength();
	
		// センタープレハブの長さを見る
		mFieldCenterLength = mFieldCenterPref.transform.position.z - mFieldCenterAnchor.transform.position.z;

		// フィールド生成
		CalcManager.mCalcVector3 = mFieldCenterPref.transform.position;
	
		// Adds GetFieldAddNum copies, each one mFieldCenterLength (prefab z minus anchor z)
		// further along z. The camera's x angle is lowered by 3.25 degrees per copy. With 3
		// copies, a length of 10 and prefab z 5, copies sit at 15, 25 and 35 and the goal goes to
		// 35. With 0 copies, the goal takes the prefab's own position.
		for( int i = mStageManager.GetFieldAddNum( mSelectAreaNo , mSelectStageNo) ; i > 0 ; i-- ) {

			// 生成位置
			CalcManager.mCalcVector3.z += mFieldCenterLength;
			
			// Copies are parented under the goal's parent, so they share its place in the
			// hierarchy.
			mFieldCenter = GameObject.Instantiate( mFieldCenterPref , CalcManager.mCalcVector3 , mFieldCenterPref.transform.rotation );
			
			// 生成するものを親にしてやる
			mFieldCenter.transform.parent  = mFieldGoal.transform.parent;
			
			// ==========================================

			// カメラの角度を補正する
				m3DCamera.transform.rotation = Quaternion.Euler(
					m3DCamera.transform.rotation.eulerAngles.x - 3.25f ,
					m3DCamera.transform.rotation.eulerAngles.y ,
					m3DCamera.transform.rotation.eulerAngles.z );
			
		}

		// ゴールの位置をフィールドの位置に移動させ、調整する
		mFieldGoal.transform.position = CalcManager.mCalcVector3;

		// カメラ補正
		m3DCamera.fieldOfView += m3DCamera.fieldOfView *( ( mStageManager.GetFieldLength() / mFieldDefLength ) - 1.0f ) * mCaneraFieldOfViewMag[ mSelectAreaNo ];

		// ステージの壁を作成
		mStageManager.CreateFieldSideObj( mSelectAreaNo , mSelectStageNo );

		// エリアに応じたエフェクトを再生する
		mFieldEffect[ mSelectAreaNo ].Play();
		
		// エフェクトの変更を行う
		CalcManager.mCalcVector3 = mFieldEffect[ mSelectAreaNo ].transform.localScale;
		// The ratio is GetFieldLength over mFieldDefLength, both read in this method. At 30 over
		// 20 it is 1.5, and the camera's view of 60 in area 0 grew by 60 × 0.5 × 0.075 to 62.25.
		CalcManager.mCalcVector3.x *= mStageManager.GetFieldLength() / mFieldDefLength;
		CalcManager.mCalcVector3.z *= mStageManager.GetFieldLength() / mFieldDefLength;
		// Emission scales by the same ratio: at 1.5, a rate of 40 becomes 60.
		mFieldEffect[ mSelectAreaNo ].emissionRate *= mStageManager.GetFieldLength() / mFieldDefLength;

		// Starts again from the current scale and stretches only z, along the field's length.
		CalcManager.mCalcVector3 = mFieldEffect[ mSelectAreaNo ].transform.localScale;
		CalcManager.mCalcVector3.z *= mStageManager.GetFieldLength() / mFieldDefLength;
		mFieldEffect[ mSelectAreaNo ].transform.localScale = CalcManager.mCalcVector3;

		// Centres the effect half a field length past the front anchor: front z 0 and length 30
		// put it at z 15.
		CalcManager.mCalcVector3 = mStageManager.GetFieldFrontAnchor();
		CalcManager.mCalcVector3.z += mStageManager.GetFieldLength() * 0.5f;
		mFieldEffect[ mSelectAreaNo ].transform.position = CalcManager.mCalcVector3;
	}

	/// <summary>
	/// ステージ作成
	/// </summary>
	public void CreateEndlessStage() {

		// ステージの地形作成を行う

		mFieldBackGround[ mSelectAreaNo ].SetActive(true);

		// フィールドのメッシュ
		for( int i = 0 ; i < mFieldObj.Length ; i ++ ) {
			// mSelectAreaNo is not read from preferences here, so an earlier CreateStage or the
			// field's default of 0 decides the area.
			mFieldObj[i].material = mFieldMaterial[ mSelectAreaNo ];
		}

		// フェードアウトの色
		mGoalFade.material = mGoalFadeMaterial[ mSelectAreaNo ];
		
		// フィールドの変化させる
		// ベースデータを取得
		// ベースのフィールドの長さを取得する
		mFieldDefLength = mStageManager.GetFieldLength();
		
		// センタープレハブの長さを見る
		mFieldCenterLength = mFieldCenterPref.transform.position.z - mFieldCenterAnchor.transform.position.z;
		
		// フィールド生成
		CalcManager.mCalcVector3 = mFieldCenterPref.transform.position;
		
		// Always adds exactly one center copy, unlike the per-stage count in CreateStage.
		for( int i = 1 ; i > 0 ; i-- ) {
			
			// 生成位置
			CalcManager.mCalcVector3.z += mFieldCenterLength;
			
			mFieldCenter = GameObject.Instantiate( mFieldCenterPref , CalcManager.mCalcVector3 , mFieldCenterPref.transform.rotation );
			
			// 生成するものを親にしてやる
			mFieldCenter.transform.parent  = mFieldGoal.transform.parent;
			
			// ==========================================
			
			// カメラの角度を補正する
				m3DCamera.transform.rotation = Quaternion.Euler(
					m3DCamera.transform.rotation.eulerAngles.x - 3.25f ,
					m3DCamera.transform.rotation.eulerAngles.y ,
					m3DCamera.transform.rotation.eulerAngles.z );
			
		}
		
		// ゴールの位置をフィールドの位置に移動させ、調整する
		mFieldGoal.transform.position = CalcManager.mCalcVector3;
		
		// カメラ補正
		m3DCamera.fieldOfView += m3DCamera.fieldOfView *( ( mStageManager.GetFieldLength() / mFieldDefLength ) - 1.0f ) * mCaneraFieldOfViewMag[ mSelectAreaNo ];
		
		// ステージの壁を作成
		mStageManager.CreateEndlessSideObj( mSelectAreaNo );
		
		// エリアに応じたエフェクトを再生する
		mFieldEffect[ mSelectAreaNo ].Play();
		
		// エフェクトの変更を行う
		CalcManager.mCalcVector3 = mFieldEffect[ mSelectAreaNo ].transform.localScale;
		CalcManager.mCalcVector3.x *= mStageManager.GetFieldLength() / mFieldDefLength;
		CalcManager.mCalcVector3.z *= mStageManager.GetFieldLength() / mFieldDefLength;
		mFieldEffect[ mSelectAreaNo ].emissionRate *= mStageManager.GetFieldLength() / mFieldDefLength;
		
		CalcManager.mCalcVector3 = mFieldEffect[ mSelectAreaNo ].transform.localScale;
		CalcManager.mCalcVector3.z *= mStageManager.GetFieldLength() / mFieldDefLength;
		mFieldEffect[ mSelectAreaNo ].transform.localScale = CalcManager.mCalcVector3;
		
		CalcManager.mCalcVector3 = mStageManager.GetFieldFrontAnchor();
		CalcManager.mCalcVector3.z += mStageManager.GetFieldLength() * 0.5f;
		mFieldEffect[ mSelectAreaNo ].transform.position = CalcManager.mCalcVector3;
	}

	/// <summary>
	/// 左側に呼ばれた
	/// </summary>
	public void CreateLeftObject() {
	}
	
	/// <summary>
	/// 右側に呼ばれた
	/// </summary>
	public void CreateRightObject() {
	}

	// =================================

	/// <summary>
	/// デフォルトのフィールドの長さを見る
	/// </summary>
	/// <returns></returns>
	public float GetDefLength() {
		return mFieldDefLength;
	}
	
	/// <summary>
	/// フィールドの長さをデフォルトの長さで割った倍率を返す
	/// </summary>
	/// <returns></returns>
	public float GetFieldLengthMg() {
		// Meaningful only after a Create method has set mFieldDefLength; before that it is 0.
		return mStageManager.GetFieldLength() / mFieldDefLength;
	}

	/// <summary>
	/// 選んでいるマップNo
	/// </summary>
	/// <param name="_no"></param>
	public static void SetSelectMapNo( int _no ) {
		// Writes to disk at once rather than waiting for the app to quit.
		PlayerPrefs.SetInt(PREF_SELECT_MAP_NO, _no);
		PlayerPrefs.Save();
	}
	public static int GetSelectMapNo() {
		// Both getters fall back to 0 when nothing has been saved.
		return PlayerPrefs.GetInt(PREF_SELECT_MAP_NO , 0);
	}


	/// <summary>
	/// 選んでいるエリアNo
	/// </summary>
	/// <param name="_no"></param>
	public static void SetSelectAreaNo( int _no ) {
		PlayerPrefs.SetInt(PREF_SELECT_AREA_NO, _no);
		PlayerPrefs.Save();
	}
	public static int GetSelectAreaNo() {
		return PlayerPrefs.GetInt(PREF_SELECT_AREA_NO , 0);
	}

	/// <summary>
	/// ゲーム終了時に全てのオブジェクトを削除する
	/// </summary>
	public void AllDeleteObject() {
		
		mStageManager.AllDeleteObject();
	}
}
