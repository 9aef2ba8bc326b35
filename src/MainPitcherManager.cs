/*
 * Turns touch swipes into pitches for mMyPuck's rigidbody and runs the computer's pitches in a
 * Unity batting game. Each frame, Update checks the start, end and pause flags, animates the
 * bumper and pitcher model, and then runs a touch cycle. A touch-down near the puck starts a drag,
 * and a release past a length threshold becomes an impulse, a spin torque and a sideways curve
 * force that is added every frame. Three input variants, chosen by Define.PLAYONE_MODE and
 * Scene_Main.nowAttackPlayer, each have their own angle window, scale bands and torque signs.
 * Computer pitches come from the EnemyPitchs coroutine, which picks a weighted pattern that sets
 * the aim, power and curve force. Working values pass through the shared CalcManager.mCalcVector3
 * and mCalcQuaternion, so each step reads what the step before it left there.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// As a SingletonCustom it is reached through SingletonCustom&lt;MainPitcherManager&gt;.Instance,
/// the same way this class reaches TouchManager and AudioManager. Unity calls Start once and Update
/// every frame, and all pitch state lives in the fields below.
/// </summary>
public class MainPitcherManager : SingletonCustom<MainPitcherManager>
{
	/// <summary>
	/// When set, EnemyPitchs uses DebugCPUBall instead of its random roll, so a single pattern can
	/// be forced. A value of 1 or less selects pattern 1. A value above 200 matches no branch and
	/// keeps the previous pitch's pattern and speed.
	/// </summary>
	public bool DebugCPUFlg;
	public int DebugCPUBall;
	public MainObjectMyPuck[] mMyPuckPref;
	public GameObject mMyPuckCreateAnchor;
	/// <summary>
	/// The puck that every pitch acts on. Start reparents it under this object. Each throw takes
	/// its rigidbody out of kinematic mode and pushes it with impulses, torques and per-frame curve
	/// forces.
	/// </summary>
	public MainObjectMyPuck mMyPuck;
	public BatterManager mBatterManager;
	public GameObject PitcherModel;
	public BallCountManager mBallCountManager;
	public GameObject ShotEffect;
	public GameObject ShotEffectAnchor;
	public GameObject ShootEffect;
	/// <summary>
	/// ShootEffect's rotation, captured in Start and written back every Update, so the effect keeps
	/// that orientation whatever else rotates it.
	/// </summary>
	private Quaternion ShootRot;
	public GameObject PitcherButton;
	public GameObject StraightEffect;
	public GameObject CurveEffect;
	public shooterScript mshooterScript;
	/// <summary>
	/// True from an accepted touch-down near the puck until the release. While it is true, Update
	/// runs the drag and throw code instead of the standby touch check.
	/// </summary>
	private bool mTouchFlg;
	private Vector3 mTouchPos;
	/// <summary>
	/// Touch-downs start a drag only while this is true. Update sets it on the frame the pitcher
	/// model reaches PitcherUP.
	/// </summary>
	public bool mTouchAble;
	public Camera m3DCamera;
	/// <summary>
	/// True while waiting for a new drag. A throw clears it, and it is set again once the puck
	/// reports standby.
	/// </summary>
	private bool mStandbyFlg;
	private MainObjectTargetPuck[] mTargetPuck;
	private bool mGameStartFlg;
	private bool mGameClearFlg;
	private bool mGameOverFlg;
	/// <summary>
	/// Static, so all instances share it. MyPitchShot fires only while it is false, and both enemy
	/// pitch coroutines set it to true. Nothing in this class sets it back to false.
	/// </summary>
	public static bool mPuckShotFlg = false;
	private int mLoopI;
	/// <summary>
	/// Lower and upper local y limits for PitcherModel. Update moves the model 0.1 per frame toward
	/// one of them, depending on PitcherM_Flg.
	/// </summary>
	public float PitcherDOWN = -1.4f;
	public float PitcherUP = 0.15f;
	private Vector3 MAX_POWER;
	/// <summary>
	/// True raises the pitcher model and sets mTouchAble once the model is up. Every throw sets it
	/// false so the model lowers, and puck death sets it true again.
	/// </summary>
	public bool PitcherM_Flg = true;
	public tk2dSpriteController mPuckArrow;
	/// <summary>
	/// The Buf value is read from mPuckArrow in Start. PuckArrowSetting divides it by the camera
	/// field-of-view ratio to produce the base scale that the drag length is added to.
	/// </summary>
	private Vector2 mPuckArrowDefScale;
	private Vector2 mPuckArrowDefScaleBuf;
	private Vector2 mPuckLRArrowDefScale;
	private Vector2 mPuckLRArrowDefScaleBuf;
	/// <summary>
	/// Turns the squared, capped drag length into impulse size. Its sign is flipped while
	/// nowAttackPlayer is true.
	/// </summary>
	private float PACK_SPEED = 0.00005f;
	/// <summary>
	/// A release counts as a throw only if the drag length is greater than mPuckSpeed times this.
	/// For example, with mPuckSpeed 300 the drag must exceed 30, or the pitch is cancelled.
	/// </summary>
	private float CANCEL_POWER = 0.1f;
	/// <summary>
	/// Radius, in the main camera's world units, around the puck's projected position. A touch-down
	/// inside it starts a drag.
	/// </summary>
	private float TOUCH_CHECK_LENGTH = 375f;
	private float GUIDE_LINE_REFRACTION_LENGTH = 1.5f;
	private float GUIDE_LINE_CHECK_LENGTH = 6f;
	/// <summary>
	/// Each player throw overwrites this from the forward impulse, and the spin torque and
	/// CurveDelay are derived from it. The 10 is only its value before the first throw.
	/// </summary>
	private float THROWPOWER = 10f;
	private RaycastHit mGuideLineHitObj;
	public LineRenderer mGuideLine;
	public LineRenderer mGuideLineRefraction;
	private Vector3 mHitObjNormalVector;
	private Color mGuideLineColor;
	/// <summary>
	/// The puck's position, projected through m3DCamera to screen space and then back through the
	/// main camera into that camera's world space. The code compares it directly with TouchManager
	/// points. Start refreshes it, and so does every guide-line call.
	/// </summary>
	private Vector3 mPuckScreenPos;
	/// <summary>
	/// At a throw, the horizontal offset of the touch-down from the puck. The scale bands may snap
	/// it to ±100 or ±250, and the per-frame curve force is computed from it.
	/// </summary>
	private float PuckToTouchLength;
	public bool CurveFlg;
	/// <summary>
	/// Set by a player throw. While it is true and no enemy pitch is running, Update adds the
	/// sideways curve force every frame. A bat hit clears it.
	/// </summary>
	public bool mPlayerPitchFlg;
	public GameObject BumperObject;
	/// <summary>
	/// Update slides BumperObject 0.2 per frame, up while BumperFlg is true and down otherwise, and
	/// clamps it at these local y values.
	/// </summary>
	public bool BumperFlg;
	private float BumperUpPos = 1.3f;
	private float BumperDownPos = -1.5f;
	/// <summary>
	/// Set at the start of an enemy pitch coroutine, before its wait, so Update does not start a
	/// second coroutine on the next frame. It also gates the enemy curve force. A bat hit or puck
	/// death clears it.
	/// </summary>
	public bool mEnemyPitchFlg;
	private float mEnemyThrowPower;
	private float mEnemyCurve;
	/// <summary>
	/// A pattern from 1 to 39, chosen by EnemyPitchs. It selects the launch angle and, for patterns
	/// 19 to 39, the per-frame sideways force in Update. Patterns 1 to 18 have no case there, so
	/// they add zero curve force.
	/// </summary>
	private int mEnemyPattern;
	private float mEnemyDirX;
	private float mEnemyDirY;
	private int EnemyAI2;
	/// <summary>
	/// Multiplies both the base enemy power of -30 and the per-frame enemy curve force.
	/// </summary>
	private float EnemyPitchSpeed;
	private float mPuckSpeed;
	/// <summary>
	/// The largest allowed deviation, in degrees, of the throw direction and of the arrow rotation
	/// from the straight pitch axis.
	/// </summary>
	private float ThrowRotRimit = 40f;
	public TrailScript mPuckTornadoEffectPref;
	private TrailScript mPuckTornadoEffect;
	public GameObject mPuckTornadoReleaseEffect;
	public GameObject mPackShotEffect;
	public tk2dSpriteController ArrowRight;
	public tk2dSpriteController ArrowLeft;
	public GameObject HomerunBar;
	public NeonController mNeonController;
	public bool Centerflg;
	public float CurveDelay;
	public EffectController mEffectController;
	public PitchCurve mPitchCurve;
	/// <summary>
	/// The impulse vector of the latest player throw, returned by ThrowPowerCheck. Enemy pitches
	/// leave it unchanged.
	/// </summary>
	private Vector3 FinalThrowSpeed;
	/// <summary>
	/// Sets the initial flags, takes the puck's speed and mass from PuckStatusManager status -1,
	/// and hides both pitch effects.
	/// </summary>
	private void Start()
	{
		this.HomerunBar.SetActive(false);
		this.PitcherM_Flg = true;
		this.MAX_POWER.x = this.mPuckSpeed;
		this.MAX_POWER.y = this.mPuckSpeed;
		this.MAX_POWER.z = this.mPuckSpeed;
		this.mTouchFlg = false;
		this.mTouchAble = true;
		this.mStandbyFlg = true;
		this.mGameOverFlg = false;
		this.mGameClearFlg = false;
		this.mGameStartFlg = false;
		this.mPlayerPitchFlg = false;
		this.mEnemyPitchFlg = false;
		this.mGuideLineColor.r = 1f;
		this.mGuideLineColor.g = 1f;
		this.mGuideLineColor.b = 1f;
		this.mGuideLineColor.a = 1f;
		// The arrow's scale as it is at Start. Every later rescale in PuckArrowSetting starts from
		// this value, not from the current scale.
		this.mPuckArrowDefScaleBuf = this.mPuckArrow.Scale;
		// The puck is reparented before its projected position is taken. mPuckScreenPos then gives
		// the standby touch check a reference point before any guide-line call refreshes it.
		this.mMyPuck.transform.parent = base.transform;
		this.mPuckScreenPos = SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position));
		// mPuckSpeed caps the drag length used for power and arrow scaling. The status power
		// becomes the rigidbody mass, so a heavier puck gains less speed from the same impulse.
		this.mPuckSpeed = PuckStatusManager.GetPuckStatus(-1).mSpeed;
		this.mMyPuck.rigid.mass = PuckStatusManager.GetPuckStatus(-1).mPower;
		this.CurveEffect.SetActive(false);
		this.StraightEffect.SetActive(false);
		this.ShootRot = this.ShootEffect.transform.rotation;
		this.CurveDelay = 0f;
	}
	/// <summary>
	/// Re-arms standby and clears the drag and end flags. Because mGameStartFlg is also cleared,
	/// Update does nothing until SetGameStartFlg(true) is called again. mTouchAble and PitcherM_Flg
	/// keep their values.
	/// </summary>
	public void ResetPuckManager()
	{
		this.mTouchFlg = false;
		this.mStandbyFlg = true;
		this.mGameOverFlg = false;
		this.mGameClearFlg = false;
		this.mGameStartFlg = false;
	}
	private void Update()
	{
		// Update does nothing before SetGameStartFlg(true), after a clear or game over, or while
		// any pause level is active.
		if (!this.mGameStartFlg)
		{
			return;
		}
		if (this.mGameClearFlg || this.mGameOverFlg)
		{
			return;
		}
		if (StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.ALL))
		{
			return;
		}
		// In either attack state, a bat hit shows the homerun bar and drops both pitch flags,
		// which stops the player and enemy curve forces below.
		if (!Scene_Main.nowAttackPlayer)
		{
			if (this.mBatterManager.mBatHitFlg)
			{
				this.HomerunBar.SetActive(true);
				this.mEnemyPitchFlg = false;
				this.mPlayerPitchFlg = false;
			}
			else
			{
				this.HomerunBar.SetActive(false);
			}
		}
		else if (this.mBatterManager.mBatHitFlg)
		{
			this.HomerunBar.SetActive(true);
			this.mEnemyPitchFlg = false;
			this.mPlayerPitchFlg = false;
		}
		else
		{
			this.HomerunBar.SetActive(false);
		}
		// The step is per frame, not scaled by time. Going from BumperDownPos -1.5 to BumperUpPos
		// 1.3 takes about 14 frames, and the limit check then snaps it exactly onto the limit with
		// x 0 and z -34.2.
		if (this.BumperFlg)
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = 0.2f;
			this.BumperObject.transform.localPosition += CalcManager.mCalcVector3;
			if (this.BumperObject.transform.localPosition.y > this.BumperUpPos)
			{
				this.BumperObject.transform.localPosition = new Vector3(0f, this.BumperUpPos, -34.2f);
			}
		}
		else
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = -0.2f;
			this.BumperObject.transform.localPosition += CalcManager.mCalcVector3;
			if (this.BumperObject.transform.localPosition.y < this.BumperDownPos)
			{
				this.BumperObject.transform.localPosition = new Vector3(0f, this.BumperDownPos, -34.2f);
			}
		}
		// The model rises 0.1 per frame, so going from PitcherDOWN -1.4 to PitcherUP 0.15 takes
		// about 16 frames. mTouchAble is set on the frame it passes the top.
		if (this.PitcherM_Flg)
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = 0.1f;
			this.PitcherModel.transform.localPosition += CalcManager.mCalcVector3;
			if (this.PitcherModel.transform.localPosition.y > this.PitcherUP)
			{
				this.PitcherModel.transform.localPosition = new Vector3(0f, this.PitcherUP, 8.5f);
				this.mTouchAble = true;
			}
		}
		else
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.y = -0.1f;
			this.PitcherModel.transform.localPosition += CalcManager.mCalcVector3;
			if (this.PitcherModel.transform.localPosition.y < this.PitcherDOWN)
			{
				this.PitcherModel.transform.localPosition = new Vector3(0f, this.PitcherDOWN, 8.5f);
			}
		}
		// Standby picks one of three input setups. In PLAYONE_MODE the player's touches are taken
		// only while nowAttackPlayer is false. Otherwise nowAttackPlayer chooses between the
		// batter-view and pitcher-view branches.
		if (this.mStandbyFlg)
		{
			if (Define.PLAYONE_MODE)
			{
				if (!Scene_Main.nowAttackPlayer)
				{
					// The pitcher button appears only after the camera has settled in the matching
					// view and no camera change is running.
					if (Scene_Main.nowCameraState == Scene_Main.CameraState.PitcherIn && !Scene_Main.CameraChangeFlg)
					{
						this.PitcherButton.SetActive(true);
					}
					// A drag starts only if the touch-down lies within TOUCH_CHECK_LENGTH of the
					// puck's freshly projected position, the inning panel is hidden, the game is
					// not paused and mTouchAble is set.
					if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN, 0) && CalcManager.Vec2Length(SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position)), SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) <= this.TOUCH_CHECK_LENGTH && !this.mMyPuck.InningManager.InningSet.activeSelf && !StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME) && this.mTouchAble)
					{
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PULLBALL, true, 0f, 1f);
						this.mTouchFlg = true;
						this.PitcherButton.SetActive(false);
						// The side of the touch picks the pitch type. More than 80 units right or
						// left of the stored mPuckScreenPos is a curve, and rotateChange records
						// which side. Anything within ±80 is a straight pitch with Centerflg set.
						// For example, puck at x 0 and touch at x 100 is a right curve.
						if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x + 80f)
						{
							this.PuckArrowSetting();
							this.CurveEffect.SetActive(true);
							this.mshooterScript.rotateChange = false;
							this.Centerflg = false;
						}
						else if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x <= this.mPuckScreenPos.x - 80f)
						{
							this.PuckArrowSetting();
							this.CurveEffect.SetActive(true);
							this.mshooterScript.rotateChange = true;
							this.Centerflg = false;
						}
						else
						{
							this.Centerflg = true;
							this.PuckArrowSetting();
							this.StraightEffect.SetActive(true);
						}
					}
				}
			}
			else if (Scene_Main.nowAttackPlayer)
			{
				// In the batter view every touch only shows the straight effect. The side still
				// decides Centerflg, and PuckArrowSetting is not called.
				if (Scene_Main.nowCameraState == Scene_Main.CameraState.BatterIn && !Scene_Main.CameraChangeFlg)
				{
					this.PitcherButton.SetActive(true);
				}
				if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN, 0) && CalcManager.Vec2Length(SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position)), SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) <= this.TOUCH_CHECK_LENGTH && !this.mMyPuck.InningManager.InningSet.activeSelf && !StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME) && this.mTouchAble)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PULLBALL, true, 0f, 1f);
					this.mTouchFlg = true;
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x + 80f)
					{
						this.StraightEffect.SetActive(true);
						this.Centerflg = false;
					}
					else if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x <= this.mPuckScreenPos.x - 80f)
					{
						this.StraightEffect.SetActive(true);
						this.Centerflg = false;
					}
					else
					{
						this.Centerflg = true;
						this.StraightEffect.SetActive(true);
					}
				}
			}
			else
			{
				if (Scene_Main.nowCameraState == Scene_Main.CameraState.PitcherIn && !Scene_Main.CameraChangeFlg)
				{
					this.PitcherButton.SetActive(true);
				}
				if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.DOWN, 0) && CalcManager.Vec2Length(SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position)), SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) <= this.TOUCH_CHECK_LENGTH && !this.mMyPuck.InningManager.InningSet.activeSelf && !StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME) && this.mTouchAble)
				{
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PULLBALL, true, 0f, 1f);
					this.mTouchFlg = true;
					this.PitcherButton.SetActive(false);
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x + 80f)
					{
						this.PuckArrowSetting();
						this.StraightEffect.SetActive(true);
						this.Centerflg = false;
					}
					else if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x <= this.mPuckScreenPos.x - 80f)
					{
						this.PuckArrowSetting();
						this.StraightEffect.SetActive(true);
						this.Centerflg = false;
					}
					else
					{
						this.Centerflg = true;
						this.PuckArrowSetting();
						this.StraightEffect.SetActive(true);
					}
				}
			}
		}
		// First drag variant. While dragging, tolnadeSpeed follows the distance from the puck to
		// the touch-down point divided by 20, so a distance of 400 gives 20.
		if (Define.PLAYONE_MODE)
		{
			if (this.mTouchFlg)
			{
				this.PitcherButton.SetActive(false);
				this.mshooterScript.tolnadeSpeed = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) / 20f;
				// On release, the arrows, the pull sound and the pitch effects are cleared whether
				// or not the release becomes a throw.
				if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.UP, 0))
				{
					this.mTouchFlg = false;
					this.mPuckArrow.gameObject.SetActive(false);
					this.ArrowLeft.gameObject.SetActive(false);
					this.ArrowRight.gameObject.SetActive(false);
					SingletonCustom<AudioManager>.Instance.SeStop(AudioManager.SE_INDEX.BB_PULLBALL);
					if (this.CurveEffect.activeSelf)
					{
						this.CurveEffect.SetActive(false);
					}
					if (this.StraightEffect.activeSelf)
					{
						this.StraightEffect.SetActive(false);
					}
					// A release shorter than mPuckSpeed * CANCEL_POWER cancels. The else branch
					// only shows the pitcher button again and standby stays set, so the next
					// touch-down starts over.
					if (SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed * this.CANCEL_POWER)
					{
						this.mStandbyFlg = false;
						this.mMyPuck.menuButtonOne.SetActive(false);
						this.mMyPuck.menuButtonTwo.SetActive(false);
						this.PitcherM_Flg = false;
						this.mPlayerPitchFlg = true;
						this.CurveDelay = 0f;
						// The move direction is passed through a quaternion so that eulerAngles.z
						// comes back as an angle from 0 to 360 degrees.
						CalcManager.mCalcVector3 = SingletonCustom<TouchManager>.Instance.MoveDir(0);
						// The ±0.05 jitter on x keeps two identical swipes from giving exactly the
						// same angle.
						CalcManager.mCalcQuaternion = Quaternion.Euler(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(CalcManager.mCalcVector3.y, CalcManager.mCalcVector3.x + UnityEngine.Random.Range(-0.05f, 0.05f)));
						CalcManager.mCalcVector3 = CalcManager.mCalcQuaternion.eulerAngles;
						// Keeps the direction within ThrowRotRimit of 270 degrees, which is
						// straight down the screen. Angles above 310 snap to -50 and angles below
						// 230, including every upward swipe, snap to -130; these are the same
						// directions as 310 and 230. When no clamp applies, mCalcVector3.z still
						// holds the angle from eulerAngles.
						if (CalcManager.mCalcQuaternion.eulerAngles.z - 270f > this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 270f > 0f)
						{
							CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
							CalcManager.mCalcVector3.z = this.ThrowRotRimit - 90f;
						}
						if (CalcManager.mCalcQuaternion.eulerAngles.z - 270f < -this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 270f < 0f)
						{
							CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
							CalcManager.mCalcVector3.z = -this.ThrowRotRimit - 90f;
						}
						// Rebuilds a unit vector from the kept angle. throwVector keeps this unit
						// copy for direction, while mCalcVector3 goes on to carry the magnitude.
						CalcManager.mCalcVector3.x = Mathf.Cos(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
						CalcManager.mCalcVector3.y = Mathf.Sin(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
						CalcManager.mCalcVector3.z = 0f;
						Vector3 throwVector = CalcManager.mCalcVector3;
						// Power grows with the square of the drag length, capped at mPuckSpeed.
						// Example: mPuckSpeed 300 and a drag of 200 give 40000, and times
						// PACK_SPEED (0.00005) that is 2.
						CalcManager.mCalcVector3 *= Mathf.Pow((SingletonCustom<TouchManager>.Instance.MoveLength(0) <= this.mPuckSpeed) ? SingletonCustom<TouchManager>.Instance.MoveLength(0) : this.mPuckSpeed, 2f);
						this.PuckToTouchLength = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.UP, 0));
						// The sign of PACK_SPEED depends on nowAttackPlayer. In this mode a drag
						// only starts while nowAttackPlayer is false, so the factor here is
						// positive.
						if (Scene_Main.nowAttackPlayer)
						{
							CalcManager.mCalcVector3 *= -this.PACK_SPEED;
						}
						else
						{
							CalcManager.mCalcVector3 *= this.PACK_SPEED;
						}
						// Screen y becomes world z, the pitch axis, and y is cleared so the
						// impulse stays on the ground plane.
						CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.y;
						CalcManager.mCalcVector3.y = 0f;
						this.mMyPuck.rigid.isKinematic = false;
						// The offset of the touch-down from the puck, not of the release. It
						// drives the scale bands and the later curve force.
						this.PuckToTouchLength = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
						// Non-zero components smaller than 0.5 are raised to ±0.5, so a short
						// valid drag still moves the puck. z is adjusted only when it is negative,
						// and an exact zero is left alone. For example, z -0.2 becomes -0.5.
						float minPower = 0.5f;
						if (CalcManager.mCalcVector3.z > -minPower && CalcManager.mCalcVector3.z < 0f)
						{
							CalcManager.mCalcVector3.z = -minPower;
						}
						if (CalcManager.mCalcVector3.x > -minPower && CalcManager.mCalcVector3.x < 0f)
						{
							CalcManager.mCalcVector3.x = -minPower;
						}
						else if (CalcManager.mCalcVector3.x < minPower && CalcManager.mCalcVector3.x > 0f)
						{
							CalcManager.mCalcVector3.x = minPower;
						}
						// Easy mode cuts the forward part by 40%, and then a random boost of 0 to
						// 10% is applied.
						if (Define.EASY_MODE)
						{
							CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.z * 0.6f;
						}
						CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.z * UnityEngine.Random.Range(1f, 1.1f);
						// throwVector swaps y and z to match the step above, and each component is
						// then multiplied by the matching one in mCalcVector3. Each pair shares a
						// sign here, so the products are never negative. The x flip restores the
						// swipe's left or right sign, and the z flips below make the forward
						// impulse negative.
						float swap = throwVector.z;
						throwVector.z = throwVector.y;
						throwVector.y = swap;
						throwVector.x = throwVector.x * CalcManager.mCalcVector3.x;
						throwVector.y = throwVector.y * CalcManager.mCalcVector3.y;
						throwVector.z = throwVector.z * CalcManager.mCalcVector3.z;
						if (CalcManager.mCalcVector3.x < 0f)
						{
							throwVector.x = throwVector.x * -1f;
						}
						// Straight pitches get ×1.5 overall. Curves get ×1.3 and then a band
						// factor by |PuckToTouchLength| that is larger the nearer the touch was to
						// the puck. Offsets exactly 120, 150, 200, 250 or 300 match no band.
						// Example: an offset of 270 gives ×1.1 and snaps to 250.
						if (this.Centerflg)
						{
							throwVector.z = throwVector.z * -1f;
							throwVector *= 1.5f;
						}
						else
						{
							throwVector.z = throwVector.z * -1f;
							throwVector *= 1.3f;
							if (Mathf.Abs(this.PuckToTouchLength) < 120f)
							{
								throwVector *= 1.3f;
								if (this.PuckToTouchLength < 0f)
								{
									this.PuckToTouchLength = -100f;
								}
								else
								{
									this.PuckToTouchLength = 100f;
								}
							}
							else if (Mathf.Abs(this.PuckToTouchLength) > 120f && Mathf.Abs(this.PuckToTouchLength) < 150f)
							{
								throwVector *= 1.25f;
							}
							else if (Mathf.Abs(this.PuckToTouchLength) > 150f && Mathf.Abs(this.PuckToTouchLength) < 200f)
							{
								throwVector *= 1.2f;
							}
							else if (Mathf.Abs(this.PuckToTouchLength) > 200f && Mathf.Abs(this.PuckToTouchLength) < 250f)
							{
								throwVector *= 1.15f;
							}
							else if (Mathf.Abs(this.PuckToTouchLength) > 250f && Mathf.Abs(this.PuckToTouchLength) < 300f)
							{
								throwVector *= 1.1f;
								if (this.PuckToTouchLength < 0f)
								{
									this.PuckToTouchLength = -250f;
								}
								else
								{
									this.PuckToTouchLength = 250f;
								}
							}
							else if (Mathf.Abs(this.PuckToTouchLength) > 300f)
							{
								throwVector *= 1.1f;
								if (this.PuckToTouchLength < 0f)
								{
									this.PuckToTouchLength = -250f;
								}
								else
								{
									this.PuckToTouchLength = 250f;
								}
							}
						}
						// Stored for ThrowPowerCheck before the impulse is applied.
						this.FinalThrowSpeed = throwVector;
						// An Impulse changes velocity at once by the vector divided by the mass.
						// ThrowFlg marks the puck as thrown, and while it stays true the per-frame
						// curve force skips its ×1.4 boost.
						this.mMyPuck.rigid.AddForce(throwVector, ForceMode.Impulse);
						this.mMyPuck.ThrowFlg = true;
						// For spin, the forward power moves into y and is doubled, with the sign
						// set by the touch side, and THROWPOWER is then -y/3. Example: z -3
						// touched right of the puck gives y -6, THROWPOWER 2 and CurveDelay 0.4,
						// and a straight pitch then spins with x torque 200.
						CalcManager.mCalcVector3.y = CalcManager.mCalcVector3.z;
						CalcManager.mCalcVector3.x = 0f;
						CalcManager.mCalcVector3.z = 0f;
						if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x)
						{
							CalcManager.mCalcVector3 *= 2f;
							this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
							this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
						}
						else
						{
							CalcManager.mCalcVector3 *= -2f;
							this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
							this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
						}
						float touchOffsetX = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
						// A straight pitch spins around x. A curve spins around the vertical axis,
						// opposite to the touch side, by a fifth of the offset: a touch-down 200
						// units to the right gives y torque -40.
						if (this.Centerflg)
						{
							CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 100f;
							CalcManager.mCalcVector3.y = 0f;
						}
						else
						{
							CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 100f;
							CalcManager.mCalcVector3.x = 0f;
							CalcManager.mCalcVector3.y = -touchOffsetX / 5f;
						}
						this.mMyPuck.rigid.AddTorque(CalcManager.mCalcVector3);
						// A fresh copy of ShotEffect is spawned at the anchor for each throw and
						// parented to the field effect anchor.
						GameObject effect = UnityEngine.Object.Instantiate(this.ShotEffect, this.ShotEffectAnchor.transform.position, this.ShotEffectAnchor.transform.rotation);
						effect.transform.parent = this.mEffectController.FieldEffectAnchor.transform;
						// STATE_THROW_CHECK is called after the forces are applied, as in every
						// throw path in this class.
						this.mMyPuck.STATE_THROW_CHECK();
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
						this.ShootEffect.SetActive(true);
					}
					else
					{
						this.PitcherButton.SetActive(true);
					}
				}
				// The arrow lengthens with the drag, up to 1.5 above its base. With mPuckSpeed
				// 300, a drag of 150 adds 0.75.
				if (!this.Centerflg)
				{
					this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				}
				else
				{
					this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				}
				this.ArrowLeft.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				this.ArrowRight.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				// Runs on every dragging frame, including the release frame, so the arrows and
				// mPuckScreenPos follow the latest touch.
				this.ShowGuideLine();
			}
		}
		else if (Scene_Main.nowAttackPlayer)
		{
			if (this.mTouchFlg)
			{
				// Batter-view variant. It follows the same flow, with tolnadeSpeed divided by 40,
				// no arrow hiding or menu-button changes, an angle window around 90 degrees and
				// mirrored signs.
				this.PitcherButton.SetActive(false);
				this.mshooterScript.tolnadeSpeed = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) / 40f;
				if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.UP, 0))
				{
					this.mTouchFlg = false;
					SingletonCustom<AudioManager>.Instance.SeStop(AudioManager.SE_INDEX.BB_PULLBALL);
					if (this.CurveEffect.activeSelf)
					{
						this.CurveEffect.SetActive(false);
					}
					if (this.StraightEffect.activeSelf)
					{
						this.StraightEffect.SetActive(false);
					}
					if (SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed * this.CANCEL_POWER)
					{
						this.mStandbyFlg = false;
						this.PitcherM_Flg = false;
						this.mPlayerPitchFlg = true;
						this.CurveDelay = 0f;
						CalcManager.mCalcVector3 = SingletonCustom<TouchManager>.Instance.MoveDir(0);
						CalcManager.mCalcQuaternion = Quaternion.Euler(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(CalcManager.mCalcVector3.y, CalcManager.mCalcVector3.x + UnityEngine.Random.Range(-0.05f, 0.05f)));
						CalcManager.mCalcVector3 = CalcManager.mCalcQuaternion.eulerAngles;
						// Keeps the direction within ThrowRotRimit of 90 degrees, which is
						// straight up the screen. Angles above 130 snap to -230 and angles below
						// 50 snap to -310; these are the same directions as 130 and 50.
						if (CalcManager.mCalcQuaternion.eulerAngles.z - 90f > this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 90f > 0f)
						{
							CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
							CalcManager.mCalcVector3.z = this.ThrowRotRimit - 270f;
						}
						if (CalcManager.mCalcQuaternion.eulerAngles.z - 90f < -this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 90f < 0f)
						{
							CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
							CalcManager.mCalcVector3.z = -this.ThrowRotRimit - 270f;
						}
						CalcManager.mCalcVector3.x = Mathf.Cos(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
						CalcManager.mCalcVector3.y = Mathf.Sin(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
						CalcManager.mCalcVector3.z = 0f;
						Vector3 throwVector = CalcManager.mCalcVector3;
						CalcManager.mCalcVector3 *= Mathf.Pow((SingletonCustom<TouchManager>.Instance.MoveLength(0) <= this.mPuckSpeed) ? SingletonCustom<TouchManager>.Instance.MoveLength(0) : this.mPuckSpeed, 2f);
						this.PuckToTouchLength = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.UP, 0));
						// nowAttackPlayer is true here, so the factor is -PACK_SPEED, and the
						// positive sine of an upward swipe still yields a negative z.
						if (Scene_Main.nowAttackPlayer)
						{
							CalcManager.mCalcVector3 *= -this.PACK_SPEED;
						}
						else
						{
							CalcManager.mCalcVector3 *= this.PACK_SPEED;
						}
						CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.y;
						CalcManager.mCalcVector3.y = 0f;
						this.mMyPuck.rigid.isKinematic = false;
						this.PuckToTouchLength = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
						float minPower = 0.5f;
						if (CalcManager.mCalcVector3.z > -minPower && CalcManager.mCalcVector3.z < 0f)
						{
							CalcManager.mCalcVector3.z = -minPower;
						}
						if (CalcManager.mCalcVector3.x > -minPower && CalcManager.mCalcVector3.x < 0f)
						{
							CalcManager.mCalcVector3.x = -minPower;
						}
						else if (CalcManager.mCalcVector3.x < minPower && CalcManager.mCalcVector3.x > 0f)
						{
							CalcManager.mCalcVector3.x = minPower;
						}
						float swap = throwVector.z;
						throwVector.z = throwVector.y;
						throwVector.y = swap;
						throwVector.x = throwVector.x * CalcManager.mCalcVector3.x;
						throwVector.y = throwVector.y * CalcManager.mCalcVector3.y;
						throwVector.z = throwVector.z * CalcManager.mCalcVector3.z;
						// With the negative factor the x products are never positive. Flipping
						// when mCalcVector3.x is positive leaves x with the opposite sign to the
						// swipe's horizontal direction. z is not negated in this variant.
						if (CalcManager.mCalcVector3.x > 0f)
						{
							throwVector.x = throwVector.x * -1f;
						}
						// Straight pitches keep the raw vector. Curve bands run from ×1.2 down to
						// ×1, and only offsets above 300 are snapped, to ±250.
						if (this.Centerflg)
						{
						}
						else if (Mathf.Abs(this.PuckToTouchLength) < 100f)
						{
							throwVector *= 1.2f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 100f && Mathf.Abs(this.PuckToTouchLength) < 150f)
						{
							throwVector *= 1.15f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 150f && Mathf.Abs(this.PuckToTouchLength) < 200f)
						{
							throwVector *= 1.1f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 200f && Mathf.Abs(this.PuckToTouchLength) < 250f)
						{
							throwVector *= 1.05f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 250f && Mathf.Abs(this.PuckToTouchLength) < 300f)
						{
							throwVector *= 1f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 300f)
						{
							throwVector *= 1f;
							if (this.PuckToTouchLength < 0f)
							{
								this.PuckToTouchLength = -250f;
							}
							else
							{
								this.PuckToTouchLength = 250f;
							}
						}
						this.FinalThrowSpeed = throwVector;
						this.mMyPuck.rigid.AddForce(throwVector, ForceMode.Impulse);
						this.mMyPuck.ThrowFlg = true;
						CalcManager.mCalcVector3.y = CalcManager.mCalcVector3.z;
						CalcManager.mCalcVector3.x = 0f;
						CalcManager.mCalcVector3.z = 0f;
						if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x)
						{
							CalcManager.mCalcVector3 *= 2f;
							this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
							this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
						}
						else
						{
							CalcManager.mCalcVector3 *= -2f;
							this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
							this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
						}
						float touchOffsetX = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
						if (this.Centerflg)
						{
							CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 100f;
							CalcManager.mCalcVector3.y = 0f;
						}
						else
						{
							CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 100f;
							CalcManager.mCalcVector3.x = 0f;
							// Here the y torque takes the sign of the touch side directly, the
							// mirror of the pitcher-view variants.
							CalcManager.mCalcVector3.y = touchOffsetX / 5f;
						}
						this.mMyPuck.rigid.AddTorque(CalcManager.mCalcVector3);
						GameObject effect = UnityEngine.Object.Instantiate(this.ShotEffect, this.ShotEffectAnchor.transform.position, this.ShotEffectAnchor.transform.rotation);
						effect.transform.parent = this.mEffectController.FieldEffectAnchor.transform;
						this.mMyPuck.STATE_THROW_CHECK();
						SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
						this.ShootEffect.SetActive(true);
					}
					else
					{
						this.PitcherButton.SetActive(true);
					}
				}
				if (!this.Centerflg)
				{
					this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				}
				else
				{
					this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
				}
				// In this view the arrow's width is reset to its base every frame, while its
				// length follows the drag.
				this.mPuckArrow.ScaleX = this.mPuckArrowDefScale.x;
				this.ShowGuideLine2();
			}
		}
		else if (this.mTouchFlg)
		{
			// Pitcher-view variant without PLAYONE_MODE. It works like the first variant, but
			// without menu-button hiding, easy-mode scaling or the random boost. Straight pitches
			// get no extra scale, curves use the ×1.2 to ×1 bands without snapping, and
			// straight-pitch spin uses ×1000.
			this.PitcherButton.SetActive(false);
			this.mshooterScript.tolnadeSpeed = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0)) / 20f;
			if (SingletonCustom<TouchManager>.Instance.CheckTouchFlg(TouchManager.TOUCH_TYPE.UP, 0))
			{
				this.mTouchFlg = false;
				this.mPuckArrow.gameObject.SetActive(false);
				this.ArrowLeft.gameObject.SetActive(false);
				this.ArrowRight.gameObject.SetActive(false);
				SingletonCustom<AudioManager>.Instance.SeStop(AudioManager.SE_INDEX.BB_PULLBALL);
				if (this.CurveEffect.activeSelf)
				{
					this.CurveEffect.SetActive(false);
				}
				if (this.StraightEffect.activeSelf)
				{
					this.StraightEffect.SetActive(false);
				}
				if (SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed * this.CANCEL_POWER)
				{
					this.mStandbyFlg = false;
					this.PitcherM_Flg = false;
					this.mPlayerPitchFlg = true;
					this.CurveDelay = 0f;
					CalcManager.mCalcVector3 = SingletonCustom<TouchManager>.Instance.MoveDir(0);
					CalcManager.mCalcQuaternion = Quaternion.Euler(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(CalcManager.mCalcVector3.y, CalcManager.mCalcVector3.x + UnityEngine.Random.Range(-0.05f, 0.05f)));
					CalcManager.mCalcVector3 = CalcManager.mCalcQuaternion.eulerAngles;
					if (CalcManager.mCalcQuaternion.eulerAngles.z - 270f > this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 270f > 0f)
					{
						CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
						CalcManager.mCalcVector3.z = this.ThrowRotRimit - 90f;
					}
					if (CalcManager.mCalcQuaternion.eulerAngles.z - 270f < -this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 270f < 0f)
					{
						CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
						CalcManager.mCalcVector3.z = -this.ThrowRotRimit - 90f;
					}
					CalcManager.mCalcVector3.x = Mathf.Cos(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
					CalcManager.mCalcVector3.y = Mathf.Sin(CalcManager.mCalcVector3.z * Mathf.Deg2Rad);
					CalcManager.mCalcVector3.z = 0f;
					Vector3 throwVector = CalcManager.mCalcVector3;
					CalcManager.mCalcVector3 *= Mathf.Pow((SingletonCustom<TouchManager>.Instance.MoveLength(0) <= this.mPuckSpeed) ? SingletonCustom<TouchManager>.Instance.MoveLength(0) : this.mPuckSpeed, 2f);
					this.PuckToTouchLength = CalcManager.Length(this.mPuckScreenPos, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.UP, 0));
					if (Scene_Main.nowAttackPlayer)
					{
						CalcManager.mCalcVector3 *= -this.PACK_SPEED;
					}
					else
					{
						CalcManager.mCalcVector3 *= this.PACK_SPEED;
					}
					CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.y;
					CalcManager.mCalcVector3.y = 0f;
					this.mMyPuck.rigid.isKinematic = false;
					this.PuckToTouchLength = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
					float minPower = 0.5f;
					if (CalcManager.mCalcVector3.z > -minPower && CalcManager.mCalcVector3.z < 0f)
					{
						CalcManager.mCalcVector3.z = -minPower;
					}
					if (CalcManager.mCalcVector3.x > -minPower && CalcManager.mCalcVector3.x < 0f)
					{
						CalcManager.mCalcVector3.x = -minPower;
					}
					else if (CalcManager.mCalcVector3.x < minPower && CalcManager.mCalcVector3.x > 0f)
					{
						CalcManager.mCalcVector3.x = minPower;
					}
					float swap = throwVector.z;
					throwVector.z = throwVector.y;
					throwVector.y = swap;
					throwVector.x = throwVector.x * CalcManager.mCalcVector3.x;
					throwVector.y = throwVector.y * CalcManager.mCalcVector3.y;
					throwVector.z = throwVector.z * CalcManager.mCalcVector3.z;
					if (CalcManager.mCalcVector3.x < 0f)
					{
						throwVector.x = throwVector.x * -1f;
					}
					if (this.Centerflg)
					{
						throwVector.z = throwVector.z * -1f;
					}
					else
					{
						throwVector.z = throwVector.z * -1f;
						if (Mathf.Abs(this.PuckToTouchLength) < 100f)
						{
							throwVector *= 1.2f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 100f && Mathf.Abs(this.PuckToTouchLength) < 150f)
						{
							throwVector *= 1.15f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 150f && Mathf.Abs(this.PuckToTouchLength) < 200f)
						{
							throwVector *= 1.1f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 200f && Mathf.Abs(this.PuckToTouchLength) < 250f)
						{
							throwVector *= 1.05f;
						}
						else if (Mathf.Abs(this.PuckToTouchLength) > 250f && Mathf.Abs(this.PuckToTouchLength) < 300f)
						{
							throwVector *= 1f;
						}
					}
					this.FinalThrowSpeed = throwVector;
					this.mMyPuck.rigid.AddForce(throwVector, ForceMode.Impulse);
					this.mMyPuck.ThrowFlg = true;
					CalcManager.mCalcVector3.y = CalcManager.mCalcVector3.z;
					CalcManager.mCalcVector3.x = 0f;
					CalcManager.mCalcVector3.z = 0f;
					if (SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x >= this.mPuckScreenPos.x)
					{
						CalcManager.mCalcVector3 *= 2f;
						this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
						this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
					}
					else
					{
						CalcManager.mCalcVector3 *= -2f;
						this.THROWPOWER = CalcManager.mCalcVector3.y / 3f * -1f;
						this.CurveDelay = Mathf.Abs(this.THROWPOWER / 5f);
					}
					float touchOffsetX = SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x - this.mPuckScreenPos.x;
					Debug.Log("xxx:" + touchOffsetX);
					if (this.Centerflg)
					{
						CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 1000f;
						CalcManager.mCalcVector3.y = 0f;
					}
					else
					{
						CalcManager.mCalcVector3.x = Mathf.Abs(this.THROWPOWER) * 1000f;
						CalcManager.mCalcVector3.x = 0f;
						CalcManager.mCalcVector3.y = -touchOffsetX / 5f;
					}
					this.mMyPuck.rigid.AddTorque(CalcManager.mCalcVector3);
					GameObject effect = UnityEngine.Object.Instantiate(this.ShotEffect, this.ShotEffectAnchor.transform.position, this.ShotEffectAnchor.transform.rotation);
					effect.transform.parent = this.mEffectController.FieldEffectAnchor.transform;
					this.mMyPuck.STATE_THROW_CHECK();
					SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
					this.ShootEffect.SetActive(true);
				}
				else
				{
					this.PitcherButton.SetActive(true);
				}
			}
			if (!this.Centerflg)
			{
				this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
			}
			else
			{
				this.mPuckArrow.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
			}
			this.ArrowLeft.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
			this.ArrowRight.ScaleY = this.mPuckArrowDefScale.y + ((SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed) ? this.mPuckSpeed : SingletonCustom<TouchManager>.Instance.MoveLength(0)) / this.mPuckSpeed * 1.5f;
			this.ShowGuideLine();
		}
		// Restores the rotation captured in Start.
		this.ShootEffect.transform.rotation = this.ShootRot;
		if (Define.PLAYONE_MODE)
		{
			// In PLAYONE_MODE the arrow shows only while the drag is past the cancel length, so a
			// short drag shows no arrow even though PuckArrowSetting switched it on.
			this.mPuckArrow.gameObject.SetActive(this.mTouchFlg && SingletonCustom<TouchManager>.Instance.MoveLength(0) > this.mPuckSpeed * this.CANCEL_POWER);
		}
		// The puck is back in standby, so standby is re-armed. In PLAYONE_MODE while
		// nowAttackPlayer is true, the computer pitches after 3 s. EnemyPitchs sets mEnemyPitchFlg
		// before its first wait, during StartCoroutine itself, so this check fails on later frames
		// and only one coroutine starts.
		if (this.mMyPuck.IsBallStandby() || this.mMyPuck.IsStandby())
		{
			this.mStandbyFlg = true;
			if (Scene_Main.nowAttackPlayer && !this.mEnemyPitchFlg && Define.PLAYONE_MODE)
			{
				base.StartCoroutine(this.EnemyPitchs(3f));
			}
		}
		// Player curve force, added every frame while the pitch flag lasts. The offset is pulled
		// 80 toward zero and divided by 2.3 in PLAYONE_MODE or by 3.5 otherwise, negated in the
		// batter view, then scaled by CurvePercent. Example: offset 250 with CurvePercent 1 in
		// PLAYONE_MODE gives 170 / 2.3 ≈ 73.9 on x. Straight pitches get no force.
		if (this.mPlayerPitchFlg && !this.mEnemyPitchFlg && !StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME))
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			float curveOffset = this.PuckToTouchLength;
			if (curveOffset < 0f)
			{
				curveOffset += 80f;
			}
			else
			{
				curveOffset -= 80f;
			}
			if (Define.PLAYONE_MODE)
			{
				CalcManager.mCalcVector3.x = curveOffset / 2.3f * this.mPitchCurve.CurvePercent;
			}
			else if (Scene_Main.nowAttackPlayer)
			{
				CalcManager.mCalcVector3.x = curveOffset / 3.5f * this.mPitchCurve.CurvePercent * -1f;
			}
			else
			{
				CalcManager.mCalcVector3.x = curveOffset / 3.5f * this.mPitchCurve.CurvePercent;
			}
			if (!this.mMyPuck.ThrowFlg)
			{
				CalcManager.mCalcVector3 *= 1.4f;
			}
			if (!this.Centerflg)
			{
				this.mMyPuck.rigid.AddForce(CalcManager.mCalcVector3);
			}
		}
		// Enemy curve force, added every frame. Patterns 19 to 25 push along mEnemyDirX, 26 to 32
		// push toward +x, and 33 to 39 push toward -x, all scaled by EnemyPitchSpeed. Example: in
		// normal mode, pattern 19 at speed 0.7 with mEnemyDirX about 0.707 pushes about 10.9 per
		// frame. Easy mode uses smaller factors.
		if (this.mEnemyPitchFlg && !StateBaseClass.CheckPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME))
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			if (Define.EASY_MODE)
			{
				switch (this.mEnemyPattern)
				{
				case 19:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 12f;
					break;
				case 20:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 13f;
					break;
				case 21:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 15f;
					break;
				case 22:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 19f;
					break;
				case 23:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 30f;
					break;
				case 24:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 55f;
					break;
				case 25:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 70f;
					break;
				case 26:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 4f;
					break;
				case 27:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 9f;
					break;
				case 28:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 3f;
					break;
				case 29:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 4f;
					break;
				case 30:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 6f;
					break;
				case 31:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 8f;
					break;
				case 32:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 7f;
					break;
				case 33:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -7f;
					break;
				case 34:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -6f;
					break;
				case 35:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -4f;
					break;
				case 36:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -4f;
					break;
				case 37:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -0.1f;
					break;
				case 38:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -5f;
					break;
				case 39:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -4f;
					break;
				}
			}
			else
			{
				switch (this.mEnemyPattern)
				{
				case 19:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 22f;
					break;
				case 20:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 25f;
					break;
				case 21:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 30f;
					break;
				case 22:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 40f;
					break;
				case 23:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 60f;
					break;
				case 24:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 200f;
					break;
				case 25:
					CalcManager.mCalcVector3.x = this.mEnemyDirX * this.EnemyPitchSpeed * 250f;
					break;
				case 26:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 15f;
					break;
				case 27:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 20f;
					break;
				case 28:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 15f;
					break;
				case 29:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 15f;
					break;
				case 30:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 15f;
					break;
				case 31:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 15f;
					break;
				case 32:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * 10f;
					break;
				case 33:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -15f;
					break;
				case 34:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -20f;
					break;
				case 35:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -10f;
					break;
				case 36:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -10f;
					break;
				case 37:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -2f;
					break;
				case 38:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -15f;
					break;
				case 39:
					CalcManager.mCalcVector3.x = this.EnemyPitchSpeed * -10f;
					break;
				}
			}
			this.mMyPuck.rigid.AddForce(CalcManager.mCalcVector3);
		}
		// On puck death the next ball is prepared. The enemy flag clears, which lets standby start
		// another computer pitch, the puck reappears through STATE_APPER2, the bar hides and the
		// pitcher rises.
		if (this.mMyPuck.IsDeath())
		{
			this.mEnemyPitchFlg = false;
			this.mMyPuck.STATE_APPER2(0f);
			this.HomerunBar.SetActive(false);
			this.PitcherM_Flg = true;
			this.CurveFlg = false;
		}
	}
	public IEnumerator _BlowTargetOff(float _waitTime = 0f)
	{
		yield return new WaitForSeconds(_waitTime);
		yield break;
	}
	/// <summary>
	/// Shows the puck again and places the arrow at its projected position. In PLAYONE_MODE the
	/// arrow's visibility follows mTouchFlg.
	/// </summary>
	public void STATE_PACK_APPER()
	{
		this.mMyPuck.STATE_APPER(0f);
		this.PuckArrowSetting();
	}
	public void STATE_STRIKE_COUNTUP()
	{
	}
	/// <summary>
	/// Moves the arrow onto the puck's projected position and sets the base scale the drag is added
	/// to; until this first runs, that base is zero. Scale example: a base of 1 with fieldOfView at
	/// twice CAMERA_DEF_SIZE gives 0.5.
	/// </summary>
	public void PuckArrowSetting()
	{
		if (Define.PLAYONE_MODE)
		{
			this.mPuckArrow.gameObject.SetActive(this.mTouchFlg);
		}
		CalcManager.mCalcVector3 = SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position));
		this.mPuckArrow.transform.position = CalcManager.mCalcVector3;
		this.mPuckArrowDefScale = this.mPuckArrowDefScaleBuf / (this.m3DCamera.fieldOfView / Define.CAMERA_DEF_SIZE);
	}
	/// <summary>
	/// Allocates a new array of _num slots and drops any earlier targets. The indexed SetTargetPuck
	/// needs this to run first, with an index below _num.
	/// </summary>
	public void SetTargetPuckNum(int _num)
	{
		this.mTargetPuck = new MainObjectTargetPuck[_num];
	}
	public void SetTargetPuck(int _no, MainObjectTargetPuck _targetPuck)
	{
		this.mTargetPuck[_no] = _targetPuck;
	}
	/// <summary>
	/// Stores the caller's array itself, not a copy, so later changes the caller makes to it are
	/// seen here.
	/// </summary>
	public void SetTargetPuck(MainObjectTargetPuck[] _targetPuck)
	{
		this.mTargetPuck = _targetPuck;
	}
	public bool GetGameOverFlg()
	{
		return this.mGameOverFlg;
	}
	public bool GetGameClearFlg()
	{
		return this.mGameClearFlg;
	}
	/// <summary>
	/// The start gate for Update; ResetPuckManager clears it.
	/// </summary>
	public void SetGameStartFlg(bool _flg)
	{
		this.mGameStartFlg = _flg;
	}
	/// <summary>
	/// Refreshes mPuckScreenPos and turns the three arrows to the swipe angle plus 90 degrees, so a
	/// straight-down swipe at 270 gives 0. The clamp keeps them within ThrowRotRimit of 0: angles
	/// from 40 to 180 snap to 40, and angles from 180 to 320 snap to -40.
	/// </summary>
	public void ShowGuideLine()
	{
		CalcManager.mCalcVector3.y = Mathf.Atan2(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.MOVE, 0).y - SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.MOVE, 0).x - SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x);
		CalcManager.mCalcVector3.x = Mathf.Cos(CalcManager.mCalcVector3.y);
		CalcManager.mCalcVector3.z = Mathf.Sin(CalcManager.mCalcVector3.y);
		CalcManager.mCalcVector3.y = 0f;
		if (Scene_Main.nowAttackPlayer)
		{
			CalcManager.mCalcVector3 *= -1f;
		}
		this.mPuckScreenPos = SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position));
		// The refraction line is shown exactly when the main guide line is.
		this.mGuideLineRefraction.gameObject.SetActive(this.mGuideLine.gameObject.activeSelf);
		CalcManager.mCalcQuaternion = Quaternion.Euler(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(SingletonCustom<TouchManager>.Instance.MoveDir(0).y, SingletonCustom<TouchManager>.Instance.MoveDir(0).x) + 90f);
		this.mPuckArrow.transform.rotation = CalcManager.mCalcQuaternion;
		this.ArrowLeft.transform.rotation = CalcManager.mCalcQuaternion;
		this.ArrowRight.transform.rotation = CalcManager.mCalcQuaternion;
		if (CalcManager.mCalcQuaternion.eulerAngles.z - 180f > -180f + this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 180f < 0f)
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.z = this.ThrowRotRimit;
			this.mPuckArrow.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
			this.ArrowLeft.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
			this.ArrowRight.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
		}
		if (CalcManager.mCalcQuaternion.eulerAngles.z - 180f < 180f - this.ThrowRotRimit && CalcManager.mCalcQuaternion.eulerAngles.z - 180f > 0f)
		{
			CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
			CalcManager.mCalcVector3.z = -this.ThrowRotRimit;
			this.mPuckArrow.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
			this.ArrowLeft.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
			this.ArrowRight.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);
		}
	}
	/// <summary>
	/// The same as ShowGuideLine without the clamp and without the refraction line. The batter view
	/// uses it, so its arrow follows any swipe angle.
	/// </summary>
	public void ShowGuideLine2()
	{
		CalcManager.mCalcVector3.y = Mathf.Atan2(SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.MOVE, 0).y - SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y, SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.MOVE, 0).x - SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).x);
		CalcManager.mCalcVector3.x = Mathf.Cos(CalcManager.mCalcVector3.y);
		CalcManager.mCalcVector3.z = Mathf.Sin(CalcManager.mCalcVector3.y);
		CalcManager.mCalcVector3.y = 0f;
		if (Scene_Main.nowAttackPlayer)
		{
			CalcManager.mCalcVector3 *= -1f;
		}
		this.mPuckScreenPos = SingletonCustom<GlobalCameraManager>.Instance.GetMainCamera().GetComponent<Camera>().ScreenToWorldPoint(this.m3DCamera.WorldToScreenPoint(this.mMyPuck.transform.position));
		CalcManager.mCalcQuaternion = Quaternion.Euler(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(SingletonCustom<TouchManager>.Instance.MoveDir(0).y, SingletonCustom<TouchManager>.Instance.MoveDir(0).x) + 90f);
		this.mPuckArrow.transform.rotation = CalcManager.mCalcQuaternion;
		this.ArrowLeft.transform.rotation = CalcManager.mCalcQuaternion;
		this.ArrowRight.transform.rotation = CalcManager.mCalcQuaternion;
	}
	public void AddStockNum()
	{
		base.StartCoroutine(this._AddStockNum());
	}
	private IEnumerator _AddStockNum()
	{
		yield return new WaitForSeconds(1f);
		yield break;
	}
	/// <summary>
	/// Multiplies rather than sets, so calls compound: 6 × 1.5 gives 9, and a second call gives
	/// 13.5.
	/// </summary>
	public void GuideLineLengthen(float _mag)
	{
		this.GUIDE_LINE_CHECK_LENGTH = this.GUIDE_LINE_CHECK_LENGTH * _mag;
	}
	public void clickdeath()
	{
		this.mMyPuck.Death();
	}
	/// <summary>
	/// Calls Death only if the puck is not already dead, unlike clickdeath, which calls it
	/// unconditionally.
	/// </summary>
	public void MyPuckDeath()
	{
		if (!this.mMyPuck.IsDeath())
		{
			this.mMyPuck.Death();
		}
	}
	/// <summary>
	/// A one-shot straight pitch. It sets the velocity directly to 10 along -z instead of adding a
	/// force, and the static mPuckShotFlg means only a call made while that flag is false has any
	/// effect.
	/// </summary>
	public void MyPitchShot()
	{
		if (!MainPitcherManager.mPuckShotFlg)
		{
			CalcManager.mCalcVector3.x = 0f;
			CalcManager.mCalcVector3.y = 0f;
			CalcManager.mCalcVector3.z = -10f;
			this.mMyPuck.rigid.isKinematic = false;
			this.mMyPuck.rigid.velocity = CalcManager.mCalcVector3;
			MainPitcherManager.mPuckShotFlg = true;
			this.mMyPuck.STATE_THROW_CHECK();
			SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
		}
	}
	/// <summary>
	/// A random computer pitch. It sets the flag and the neon, waits, lowers the pitcher, then
	/// rolls EnemyAI2: values 0 to 6 at 10% each, 7 at 20%, and 8 and 9 at 5% each.
	/// </summary>
	private IEnumerator EnemyPitch(float _waitTime)
	{
		this.mEnemyPitchFlg = true;
		this.mNeonController.NeonSet[1].NeonStart(Neon.pattern.enemypitch);
		yield return new WaitForSeconds(_waitTime);
		this.PitcherM_Flg = false;
		int rand = UnityEngine.Random.Range(0, 100);
		if (rand < 10)
		{
			this.EnemyAI2 = 0;
		}
		else if (rand < 20)
		{
			this.EnemyAI2 = 1;
		}
		else if (rand < 30)
		{
			this.EnemyAI2 = 2;
		}
		else if (rand < 40)
		{
			this.EnemyAI2 = 3;
		}
		else if (rand < 50)
		{
			this.EnemyAI2 = 4;
		}
		else if (rand < 60)
		{
			this.EnemyAI2 = 5;
		}
		else if (rand < 70)
		{
			this.EnemyAI2 = 6;
		}
		else if (rand < 90)
		{
			this.EnemyAI2 = 7;
		}
		else if (rand < 95)
		{
			this.EnemyAI2 = 8;
		}
		else if (rand < 100)
		{
			this.EnemyAI2 = 9;
		}
		// The default aim has a random sideways part within ±0.25 and a forward part from -0.25 to
		// -0.5. EnemyAI2 values 1 to 3 aim straight ahead, and 8 and 9 use fixed diagonals.
		this.mEnemyDirX = UnityEngine.Random.Range(-0.25f, 0.25f);
		this.mEnemyDirY = -UnityEngine.Random.Range(0.25f, 0.5f);
		if (this.EnemyAI2 < 4)
		{
			switch (this.EnemyAI2)
			{
			case 1:
				this.mEnemyDirX = 0f;
				break;
			case 2:
				this.mEnemyDirX = 0f;
				break;
			case 3:
				this.mEnemyDirX = 0f;
				break;
			case 4:
				this.mEnemyDirX = 0f;
				break;
			}
		}
		else if (this.EnemyAI2 == 8)
		{
			this.mEnemyDirX = 0.5f;
			this.mEnemyDirY = -0.5f;
		}
		else if (this.EnemyAI2 == 9)
		{
			this.mEnemyDirX = -0.5f;
			this.mEnemyDirY = -0.5f;
		}
		// A power band is chosen with weights of 25, 15, 25 and 35 percent, and 5 more is then
		// subtracted. EnemyAI2 8 and 9 always use -32.
		int powerRand = UnityEngine.Random.Range(0, 100);
		if (powerRand < 25)
		{
			this.mEnemyThrowPower = UnityEngine.Random.Range(-11f, -13f);
		}
		else if (powerRand < 40)
		{
			this.mEnemyThrowPower = UnityEngine.Random.Range(-13f, -32f);
		}
		else if (powerRand < 65)
		{
			this.mEnemyThrowPower = UnityEngine.Random.Range(-32f, -35f);
		}
		else if (powerRand < 100)
		{
			this.mEnemyThrowPower = UnityEngine.Random.Range(-35f, -37f);
		}
		this.mEnemyThrowPower -= 5f;
		if (this.EnemyAI2 == 8 || this.EnemyAI2 == 9)
		{
			this.mEnemyThrowPower = -32f;
		}
		// The power is negative, so multiplying flips the aim. z is then forced negative and at
		// least 1 in size. Example: mEnemyDirY -0.4 with power -37 gives z 1.48, which is flipped
		// to -1.48.
		CalcManager.mCalcVector3.x = this.mEnemyDirX;
		CalcManager.mCalcVector3.y = 0f;
		CalcManager.mCalcVector3.z = this.mEnemyDirY;
		CalcManager.mCalcVector3 *= this.mEnemyThrowPower / 10f;
		if (CalcManager.mCalcVector3.z > 0f)
		{
			CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.z * -1f;
		}
		if (CalcManager.mCalcVector3.z > -1f)
		{
			CalcManager.mCalcVector3.z = -1f;
		}
		this.mMyPuck.rigid.isKinematic = false;
		this.mMyPuck.rigid.AddForce(CalcManager.mCalcVector3, ForceMode.Impulse);
		CalcManager.mCalcVector3.x = this.mEnemyThrowPower * 1000f;
		Debug.Log("mEnemyDirX" + this.mEnemyDirX);
		CalcManager.mCalcVector3.y = -this.mEnemyDirX * 10000f;
		CalcManager.mCalcVector3.y = 1000f;
		this.mMyPuck.rigid.AddTorque(CalcManager.mCalcVector3);
		MainPitcherManager.mPuckShotFlg = true;
		GameObject effect = UnityEngine.Object.Instantiate(this.ShotEffect, this.ShotEffectAnchor.transform.position, this.ShotEffectAnchor.transform.rotation);
		effect.transform.parent = this.mEffectController.FieldEffectAnchor.transform;
		this.mMyPuck.STATE_THROW_CHECK();
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
		yield break;
	}
	/// <summary>
	/// The computer pitch started from Update. After the wait it hides the menu buttons and lowers
	/// the pitcher. It then rolls 0 to 200, since the int max of Random.Range is exclusive, and
	/// walks cumulative thresholds to pick a pattern and speed.
	/// </summary>
	private IEnumerator EnemyPitchs(float _waitTime)
	{
		this.mEnemyPitchFlg = true;
		this.mNeonController.NeonSet[1].NeonStart(Neon.pattern.enemypitch);
		yield return new WaitForSeconds(_waitTime);
		this.mMyPuck.menuButtonOne.SetActive(false);
		this.mMyPuck.menuButtonTwo.SetActive(false);
		this.PitcherM_Flg = false;
		this.Centerflg = false;
		if (Define.EASY_MODE)
		{
			int rand = UnityEngine.Random.Range(0, 201);
			if (this.DebugCPUFlg)
			{
				rand = this.DebugCPUBall;
			}
			float straightSpeed = 0.85f;
			float slowSpeed = 0.64f;
			float curveSpeed = 0.48f;
			float rightSpeed = 0.56f;
			float leftSpeed = 0.6f;
			// Patterns 1 to 18 set Centerflg for straight or slow balls, 19 to 25 are curves, 26
			// to 32 use rightSpeed and 33 to 39 use leftSpeed. Example: rand 25 is above 16 and at
			// most 30, so it gives pattern 5 at speed 1.05. Easy mode has no pattern 10, so rolls
			// from 57 to 60 give pattern 11.
			if (rand <= 1)
			{
				this.mEnemyPattern = 1;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 4)
			{
				this.mEnemyPattern = 2;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 10)
			{
				this.mEnemyPattern = 3;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 16)
			{
				this.mEnemyPattern = 4;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 30)
			{
				this.mEnemyPattern = 5;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 44)
			{
				this.mEnemyPattern = 6;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 50)
			{
				this.mEnemyPattern = 7;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 55)
			{
				this.mEnemyPattern = 8;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 56)
			{
				this.mEnemyPattern = 9;
				this.EnemyPitchSpeed = straightSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 60)
			{
				this.mEnemyPattern = 11;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 66)
			{
				this.mEnemyPattern = 12;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 72)
			{
				this.mEnemyPattern = 13;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 86)
			{
				this.mEnemyPattern = 14;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 100)
			{
				this.mEnemyPattern = 15;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 106)
			{
				this.mEnemyPattern = 16;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 111)
			{
				this.mEnemyPattern = 17;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 112)
			{
				this.mEnemyPattern = 18;
				this.EnemyPitchSpeed = slowSpeed;
				this.Centerflg = true;
			}
			else if (rand <= 113)
			{
				this.mEnemyPattern = 19;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 114)
			{
				this.mEnemyPattern = 20;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 120)
			{
				this.mEnemyPattern = 21;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 132)
			{
				this.mEnemyPattern = 22;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 140)
			{
				this.mEnemyPattern = 23;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 144)
			{
				this.mEnemyPattern = 24;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 146)
			{
				this.mEnemyPattern = 25;
				this.EnemyPitchSpeed = curveSpeed;
			}
			else if (rand <= 147)
			{
				this.mEnemyPattern = 26;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 148)
			{
				this.mEnemyPattern = 27;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 154)
			{
				this.mEnemyPattern = 28;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 166)
			{
				this.mEnemyPattern = 29;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 174)
			{
				this.mEnemyPattern = 30;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 178)
			{
				this.mEnemyPattern = 31;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 180)
			{
				this.mEnemyPattern = 32;
				this.EnemyPitchSpeed = rightSpeed;
			}
			else if (rand <= 181)
			{
				this.mEnemyPattern = 33;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 182)
			{
				this.mEnemyPattern = 34;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 190)
			{
				this.mEnemyPattern = 35;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 196)
			{
				this.mEnemyPattern = 36;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 198)
			{
				this.mEnemyPattern = 37;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 199)
			{
				this.mEnemyPattern = 38;
				this.EnemyPitchSpeed = leftSpeed;
			}
			else if (rand <= 200)
			{
				this.mEnemyPattern = 39;
				this.EnemyPitchSpeed = leftSpeed;
			}
		}
		else
		{
			int rand = UnityEngine.Random.Range(0, 201);
			if (this.DebugCPUFlg)
			{
				rand = this.DebugCPUBall;
			}
			// Normal mode uses the same order with different band widths and speeds. Here rand 25
			// falls in the 23 to 36 band and gives pattern 6, and only a roll of 57 gives pattern
			// 10.
			if (rand <= 1)
			{
				this.mEnemyPattern = 1;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 4)
			{
				this.mEnemyPattern = 2;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 10)
			{
				this.mEnemyPattern = 3;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 16)
			{
				this.mEnemyPattern = 4;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 22)
			{
				this.mEnemyPattern = 5;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 36)
			{
				this.mEnemyPattern = 6;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 50)
			{
				this.mEnemyPattern = 7;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 55)
			{
				this.mEnemyPattern = 8;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 56)
			{
				this.mEnemyPattern = 9;
				this.EnemyPitchSpeed = 1.05f;
				this.Centerflg = true;
			}
			else if (rand <= 57)
			{
				this.mEnemyPattern = 10;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 60)
			{
				this.mEnemyPattern = 11;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 66)
			{
				this.mEnemyPattern = 12;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 72)
			{
				this.mEnemyPattern = 13;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 78)
			{
				this.mEnemyPattern = 14;
				this.EnemyPitchSpeed = 0.5f;
				this.Centerflg = true;
			}
			else if (rand <= 92)
			{
				this.mEnemyPattern = 15;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 106)
			{
				this.mEnemyPattern = 16;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 111)
			{
				this.mEnemyPattern = 17;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 112)
			{
				this.mEnemyPattern = 18;
				this.EnemyPitchSpeed = 1f;
				this.Centerflg = true;
			}
			else if (rand <= 113)
			{
				this.mEnemyPattern = 19;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 114)
			{
				this.mEnemyPattern = 20;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 120)
			{
				this.mEnemyPattern = 21;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 128)
			{
				this.mEnemyPattern = 22;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 140)
			{
				this.mEnemyPattern = 23;
				this.EnemyPitchSpeed = 0.6f;
			}
			else if (rand <= 144)
			{
				this.mEnemyPattern = 24;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 146)
			{
				this.mEnemyPattern = 25;
				this.EnemyPitchSpeed = 0.7f;
			}
			else if (rand <= 147)
			{
				this.mEnemyPattern = 26;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 148)
			{
				this.mEnemyPattern = 27;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 154)
			{
				this.mEnemyPattern = 28;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 162)
			{
				this.mEnemyPattern = 29;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 174)
			{
				this.mEnemyPattern = 30;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 178)
			{
				this.mEnemyPattern = 31;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 180)
			{
				this.mEnemyPattern = 32;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 181)
			{
				this.mEnemyPattern = 33;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 182)
			{
				this.mEnemyPattern = 34;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 190)
			{
				this.mEnemyPattern = 35;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 196)
			{
				this.mEnemyPattern = 36;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 198)
			{
				this.mEnemyPattern = 37;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 199)
			{
				this.mEnemyPattern = 38;
				this.EnemyPitchSpeed = 0.95f;
			}
			else if (rand <= 200)
			{
				this.mEnemyPattern = 39;
				this.EnemyPitchSpeed = 0.95f;
			}
		}
		// The base power of -30 is scaled by the speed, so a speed of 0.85 gives -25.5.
		this.mEnemyThrowPower = -30f;
		this.mEnemyThrowPower *= this.EnemyPitchSpeed;
		// Each pattern sets its aim from an angle in radians. The sine gives the sideways part,
		// and the cosine of the angle's magnitude gives the forward part, so negative angles
		// mirror positive ones. The easy and normal tables differ only in patterns 21, 22, 27 and
		// 28.
		if (Define.EASY_MODE)
		{
			switch (this.mEnemyPattern)
			{
			case 1:
				this.mEnemyDirX = Mathf.Sin(0.2617994f);
				this.mEnemyDirY = Mathf.Cos(0.2617994f);
				break;
			case 2:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 3:
				this.mEnemyDirX = Mathf.Sin(0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 4:
				this.mEnemyDirX = Mathf.Sin(0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 5:
				this.mEnemyDirX = Mathf.Sin(0f);
				this.mEnemyDirY = Mathf.Cos(0f);
				break;
			case 6:
				this.mEnemyDirX = Mathf.Sin(-0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 7:
				this.mEnemyDirX = Mathf.Sin(-0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 8:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 9:
				this.mEnemyDirX = Mathf.Sin(-0.2617994f);
				this.mEnemyDirY = Mathf.Cos(0.2617994f);
				break;
			case 10:
				this.mEnemyDirX = Mathf.Sin(0.20943952f);
				this.mEnemyDirY = Mathf.Cos(0.20943952f);
				break;
			case 11:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 12:
				this.mEnemyDirX = Mathf.Sin(0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 13:
				this.mEnemyDirX = Mathf.Sin(0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 14:
				this.mEnemyDirX = Mathf.Sin(0f);
				this.mEnemyDirY = Mathf.Cos(0f);
				break;
			case 15:
				this.mEnemyDirX = Mathf.Sin(-0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 16:
				this.mEnemyDirX = Mathf.Sin(-0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 17:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 18:
				this.mEnemyDirX = Mathf.Sin(-0.20943952f);
				this.mEnemyDirY = Mathf.Cos(0.20943952f);
				break;
			case 19:
				this.mEnemyDirX = Mathf.Sin(0.7853982f);
				this.mEnemyDirY = Mathf.Cos(0.7853982f);
				break;
			case 20:
				this.mEnemyDirX = Mathf.Sin(0.7853982f);
				this.mEnemyDirY = Mathf.Cos(0.7853982f);
				break;
			case 21:
				this.mEnemyDirX = Mathf.Sin(0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 22:
				this.mEnemyDirX = Mathf.Sin(0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 23:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 24:
				this.mEnemyDirX = Mathf.Sin(0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 25:
				this.mEnemyDirX = Mathf.Sin(0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 26:
				this.mEnemyDirX = Mathf.Sin(0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 27:
				this.mEnemyDirX = Mathf.Sin(0.5235988f);
				this.mEnemyDirY = Mathf.Cos(0.5235988f);
				break;
			case 28:
				this.mEnemyDirX = Mathf.Sin(0.191986218f);
				this.mEnemyDirY = Mathf.Cos(0.191986218f);
				break;
			case 29:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 30:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 31:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 32:
				this.mEnemyDirX = Mathf.Sin(0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 33:
				this.mEnemyDirX = Mathf.Sin(-0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 34:
				this.mEnemyDirX = Mathf.Sin(-0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 35:
				this.mEnemyDirX = Mathf.Sin(-0.0698131695f);
				this.mEnemyDirY = Mathf.Cos(0.0698131695f);
				break;
			case 36:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 37:
				this.mEnemyDirX = Mathf.Sin(-0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 38:
				this.mEnemyDirX = Mathf.Sin(-0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 39:
				this.mEnemyDirX = Mathf.Sin(-0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			}
		}
		else
		{
			switch (this.mEnemyPattern)
			{
			case 1:
				this.mEnemyDirX = Mathf.Sin(0.2617994f);
				this.mEnemyDirY = Mathf.Cos(0.2617994f);
				break;
			case 2:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 3:
				this.mEnemyDirX = Mathf.Sin(0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 4:
				this.mEnemyDirX = Mathf.Sin(0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 5:
				this.mEnemyDirX = Mathf.Sin(0f);
				this.mEnemyDirY = Mathf.Cos(0f);
				break;
			case 6:
				this.mEnemyDirX = Mathf.Sin(-0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 7:
				this.mEnemyDirX = Mathf.Sin(-0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 8:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 9:
				this.mEnemyDirX = Mathf.Sin(-0.2617994f);
				this.mEnemyDirY = Mathf.Cos(0.2617994f);
				break;
			case 10:
				this.mEnemyDirX = Mathf.Sin(0.20943952f);
				this.mEnemyDirY = Mathf.Cos(0.20943952f);
				break;
			case 11:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 12:
				this.mEnemyDirX = Mathf.Sin(0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 13:
				this.mEnemyDirX = Mathf.Sin(0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 14:
				this.mEnemyDirX = Mathf.Sin(0f);
				this.mEnemyDirY = Mathf.Cos(0f);
				break;
			case 15:
				this.mEnemyDirX = Mathf.Sin(-0.0174532924f);
				this.mEnemyDirY = Mathf.Cos(0.0174532924f);
				break;
			case 16:
				this.mEnemyDirX = Mathf.Sin(-0.0436332338f);
				this.mEnemyDirY = Mathf.Cos(0.0436332338f);
				break;
			case 17:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 18:
				this.mEnemyDirX = Mathf.Sin(-0.20943952f);
				this.mEnemyDirY = Mathf.Cos(0.20943952f);
				break;
			case 19:
				this.mEnemyDirX = Mathf.Sin(0.7853982f);
				this.mEnemyDirY = Mathf.Cos(0.7853982f);
				break;
			case 20:
				this.mEnemyDirX = Mathf.Sin(0.7853982f);
				this.mEnemyDirY = Mathf.Cos(0.7853982f);
				break;
			case 21:
				this.mEnemyDirX = Mathf.Sin(0.5235988f);
				this.mEnemyDirY = Mathf.Cos(0.5235988f);
				break;
			case 22:
				this.mEnemyDirX = Mathf.Sin(0.5235988f);
				this.mEnemyDirY = Mathf.Cos(0.5235988f);
				break;
			case 23:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 24:
				this.mEnemyDirX = Mathf.Sin(0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 25:
				this.mEnemyDirX = Mathf.Sin(0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 26:
				this.mEnemyDirX = Mathf.Sin(0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 27:
				this.mEnemyDirX = Mathf.Sin(0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 28:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 29:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 30:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 31:
				this.mEnemyDirX = Mathf.Sin(0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 32:
				this.mEnemyDirX = Mathf.Sin(0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 33:
				this.mEnemyDirX = Mathf.Sin(-0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 34:
				this.mEnemyDirX = Mathf.Sin(-0.0523598790f);
				this.mEnemyDirY = Mathf.Cos(0.0523598790f);
				break;
			case 35:
				this.mEnemyDirX = Mathf.Sin(-0.0698131695f);
				this.mEnemyDirY = Mathf.Cos(0.0698131695f);
				break;
			case 36:
				this.mEnemyDirX = Mathf.Sin(-0.17453294f);
				this.mEnemyDirY = Mathf.Cos(0.17453294f);
				break;
			case 37:
				this.mEnemyDirX = Mathf.Sin(-0.0872664675f);
				this.mEnemyDirY = Mathf.Cos(0.0872664675f);
				break;
			case 38:
				this.mEnemyDirX = Mathf.Sin(-0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			case 39:
				this.mEnemyDirX = Mathf.Sin(-0.34906587f);
				this.mEnemyDirY = Mathf.Cos(0.34906587f);
				break;
			}
		}
		// Example: pattern 5 at speed 1.05 aims at (0, 0, 1), and power -31.5 gives an impulse of
		// (0, 0, -3.15). Positive angles end with a negative x because the power is negative.
		CalcManager.mCalcVector3.x = this.mEnemyDirX;
		CalcManager.mCalcVector3.y = 0f;
		CalcManager.mCalcVector3.z = this.mEnemyDirY;
		CalcManager.mCalcVector3 *= this.mEnemyThrowPower / 10f;
		if (CalcManager.mCalcVector3.z > 0f)
		{
			CalcManager.mCalcVector3.z = CalcManager.mCalcVector3.z * -1f;
		}
		if (CalcManager.mCalcVector3.z > -1f)
		{
			CalcManager.mCalcVector3.z = -1f;
		}
		this.mMyPuck.rigid.isKinematic = false;
		this.mMyPuck.rigid.AddForce(CalcManager.mCalcVector3, ForceMode.Impulse);
		// Straight balls spin around x by 50 times the size of the power. Other balls spin around
		// y by x × 120. Example: normal pattern 19 at speed 0.7 has power -21, x about -1.485, and
		// y torque about -178.
		float curveTorque = CalcManager.mCalcVector3.x * 600f;
		if (this.Centerflg)
		{
			CalcManager.mCalcVector3.x = Mathf.Abs(this.mEnemyThrowPower) * 50f;
			CalcManager.mCalcVector3.y = 0f;
		}
		else
		{
			CalcManager.mCalcVector3.x = 0f;
			CalcManager.mCalcVector3.y = curveTorque / 5f;
		}
		this.mMyPuck.rigid.AddTorque(CalcManager.mCalcVector3);
		MainPitcherManager.mPuckShotFlg = true;
		GameObject effect = UnityEngine.Object.Instantiate(this.ShotEffect, this.ShotEffectAnchor.transform.position, this.ShotEffectAnchor.transform.rotation);
		effect.transform.parent = this.mBallCountManager.transform;
		effect.transform.parent = this.mEffectController.FieldEffectAnchor.transform;
		this.mMyPuck.STATE_THROW_CHECK();
		SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_PITCH, false, 0f, 1f);
		yield break;
	}
	/// <summary>
	/// Returns the impulse of the latest player throw; it is zero until the first player throw.
	/// </summary>
	public Vector3 ThrowPowerCheck()
	{
		return this.FinalThrowSpeed;
	}
	private void OnGUI()
	{
	}
}
