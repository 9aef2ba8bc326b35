/*
 * Moves a home-run bar sideways across a fixed span on touch input or on a timer, and plays a
 * sound when the puck hits it. Each frame, Update first sets the sphere collider radius from
 * moveFlg. Then, based on Define.PLAYONE_MODE and Scene_Main.nowAttackPlayer, it starts a sweep
 * from a screen-half touch, from a random timer, or from upDownBar's left and right flags. During
 * a sweep, speed*deltaTime is added to MoveDirection each frame, and the bar is drawn at NowPos
 * plus that offset until the offset reaches ±5.3, the gap between the two end x values of ±2.65.
 * Init puts the bar back at the right end and clears the sweep state.
 */
using UnityEngine;

public class HomeRunBar : MonoBehaviour {

	public GameObject HomerunBar;
	public int BreakNum = 2;
	/// <summary>
	/// Offset along x from NowPos. It builds up during a sweep and goes back to 0 when the sweep
	/// ends or runs past 5.3 in either direction.
	/// </summary>
	public float MoveDirection;
	public float speed;
	public float MovePos;
	/// <summary>
	/// Base position of the current sweep; the bar is drawn at NowPos with MoveDirection added to
	/// x.
	/// </summary>
	Vector3 NowPos;
	private bool Dir;
	/// <summary>
	/// True only while the bar can hit the puck; Update turns it into a collider radius of 1.4 or
	/// 0.
	/// </summary>
	public bool moveFlg;
	/// <summary>
	/// True while a sweep is running; new touches are ignored until it clears.
	/// </summary>
	public bool touchFlg;
	/// <summary>
	/// Chooses which end check stops the sweep; its meaning is reversed in the two-player attacking
	/// branch.
	/// </summary>
	public bool moveSwitch;
	/// <summary>
	/// Countdown in seconds to the next timed sweep in the single-player attacking branch.
	/// </summary>
	private float enemytime;
	private int mBreakFlg;
	private Vector3 LeftHomerunPos;
	private Vector3 RightHomerunPos;

	public Camera m3Dcamera;

	public bool HomerunFlg;
	private SphereCollider sphereCollider;
	public UpDownBar upDownBar;
	private int SpecMode;
	private bool EffectActiveFlg = true;

	// Use this for initialization
	void Start () {

		// A SpecMode of 0, which is also the default when the key is missing, turns effects on;
		// any other value turns them off.
		SpecMode = PlayerPrefs.GetInt("SpecMode", 0);
		if(SpecMode == 0) {
			EffectActiveFlg = true;
		}else {
			EffectActiveFlg = false;
		}

		NowPos = HomerunBar.transform.localPosition;
		MovePos = 0;
		Dir = false;
		moveFlg =false;
		touchFlg = false;
		moveSwitch = true;
		HomerunFlg = false;

		// The two end points are 5.3 apart on x, which is why every sweep stops once the offset
		// reaches ±5.3.
		LeftHomerunPos.x = -2.65f;
		LeftHomerunPos.y = 0;
		LeftHomerunPos.z = -25.5f;

		RightHomerunPos.x = 2.65f;
		RightHomerunPos.y = 0;
		RightHomerunPos.z = -25.5f;

		// The collider is fetched here, so Update relies on Start having run first.
		sphereCollider = GetComponent<SphereCollider>();
	}

	public void Init(){

		MovePos = 0;
		MoveDirection = 0;
		Dir = false;
		moveFlg =false;
		touchFlg = false;
		moveSwitch = true;
		HomerunFlg = false;
		// Both NowPos and the transform are set, so the next sweep's offset starts from the right
		// end.
		NowPos = RightHomerunPos;
		HomerunBar.transform.localPosition = NowPos;
	}


	
	// Update is called once per frame
	void Update () {

		if(moveFlg == true){
			// A zero radius keeps the bar from reaching the puck while it is idle or on a timed
			// sweep.
			sphereCollider.radius = 1.4f;
		}else{
			sphereCollider.radius = 0;
		}

		// Guard: an offset beyond the span is dropped back to 0, so the bar snaps to NowPos
		// instead of drifting off.
		if(Mathf.Abs(MoveDirection)>5.3f){
			Debug.Log("バー事故回避");
			MoveDirection = 0;
		}


		if(Define.PLAYONE_MODE){

			if(!Scene_Main.nowAttackPlayer){
				// A touch with x below 375 starts a leftward sweep from the right end: speed is
				// made negative and the offset runs from 0 toward -5.3. The x > 375 block below
				// mirrors it. A touch at exactly 375 starts nothing.
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x < 375f) {
						if(touchFlg == false) {
							touchFlg = true;
							moveFlg = true;
							speed = -Mathf.Abs(speed);
							NowPos = RightHomerunPos;
							moveSwitch = false;
							HomerunBar.SetActive(true);

						}
					}
				}
				
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x > 375f) {
						if(touchFlg == false) {
							touchFlg = true;
							moveFlg = true;
							speed = Mathf.Abs(speed);
							NowPos = LeftHomerunPos;
							moveSwitch = true;
							HomerunBar.SetActive(true);
						}
					}
				}
				
				
				if(touchFlg == true) {
					// The drawn offset is taken before the step is added, so the bar is shown one
					// step behind MoveDirection. Example: speed 10 at 0.02 s per frame adds 0.2
					// per frame, so the offset goes from 0 to 5.4, which is ≥ 5.3, on the 27th
					// frame.
					CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
					CalcManager.mCalcVector3.x = MoveDirection;
					MoveDirection = MoveDirection + speed*Time.deltaTime;
					HomerunBar.transform.localPosition = NowPos + CalcManager.mCalcVector3;
					
					if(moveSwitch == true){
						// At the end, the bar is snapped to the exact end x because the last step
						// usually overshoots. NowPos and moveSwitch are then set for the next
						// sweep.
						if(MoveDirection >= 5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = 2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = LeftHomerunPos;
							moveSwitch = false;
						}
					}else{
						if(MoveDirection <= -5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = -2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = RightHomerunPos;
							moveSwitch = true;
						}
					}
				}


			}else{

				// The timer keeps running down even while HomerunFlg blocks the rest of this
				// branch.
				enemytime -= Time.deltaTime;

				if(HomerunFlg == true){
					return;
				}
				
				if(enemytime < 0){
					if(touchFlg == false){
						// A timed sweep moves the bar with moveFlg false, so it cannot hit
						// anything. It stays that way until upDownBar reports a left or right
						// touch, which restarts the sweep from an end with hits enabled.
						enemytime = Random.Range(1f , 1.5f);
						touchFlg = true;
						moveFlg = false;
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAR);
					}
				}
			
				if(touchFlg == true) {
					CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
					CalcManager.mCalcVector3.x = MoveDirection;
					MoveDirection = MoveDirection + speed*Time.deltaTime;
					HomerunBar.transform.localPosition = NowPos + CalcManager.mCalcVector3;


					if(upDownBar.LeftTouch){
						touchFlg = true;
						moveFlg = true;
						speed = -Mathf.Abs(speed);
						NowPos = RightHomerunPos;
						moveSwitch = false;
						HomerunBar.SetActive(true);
					}

					if(upDownBar.RightTouch){
						touchFlg = true;
						moveFlg = true;
						speed = Mathf.Abs(speed);
						NowPos = LeftHomerunPos;
						moveSwitch = true;
						HomerunBar.SetActive(true);
					}
				
					// In this branch both ends are checked whatever moveSwitch holds. At an end,
					// speed flips sign and NowPos becomes the snapped end, so the next timed sweep
					// runs back the other way.
					if(MoveDirection >= 5.3f) {
						MoveDirection = 0;
						touchFlg = false;
						moveFlg = false;
						speed = speed * -1;
						CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
						CalcManager.mCalcVector3.x = 2.65f;
						HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
						NowPos = HomerunBar.transform.localPosition;
						moveSwitch = false;
					}
					if(MoveDirection <= -5.3f) {
						MoveDirection = 0;
						touchFlg = false;
						moveFlg = false;
						speed = speed * -1;
						CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
						CalcManager.mCalcVector3.x = -2.65f;
						HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
						NowPos = HomerunBar.transform.localPosition;
						moveSwitch = true;
					}
				}
			}
		}else{

			// Two-player mode: the defending side uses the same half-screen controls as the
			// single-player branch.
			if(!Scene_Main.nowAttackPlayer){
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x < 375f) {
						if(touchFlg == false) {
							touchFlg = true;
							moveFlg = true;
							speed = -Mathf.Abs(speed);
							NowPos = RightHomerunPos;
							moveSwitch = false;
							HomerunBar.SetActive(true);
						}
					}
				}
				
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x > 375f) {
						if(touchFlg == false) {
							touchFlg = true;
							moveFlg = true;
							speed = Mathf.Abs(speed);
							NowPos = LeftHomerunPos;
							moveSwitch = true;
							HomerunBar.SetActive(true);
						}
					}
				}
				
				
				if(touchFlg == true) {
					CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
					CalcManager.mCalcVector3.x = MoveDirection;
					MoveDirection = MoveDirection + speed*Time.deltaTime;
					HomerunBar.transform.localPosition = NowPos + CalcManager.mCalcVector3;
					
					if(moveSwitch == true){
						if(MoveDirection >= 5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = 2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = LeftHomerunPos;
							moveSwitch = false;
						}
					}else{
						if(MoveDirection <= -5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = -2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = RightHomerunPos;
							moveSwitch = true;
						}
					}
				}
			}else{
				
				// The attacking side only reacts to touches with y above 667, and its directions
				// are reversed: a touch on the left half sweeps right from the left end.
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x < 375f) {
						if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).y > 667f) {
							if(touchFlg == false) {
								touchFlg = true;
								moveFlg = true;
								speed = Mathf.Abs(speed);
								NowPos = LeftHomerunPos;
								moveSwitch = false;
								HomerunBar.SetActive(true);
							}
						}
					}
				}
				
				if(SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN , 0)) {
					if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).x > 375f) {
						if(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN , 0).y > 667f) {
							if(touchFlg == false) {
								touchFlg = true;
								moveFlg = true;
								speed = -Mathf.Abs(speed);
								NowPos = RightHomerunPos;
								moveSwitch = true;
								HomerunBar.SetActive(true);
							}
						}
					}
				}
				
				if(touchFlg == true) {
					CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
					CalcManager.mCalcVector3.x = MoveDirection;
					MoveDirection = MoveDirection + speed*Time.deltaTime;
					HomerunBar.transform.localPosition = NowPos + CalcManager.mCalcVector3;
					
					// Here moveSwitch true means the sweep ends at -5.3 and false means it ends at
					// +5.3, the reverse of the defending branch.
					if(moveSwitch == true){
						if(MoveDirection <= -5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = -2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = RightHomerunPos;
							moveSwitch = false;
						}
					}else{
						if(MoveDirection >= 5.3f) {
							MoveDirection = 0;
							touchFlg = false;
							moveFlg = false;
							CalcManager.mCalcVector3 = HomerunBar.transform.localPosition;
							CalcManager.mCalcVector3.x = 2.65f;
							HomerunBar.transform.localPosition = CalcManager.mCalcVector3;
							NowPos = LeftHomerunPos;
							moveSwitch = true;
						}
					}
				}
			}


		}

	}

	void OnCollisionEnter(Collision col) {

		// The hit sound plays only for objects tagged MyPack and not while HomerunFlg is set.
		// Whether a hit can happen at all depends on the collider radius set in Update.
		if(col.gameObject.tag == "MyPack"){
			if(HomerunFlg == false){
				SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_HRBAR);
			}
		}
	}

}
