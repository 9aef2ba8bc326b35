/*
 * Builds the play field for a stage: target pucks, obstacle gimmicks, paired warp zones and side
 * objects, each instantiated as a child of this object. Positions are held as fractions of the
 * field and turned into world coordinates from four anchor transforms, then written into the
 * shared CalcManager.mCalcVector3 before each Instantiate or CreateObject call. CreateStage and
 * CreateFieldSideObj read their layout from MainStageData, while the endless mode draws one target
 * puck and a stage-scaled number of random gimmicks onto eight preset slots, tracking taken slots
 * in a flag array. Objects made by the endless mode are kept in mCreateObject so AllDeleteObject
 * can remove them.
 */
using UnityEngine;

public class MainStageManager : MonoBehaviour {

	/// <summary>
	/// Indices into mFieldAndhor; the front and rear anchors give the field's z extent, the left
	/// and right anchors its x extent.
	/// </summary>
	private int FRONT_ANCHOR = 0;
	private int REAR_ANCHOR = 1;
	private int LEFT_ANCHOR = 2;
	private int RIGHT_ANCHOR = 3;


	/// <summary>
	/// Must hold at least four transforms in the anchor order above; every placement offsets from
	/// the left anchor's x and the front anchor's z.
	/// </summary>
	public Transform[] mFieldAndhor;
	/// <summary>
	/// Zero means not yet measured; each create method fills width and length from the anchors on
	/// first use and keeps them afterwards.
	/// </summary>
	private float mFieldWidth = 0;
	private float mFieldLength = 0;

	public MainStageData mStageData;
	/// <summary>
	/// Loaded only while null in CreateStage and CreateFieldSideObj, so whichever stage is loaded
	/// first stays in use until GetFieldAddNum replaces it.
	/// </summary>
	private MainStageData.STAGE_DATE mNowStageData;

	public MainObjectTargetPuck mTargetPuckPref;
	private MainObjectTargetPuck[] mTargetPuck;

	public MainObjectBase[] mCreateObjPref;
	public MainObjectBase mWarpZonePref;
	/// <summary>
	/// Scratch slots for the most recently instantiated object (and the partner of a warp pair);
	/// they are overwritten by every creation.
	/// </summary>
	private MainObjectBase mCreateObj;
	private MainObjectBase mCreateObj2;

	/// <summary>
	/// All material and effect arrays are indexed by area number; mObject2Material is used for
	/// BREAK_BIG, mObject3Material for warp zones and mObjectMaterial for everything else.
	/// </summary>
	public Material[] mObjectMaterial;
	public Material[] mObject2Material;
	public Material[] mObject3Material;
	public ParticleSystem[] mObjApperEffect;

	//エンドレスステージ
	private Vector3[] mEndlessStageCreatePos = {
		new Vector3(0.25f,0.0f,0.25f)
		,new Vector3(0.5f,0.0f,0.356f)
		,new Vector3(0.75f,0.0f,0.25f)
		,new Vector3(0.25f,0.0f,0.475f)
		,new Vector3(0.5f,0.0f,0.581f)
		,new Vector3(0.75f,0.0f,0.475f)
		,new Vector3(0.25f,0.0f,0.7f)
		,new Vector3(0.75f,0.0f,0.7f)
	};
	/// <summary>
	/// One flag per entry of mEndlessStageCreatePos, true once that slot is taken in the current
	/// endless layout.
	/// </summary>
	private bool[] mEndlessStageCreateFlg = new bool[8];
	/// <summary>
	/// The second value is the slot picked for a gear, or -1 when CheckRolePos finds no free slot
	/// whose neighbours are free too.
	/// </summary>
	private int mEndlessStageCreatePosNo = 0, mEndlessStageCreatePosNoRole = 0;
	/// <summary>
	/// Each limits the endless layout to at most one gear, jump, tunnel and warp pair respectively.
	/// </summary>
	private bool mCreateRoleFLg = false, mCreateJumpFLg = false, mCreateTunnelFLg = false, mCreateWarpFLg = false;

	/// <summary>
	/// Object count used when the stage number is above every border in CREATE_NUM_BORDER.
	/// </summary>
	private int MAX_CREATE_NUM = 5;
	/// <summary>
	/// Rows are {highest stage number, object count}; the first row whose stage value is not below
	/// the stage number wins, so stage 20 skips {3,1} and {15,2} and gets 3 objects.
	/// </summary>
	private int[,] CREATE_NUM_BORDER = {
		{3,1}
		,{15,2}
		,{30,3}
		,{50,4}
		,{100,5}
	};
	/// <summary>
	/// Highest gimmick type drawn once the stage number passes every row of CREATE_TYPE_BORDER.
	/// </summary>
	private int MAX_CREATE_TYPE = 13;
	/// <summary>
	/// Rows are {highest stage number, highest type}; stage 8 stops at {8,3}, so types 0 to 3 (pole
	/// or crystal) can be drawn there.
	/// </summary>
	private int[,] CREATE_TYPE_BORDER = {
		{5,0}
		,{6,0}
		,{7,2}
		,{8,3}
		,{9,4}
		,{10,5}
		,{11,6}
		,{13,7}
		,{15,8}
		,{17,9}
		,{18,10}
		,{19,11}
		,{20,12}
		,{21,13}
	};
	private int mCreateNum = 0;
	private int mCreateTypeBorder = 0;
	private int mCreateType = 0;
	/// <summary>
	/// Movement directions in the x and z axes; negating them gives the other two of the four
	/// possible directions.
	/// </summary>
	private Vector3[] ENDLESS_STAGE_MOVE_DIR = {
		new Vector3(0.25f,0.0f,0.0f)
		,new Vector3(0.0f,0.0f,0.25f)
	};
	/// <summary>
	/// From this stage number on, endless objects may be given a movement direction.
	/// </summary>
	private int OBJ_MOVE_BORDER = 46;
	/// <summary>
	/// A draw of Random.Range(0, 100) passes when it is at most 40, so 41 of the 100 possible
	/// values give movement.
	/// </summary>
	private int MOVE_OBJ_PERENT = 40;
	/// <summary>
	/// Endless-mode objects in creation order; sized to mCreateNum in CreateEndlessStage and read
	/// by AllDeleteObject.
	/// </summary>
	private MainObjectBase[] mCreateObject;
	public ObjDeleteEffect[] mObjDeleteEffect;

	/// <summary>
	/// Retry budget for the random redraw loops in CreateEndlessStage; it is only decremented, so
	/// it carries over between calls and ends generation with a log message once it reaches zero.
	/// </summary>
	private int mDebug = 20000;

	//ランダム座標
	private Vector3 mRandPos = new Vector3(0.25f,0.0f,0.25f);
	/*==============================================================================*/

	public void CreateStage(int _areaNo, int _stageNo){

		// Stage data, width and length are lazily cached, so this method and CreateFieldSideObj
		// can be called in either order.
		if(mNowStageData == null){
			mNowStageData = mStageData.GetStageData(_areaNo, _stageNo);
		}

		if(mFieldWidth == 0){
			mFieldWidth = mFieldAndhor[RIGHT_ANCHOR].position.x - mFieldAndhor[LEFT_ANCHOR].position.x;
		}

		if(mFieldLength == 0){
			mFieldLength = mFieldAndhor[REAR_ANCHOR].position.z - mFieldAndhor[FRONT_ANCHOR].position.z;
		}

		// The y of the shared vector stays at this object's height for every placement below; only
		// x and z are rewritten.
		CalcManager.mCalcVector3.y = this.transform.position.y;

		//ターゲットカップ
		if(mNowStageData.mTargetPos.Length > 0){

			mTargetPuck = new MainObjectTargetPuck[mNowStageData.mTargetPos.Length];

			for(int i=0; i<mTargetPuck.Length; i++){

				// Fraction to world: with the left anchor at x -2, a width of 4 and a target x of
				// 0.25, the puck lands at x -1.
				CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mNowStageData.mTargetPos[i].x;
				CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mTargetPos[i].z;

				mTargetPuck[i] = Instantiate(mTargetPuckPref, CalcManager.mCalcVector3, mTargetPuckPref.transform.rotation, this.transform);
			}

			// The pitcher manager receives the whole puck array once it is filled.
			SingletonCustom<MainPitcherManager>.Instance.SetTargetPuck(mTargetPuck);

		}

		//ギミック
		for(int i=0; i<mNowStageData.mCreateObjData.Length; i++){

			CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mNowStageData.mCreateObjData[i].mCreatePos.x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mCreateObjData[i].mCreatePos.z;

			// The OBJECT_TYPE value is used as the index into mCreateObjPref, so the prefab array
			// has to follow that enum's order.
			mCreateObj = Instantiate(mCreateObjPref[(int)mNowStageData.mCreateObjData[i].mType], CalcManager.mCalcVector3, mCreateObjPref[(int)mNowStageData.mCreateObjData[i].mType].transform.rotation, this.transform);

			mCreateObj.SetApeerEffect(mObjApperEffect[_areaNo]);

			if(mNowStageData.mCreateObjData[i].mType == MainStageData.OBJECT_TYPE.BREAK_BIG){
				mCreateObj.SetMaterial(mObject2Material[_areaNo]);
			}else{
				mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
			}

			//移動パルプ
			if(CalcManager.Length( CalcManager.mVector3Zero, mNowStageData.mCreateObjData[i].mMoveDir) > 0){
				mCreateObj.SetMoveDir(mNowStageData.mCreateObjData[i].mMoveDir);
			}

		}

		//ワープゾーン
		for(int i=0; i<mNowStageData.mWarpZone.Length; i++){
			
			//発射
			CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mNowStageData.mWarpZone[i].mCreatePosStart.x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mWarpZone[i].mCreatePosStart.z;

			// Each warp entry yields two zones, one at its start position and one at its end
			// position, both with the same material and effect.
			mCreateObj = Instantiate(mWarpZonePref, CalcManager.mCalcVector3, mWarpZonePref.transform.rotation, this.transform);
			//色決め
			mCreateObj.SetMaterial(mObject3Material[_areaNo]);
			mCreateObj.SetApeerEffect(mObjApperEffect[_areaNo]);

			//発射
			CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mNowStageData.mWarpZone[i].mCreatePosEnd.x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mWarpZone[i].mCreatePosEnd.z;

			mCreateObj2 = Instantiate(mWarpZonePref, CalcManager.mCalcVector3, mWarpZonePref.transform.rotation, this.transform);
			//色決め
			mCreateObj2.SetMaterial(mObject3Material[_areaNo]);
			mCreateObj2.SetApeerEffect(mObjApperEffect[_areaNo]);

			//移動パルプ
			mCreateObj.SetMoveDir(mNowStageData.mWarpZone[i].mMoveDirStart);
			mCreateObj2.SetMoveDir(mNowStageData.mWarpZone[i].mMoveDirEnd);
			//連結
			mCreateObj.GetComponent<MainObjWarpZone>().SetCorrespondZone(mCreateObj2.GetComponent<MainObjWarpZone>());
			mCreateObj2.GetComponent<MainObjWarpZone>().SetCorrespondZone(mCreateObj.GetComponent<MainObjWarpZone>());

		}
	}

	/// <summary>
	/// Places the fixed side objects along the left and right edges; each entry is a z fraction
	/// only, since x is the edge anchor itself.
	/// </summary>
	public void CreateFieldSideObj(int _areaNo, int _stageNo){

		if(mNowStageData == null){
			mNowStageData = mStageData.GetStageData(_areaNo, _stageNo);
		}

		if(mFieldWidth == 0){
			mFieldWidth = mFieldAndhor[RIGHT_ANCHOR].position.x - mFieldAndhor[LEFT_ANCHOR].position.x;
		}

		if(mFieldLength == 0){
			mFieldLength = mFieldAndhor[REAR_ANCHOR].position.z - mFieldAndhor[FRONT_ANCHOR].position.z;
		}

		//左側オブジェクト
		if(mNowStageData.mFieldLeftSidePos.Length > 0){
			for(int i=0; i<mNowStageData.mFieldLeftSidePos.Length; i++){

				CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x;
				CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mFieldLeftSidePos[i];

				mCreateObj = Instantiate(mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_LEFT], CalcManager.mCalcVector3, mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_LEFT].transform.rotation, this.transform);

				mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
				// Side objects skip the creation effect and are made kinematic so physics does not
				// move them.
				mCreateObj.SetCreateEffectFlg(false);
				mCreateObj.GetComponent<Rigidbody>().isKinematic = true;
			}
		}

		//右側オブジェクト
		if(mNowStageData.mFieldRightSidePos.Length > 0){
			for(int i=0; i<mNowStageData.mFieldRightSidePos.Length; i++){
				
				CalcManager.mCalcVector3.x = mFieldAndhor[RIGHT_ANCHOR].position.x;
				CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mNowStageData.mFieldRightSidePos[i];
				
				mCreateObj = Instantiate(mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_RIGHT], CalcManager.mCalcVector3, mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_RIGHT].transform.rotation, this.transform);
				
				mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
				mCreateObj.SetCreateEffectFlg(false);
				mCreateObj.GetComponent<Rigidbody>().isKinematic = true;
			}
		}

	}

	/// <summary>
	/// The object is placed at CalcManager.mCalcVector3, so callers fill that vector before
	/// calling; returns the instance with its area material and appearance effect set.
	/// </summary>
	public MainObjectBase CreateObject(MainStageData.OBJECT_TYPE _type, Vector3 _createPos, int _areaNo){

		mCreateObj = Instantiate(mCreateObjPref[(int)_type], CalcManager.mCalcVector3, mCreateObjPref[(int)_type].transform.rotation, this.transform);
		mCreateObj.SetApeerEffect(mObjApperEffect[_areaNo]);

		if(_type == MainStageData.OBJECT_TYPE.BREAK_BIG){
			mCreateObj.SetMaterial(mObject2Material[_areaNo]);
		}else{
			mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
		}

		return mCreateObj;
	}

	/// <summary>
	/// Loads the stage data unconditionally and leaves it in mNowStageData, so later CreateStage
	/// and CreateFieldSideObj calls use this stage.
	/// </summary>
	public int GetFieldAddNum(int _areaNo, int _stageNo){
		mNowStageData = mStageData.GetStageData(_areaNo, _stageNo);
		return mNowStageData.mFieldAddNum;
	}

	/// <summary>
	/// Measured from the anchors each call rather than read from the cached mFieldLength.
	/// </summary>
	public float GetFieldLength(){
		return mFieldAndhor[REAR_ANCHOR].position.z - mFieldAndhor[FRONT_ANCHOR].position.z;
	}

	public Vector3 GetFieldFrontAnchor(){
		return mFieldAndhor[FRONT_ANCHOR].position;
	}

	/// <summary>
	/// Builds a random endless layout: the number of objects and the range of gimmick types grow
	/// with _stageNo, the target puck goes into one of slots 3 to 7, a bumper always comes first,
	/// and the rest are drawn onto free slots. The stage number is only compared with borders and
	/// is not used to look up stage data.
	/// </summary>
	public void CreateEndlessStage (int _areaNo, int _stageNo) {

		if(mFieldWidth == 0){
			mFieldWidth = mFieldAndhor[RIGHT_ANCHOR].position.x - mFieldAndhor[LEFT_ANCHOR].position.x;
		}
		
		if(mFieldLength == 0){
			mFieldLength = mFieldAndhor[REAR_ANCHOR].position.z - mFieldAndhor[FRONT_ANCHOR].position.z;
		}

		// Resets the per-layout limits and slot flags so each call starts from an empty field.
		mCreateRoleFLg = false;
		mCreateJumpFLg = false;
		mCreateTunnelFLg = false;
		mCreateWarpFLg = false;

		for(int i=0; i<mEndlessStageCreateFlg.Length; i++)
		{
			mEndlessStageCreateFlg[i] = false;
		}

		mCreateNum = MAX_CREATE_NUM;
		for(int i=0; i<CREATE_NUM_BORDER.GetLength(0); i++)
		{
			if(_stageNo <= CREATE_NUM_BORDER[i,0])
			{
				mCreateNum = CREATE_NUM_BORDER[i,1];
				break;
			}
		}

		mCreateTypeBorder = MAX_CREATE_TYPE;
		for(int i=0; i<CREATE_TYPE_BORDER.GetLength(0); i++)
		{
			if(_stageNo <= CREATE_TYPE_BORDER[i,0])
			{
				mCreateTypeBorder = CREATE_TYPE_BORDER[i,1];
				break;
			}
		}

		CalcManager.mCalcVector3.y = this.transform.position.y;

		//ターゲットカップ
		mTargetPuck = new MainObjectTargetPuck[1];

		//中立配置
		mEndlessStageCreatePosNo = Random.Range(3, mEndlessStageCreatePos.Length);
		// Random.Range with integers excludes its upper bound, so the puck slot is 3 to 7 and
		// never one of the three front slots 0 to 2.
		mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = true;

		CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNo].x;
		CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNo].z;

		// The jitter is added after the conversion to world space, so it is up to 0.25 world units
		// on x and z, not a fraction of the field.
		CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
		CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);

		mTargetPuck[0] = Instantiate(mTargetPuckPref, CalcManager.mCalcVector3, mTargetPuckPref.transform.rotation, this.transform);

		SingletonCustom<MainPitcherManager>.Instance.SetTargetPuck(mTargetPuck);

		mCreateObject = new MainObjectBase[mCreateNum];

		//次の配置
		do
		{
			// Draws until an unflagged slot comes up; one slot is taken at this point, so a free
			// one exists.
			mEndlessStageCreatePosNo = Random.Range(0, mEndlessStageCreatePos.Length);
		}while(mEndlessStageCreateFlg[mEndlessStageCreatePosNo]);
		mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = true;

		CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNo].x;
		CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNo].z;
		
		CalcManager.mCalcVector3.y = this.transform.position.y;
		CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
		CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);

		//バンパー配置
		mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.BUMPER, CalcManager.mCalcVector3, _areaNo);

		if(_stageNo >= OBJ_MOVE_BORDER)
		{
			// The && terms bind before ||, so the result is (chance passes and type is not 7 or 3)
			// or type is 8, read from mCreateType as it stands at this point.
			if(Random.Range(0, 100) <= MOVE_OBJ_PERENT && mCreateType != 7 && mCreateType != 3 || mCreateType == 8)
			{
				// Picks one of four directions: +x, +z, -x or -z, each 0.25 long.
				int randDir = Random.Range(0, 4);

				switch(randDir)
				{
				case 0:
					mCreateObj.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[0]);
						break;
				case 1:
					mCreateObj.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[1]);
						break;
				case 2:
					mCreateObj.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[0]);
						break;
				case 3:
					mCreateObj.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[1]);
						break;
				}
			}
		}

		//消える時のエフェクト設定
		mCreateObject[0] = mCreateObj;
		mCreateObject[0].SetDeleteEffect(mObjDeleteEffect[_areaNo]);

		// Index i counts objects, not draws; a warp pair advances i once more inside the loop so
		// it uses two entries.
		for(int i=1; i<mCreateNum; i++)
		{
			do{
				mEndlessStageCreatePosNo = Random.Range(0, mEndlessStageCreatePos.Length);

				mDebug--;
				if(mDebug <= 0){
					Debug.Log("Endless Loop");
					return;
				}
			}while(mEndlessStageCreateFlg[mEndlessStageCreatePosNo]);
			mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = true;

			CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNo].x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNo].z;
			
			CalcManager.mCalcVector3.y = this.transform.position.y;

			do
			{
				// Types 0 to mCreateTypeBorder inclusive; pairs of values such as 0 and 1 map to
				// the same gimmick, doubling its chance.
				mCreateType = Random.Range(0, mCreateTypeBorder + 1);

				// Inside this do-while, continue jumps to the always-true condition and draws a
				// new type, while the break after the switch leaves the loop once an object is
				// made.
				switch(mCreateType)
				{
				//ポール
				case 0:
				case 1:
					Debug.Log("ポール");
					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);
					// Pole, crystal, bumper and box are placed at the slot with random jitter;
					// gear, jump, big crystal and tunnel are placed exactly.
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.POLE, CalcManager.mCalcVector3, _areaNo);
					break;
				//クリスタル
				case 2:
				case 3:
					Debug.Log("クリスタル");
					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.BREAK, CalcManager.mCalcVector3, _areaNo);
					break;
				//バンパー
				case 4:
				case 5:
					Debug.Log("バンパー");
					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.BUMPER, CalcManager.mCalcVector3, _areaNo);
					break;
				//歯車
				case 6:

					// Only one gear per layout; a repeated draw costs one retry from mDebug.
					if(mCreateRoleFLg)
					{
						mDebug--;
						if(mDebug <= 0){
							Debug.Log("Endless Loop");
							return;
						}
						
						continue;
					}
					mCreateRoleFLg = true;
					Debug.Log("歯車");

					// A gear needs its slot and both neighbouring slot indices free; if the drawn
					// slot's neighbour is taken, CheckRolePos looks for another slot that meets
					// this.
					mEndlessStageCreatePosNoRole = mEndlessStageCreatePosNo;

					if(mEndlessStageCreatePosNo == 0)
					{
						if(mEndlessStageCreateFlg[mEndlessStageCreatePosNo + 1]){
							CheckRolePos();
						}
					}
					else if(mEndlessStageCreatePosNo == mEndlessStageCreateFlg.Length - 1)
					{
						if(mEndlessStageCreateFlg[mEndlessStageCreatePosNo - 1]){
							CheckRolePos();
						}
					}
					else
					{
						if(mEndlessStageCreateFlg[mEndlessStageCreatePosNo - 1] || mEndlessStageCreateFlg[mEndlessStageCreatePosNo + 1]){
							CheckRolePos();
						}
					}

					// -1 means no slot qualifies, so the type is redrawn.
					if(mEndlessStageCreatePosNoRole == -1){

						mDebug--;
						if(mDebug <= 0){
							Debug.Log("Endless Loop");
							return;
						}
						
						continue;
					}

					// The drawn slot is released and the gear's slot and its neighbours are
					// flagged, reserving three slots (two at either end) for one gear.
					mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = false;

					mEndlessStageCreateFlg[mEndlessStageCreatePosNoRole] = true;
					
					if(mEndlessStageCreatePosNoRole == 0)
					{
						mEndlessStageCreateFlg[mEndlessStageCreatePosNoRole + 1] = true;
					}
					else if(mEndlessStageCreatePosNoRole == mEndlessStageCreateFlg.Length - 1)
					{
						mEndlessStageCreateFlg[mEndlessStageCreatePosNoRole - 1] = true;
					}
					else
					{
						mEndlessStageCreateFlg[mEndlessStageCreatePosNoRole - 1] = true;
						mEndlessStageCreateFlg[mEndlessStageCreatePosNoRole + 1] = true;
					}

					CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNoRole].x;
					CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNoRole].z;

					// Values 0 to 2: 1 gives a three-part gear, 2 a four-part gear and 0 a
					// two-part gear.
					int createRand = Random.Range(0, 3);

					switch(createRand)
					{
					case 1:
						mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.ROLE_THREE, CalcManager.mCalcVector3, _areaNo);
						break;
					case 2:
						mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.ROLE_FOUR, CalcManager.mCalcVector3, _areaNo);
						break;
					default:
						mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.ROLE_TWO, CalcManager.mCalcVector3, _areaNo);
						break;
					}

					break;
				//ジャンプ台
				case 7:

					// Only one jump per layout.
					if(mCreateJumpFLg)
					{
						mDebug--;
						if(mDebug <= 0){
							Debug.Log("Endless Loop");
							return;
						}
					
						continue;
					}
					mCreateJumpFLg = true;
					Debug.Log("ジャンプ台");
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.JUMP, CalcManager.mCalcVector3, _areaNo);

					break;
				//クリスタル大
				case 8:
					Debug.Log("クリスタル大");
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.BREAK_BIG, CalcManager.mCalcVector3, _areaNo);
					break;
				//箱
				case 9:
				case 10:
					Debug.Log("ボックス");
					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);
					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.BOX, CalcManager.mCalcVector3, _areaNo);
					break;
				//ワープ
				case 11:
				case 12:

					// A warp pair needs a second object entry, so it is refused on the last index
					// as well as after a pair already exists.
					if(mCreateWarpFLg || i >= (mCreateNum - 1))
					{
						mDebug--;
						if(mDebug <= 0){
							Debug.Log("Endless Loop");
							return;
						}
						
						continue;
					}
					// Claims the next object index for the pair's second zone.
					i++;
					mCreateWarpFLg = true;
					Debug.Log("ワープ");

					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);

					//発射
					mCreateObj = Instantiate(mWarpZonePref, CalcManager.mCalcVector3, mWarpZonePref.transform.rotation);
					mCreateObj.transform.parent = this.transform;
					//色決め
					mCreateObj.SetMaterial(mObject3Material[_areaNo]);
					mCreateObj.SetApeerEffect(mObjApperEffect[_areaNo]);

					//再抽選
					do{
						mEndlessStageCreatePosNo = Random.Range(0, mEndlessStageCreatePos.Length);
					}while(mEndlessStageCreateFlg[mEndlessStageCreatePosNo]);

					mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = true;
					
					CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNo].x;
					CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNo].z;

					CalcManager.mCalcVector3.x += Random.Range(-mRandPos.x,mRandPos.x);
					CalcManager.mCalcVector3.z += Random.Range(-mRandPos.z,mRandPos.z);
					
					//発射
					mCreateObj2 = Instantiate(mWarpZonePref, CalcManager.mCalcVector3, mWarpZonePref.transform.rotation);
					mCreateObj2.transform.parent = this.transform;
					//色決め
					mCreateObj2.SetMaterial(mObject3Material[_areaNo]);
					mCreateObj2.SetApeerEffect(mObjApperEffect[_areaNo]);

					//連結
					mCreateObj.GetComponent<MainObjWarpZone>().SetCorrespondZone(mCreateObj2.GetComponent<MainObjWarpZone>());
					mCreateObj2.GetComponent<MainObjWarpZone>().SetCorrespondZone(mCreateObj.GetComponent<MainObjWarpZone>());

					// Only the second zone gets its own movement chance here; the first zone goes
					// through the general movement check after the loop.
					if(_stageNo >= OBJ_MOVE_BORDER)
					{
						if(Random.Range(0, 100) <= MOVE_OBJ_PERENT)
						{
							int randDir = Random.Range(0, 4);
							
							switch(randDir)
							{
							case 0:
								mCreateObj2.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[0]);
									break;
							case 1:
								mCreateObj2.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[1]);
									break;
							case 2:
								mCreateObj2.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[0]);
									break;
							case 3:
								mCreateObj2.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[1]);
									break;
							}
						}
					}

					//消える時のエフェクト設定
					mCreateObject[i-1] = mCreateObj2;
					mCreateObject[i-1].SetDeleteEffect(mObjDeleteEffect[_areaNo]);

					break;

				//トンネル
				case 13:

					// The tunnel sits at slot 1 or slot 4, both at x 0.5, so it is refused when
					// both are taken or a tunnel already exists.
					if(mCreateTunnelFLg || (mEndlessStageCreateFlg[1] && mEndlessStageCreateFlg[4]))
					{
						mDebug--;
						if(mDebug <= 0){
							Debug.Log("Endless Loop");
							return;
						}
						
						continue;
					}
					mCreateTunnelFLg = true;
					Debug.Log("トンネル");
					
					// The drawn slot is released because the tunnel takes slot 1 or 4 instead.
					mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = false;

					if(mEndlessStageCreateFlg[1])
					{
						mEndlessStageCreatePosNo = 4;
					}
					else if(mEndlessStageCreateFlg[4])
					{
						mEndlessStageCreatePosNo = 1;
					}
					else
					{
						int rand = Random.Range(0, 2);
						if(rand == 0)
						{
							mEndlessStageCreatePosNo = 1;
						}
						else
						{
							mEndlessStageCreatePosNo = 4;
						}
					}
					mEndlessStageCreateFlg[mEndlessStageCreatePosNo] = true;

					CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x + mFieldWidth * mEndlessStageCreatePos[mEndlessStageCreatePosNo].x;
					CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * mEndlessStageCreatePos[mEndlessStageCreatePosNo].z;

					mCreateObj = CreateObject(MainStageData.OBJECT_TYPE.TUNNEL, CalcManager.mCalcVector3, _areaNo);

					break;					
				}
				break;
			}while(true);

			//移動パルプ確率
			if(_stageNo >= OBJ_MOVE_BORDER)
			{
				// Same movement rule as for the first bumper: draws 3 and 7 never move, draw 8
				// always moves, the rest move on a 41 in 100 chance.
				if(Random.Range(0, 100) <= MOVE_OBJ_PERENT && mCreateType != 7 && mCreateType != 3 || mCreateType == 8)
				{
					int randDir = Random.Range(0, 4);
					
					switch(randDir)
					{
					case 0:
						mCreateObj.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[0]);
						break;
					case 1:
						mCreateObj.SetMoveDir(ENDLESS_STAGE_MOVE_DIR[1]);
						break;
					case 2:
						mCreateObj.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[0]);
						break;
					case 3:
						mCreateObj.SetMoveDir(-ENDLESS_STAGE_MOVE_DIR[1]);
						break;
					}
				}
			}

			//消える時のエフェクト設定
			mCreateObject[i] = mCreateObj;
			mCreateObject[i].SetDeleteEffect(mObjDeleteEffect[_areaNo]);
		}
	}

	/// <summary>
	/// Places two side objects per edge at random z fractions: the first at 0.35 plus or minus
	/// 0.05, the second at 0.80 plus or minus 0.05 of the field length.
	/// </summary>
	public void CreateEndlessSideObj (int _areaNo) {

		if(mFieldWidth == 0){
			mFieldWidth = mFieldAndhor[RIGHT_ANCHOR].position.x - mFieldAndhor[LEFT_ANCHOR].position.x;
		}
		
		if(mFieldLength == 0){
			mFieldLength = mFieldAndhor[REAR_ANCHOR].position.z - mFieldAndhor[FRONT_ANCHOR].position.z;
		}

		//左側オブジェクト
		for(int i=0; i<2; i++){
			
			CalcManager.mCalcVector3.x = mFieldAndhor[LEFT_ANCHOR].position.x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * (0.35f + 0.45f * i + Random.Range(-0.05f,0.05f));
			
			mCreateObj = Instantiate(mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_LEFT], CalcManager.mCalcVector3, mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_LEFT].transform.rotation);
			mCreateObj.transform.parent = this.transform;
			
			mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
			mCreateObj.SetCreateEffectFlg(false);
			mCreateObj.GetComponent<Rigidbody>().isKinematic = true;
		}
		
		//右側オブジェクト
		for(int i=0; i<2; i++){
			
			CalcManager.mCalcVector3.x = mFieldAndhor[RIGHT_ANCHOR].position.x;
			CalcManager.mCalcVector3.z = mFieldAndhor[FRONT_ANCHOR].position.z + mFieldLength * (0.35f + 0.45f * i + Random.Range(-0.05f,0.05f));
			
			mCreateObj = Instantiate(mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_RIGHT], CalcManager.mCalcVector3, mCreateObjPref[(int)MainStageData.OBJECT_TYPE.SIDE_RIGHT].transform.rotation);
			mCreateObj.transform.parent = this.transform;
			
			mCreateObj.SetMaterial(mObjectMaterial[_areaNo]);
			mCreateObj.SetCreateEffectFlg(false);
			mCreateObj.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	/// <summary>
	/// Scans every slot and keeps the last index whose own flag and neighbouring flags are all
	/// false, or leaves -1; the end slots check only their single neighbour.
	/// </summary>
	private void CheckRolePos () {
		mEndlessStageCreatePosNoRole = -1;

		for(int i=0; i<mEndlessStageCreateFlg.Length; i++)
		{
			if(i == 0)
			{
				if(!mEndlessStageCreateFlg[i + 1] && !mEndlessStageCreateFlg[i])
				{
					mEndlessStageCreatePosNoRole = i;
				}
			}
			else if(i == mEndlessStageCreateFlg.Length - 1)
			{
				if(!mEndlessStageCreateFlg[i - 1] && !mEndlessStageCreateFlg[i])
				{
					mEndlessStageCreatePosNoRole = i;
				}
			}
			else
			{
				if(!mEndlessStageCreateFlg[i - 1] && !mEndlessStageCreateFlg[i] && !mEndlessStageCreateFlg[i+1])
				{
					mEndlessStageCreatePosNoRole = i;
				}
			}
		}
	}

	/// <summary>
	/// Calls ObjectDestroy on each entry of mCreateObject, so it works only after
	/// CreateEndlessStage has created that array, and it does not reach objects made by
	/// CreateStage.
	/// </summary>
	public void AllDeleteObject () {

		for(int i=0; i<mCreateObject.Length; i++)
		{
			mCreateObject[i].ObjectDestroy();
		}
	}
}
