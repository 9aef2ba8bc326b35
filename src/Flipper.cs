/*
 * Runs one flipper as a state machine of four flags, exactly one of which is set after each
 * transition. Swing kicks the flipper up with an impulse torque. Triggers named bar_stop_* stop it
 * at the top or bottom, and releasing the touch sends it back down. Pop and Hidden swap its layer
 * and mesh visibility and restart a short lockout during which swings are ignored.
 */
using UnityEngine;

//フリッパークラス
public class Flipper : MonoBehaviour
{
	//無反応時間
	const float UNRESPONSIVE_TIME = 0.3f;

	//上下の時間
	const float UP_DOWN_TIME = 0.2f;

	//フリッパーコントローラー
	public FlipperManager mFlipperManager;
	
	//フリッパーパワー
	public int FLIPPER_POWER = default(int);

	//フリッパーの状態
	public bool upFlg = false;
	public bool upStopFlg = false;
	public bool downFlg = false;
	public bool downStopFlg = true;

	//初期位置
	public float defaultUpY = default(float);
	public float defaultDownY = default(float);

	//表示非表示用
	public MeshRenderer mesh = null;

	//タッチフラグ
	public bool touchFlg = false;

	//無反応時間
	float unresponsiveTime = UNRESPONSIVE_TIME;

	//上下時間
	float upTime = UP_DOWN_TIME;
	float downTime = UP_DOWN_TIME;

	//フリッパーリジッドボディ
	public Rigidbody rigid = null;

	//起動
	void Start()
	{
		//上限突破防止
		rigid.maxAngularVelocity = Setting.VALUE_THOUSAND;
	}

	//更新
	void Update()
	{
		//フリッパーの物理挙動のコントロール
		rigid.angularVelocity = new Vector3(
			Setting.VALUE_POINT_ZERO,
			rigid.angularVelocity.y,
			Setting.VALUE_POINT_ZERO);
		// Zeroing the x and z parts of the angular velocity and rotation keeps the body turning
		// only about y, whatever it collides with.
		rigid.rotation = new Quaternion(
			Setting.VALUE_POINT_ZERO,
			rigid.rotation.y,
			Setting.VALUE_POINT_ZERO,
			rigid.rotation.w);
	}

	//フレーム単位更新
	void FixedUpdate()
	{
		//無反応時間
		if (unresponsiveTime >= Setting.VALUE_POINT_ZERO)
		{
			// The lockout counts down each physics step; once it goes negative it is pinned to
			// zero.
			unresponsiveTime -= Time.deltaTime;
		}
		else
		{
			unresponsiveTime = Setting.VALUE_POINT_ZERO;
		}

		//フリッパーが上昇中の場合
		if (upFlg)
		{
			// If no top trigger stops the swing within UP_DOWN_TIME (0.2 s), the flipper is put
			// straight into the rest state.
			if (upTime >= Setting.VALUE_POINT_ZERO)
			{
				//一定時間は落ちないようにするタイマー
				upTime -= Time.deltaTime;
			}
			else
			{
				//下降
				DownStop();
			}
		}

		//フリッパーが下降中の場合
		if (downFlg)
		{
			// Likewise, the descent is forced to rest after 0.2 s, even if the bottom trigger is
			// never reached.
			if (downTime >= Setting.VALUE_POINT_ZERO)
			{
				//一定時間は上がらないようにするタイマー
				downTime -= Time.deltaTime;
			}
			else
			{
				//下降
				DownStop();
			}
		}

		//フリッパーが上昇しきっている場合
		if (upStopFlg)
		{
			// At the top, the angle is snapped to defaultUpY and all motion is cleared, so the
			// flipper holds still while touched.
			transform.localRotation = Quaternion.AngleAxis(defaultUpY, Vector3.up);
			//移動値をゼロにする
			rigid.velocity = Vector3.zero;
			//フリッパーのY軸をゼロにする
			rigid.angularVelocity = Vector3.zero;

			//タッチしてなかったら落とす
			if (!touchFlg)
			{
				// Releasing the touch starts the return stroke, which pushes with the opposite
				// torque.
				Down();
			}
		}

		//フリッパーが下降しきっている場合
		if (downStopFlg)
		{

			transform.localRotation = Quaternion.AngleAxis(defaultDownY, Vector3.up);
			//移動値をゼロにする
			rigid.velocity = Vector3.zero;
			//フリッパーのY軸をゼロにする
			rigid.angularVelocity = Vector3.zero;
		}
	}

	//フリッパーを上昇(振る)
	public void Swing()
	{
		//タッチしてる状態にする
		touchFlg = true;

		//無反応時間中であれば抜ける
		if (0.0f < unresponsiveTime)
		{
			// A touch during the lockout still sets touchFlg but does not swing.
			return;
		}

		//下降しきっていないなら抜ける
		if (!downStopFlg)
		{
			// Only a flipper fully at rest can start a swing, so a held button does not re-kick it
			// mid-stroke.
			return;
		}

		//上昇時間設定、上昇できるようにフラグ管理
		upTime = UP_DOWN_TIME;
		upFlg = true;
		upStopFlg = false;
		downFlg = false;
		downStopFlg = false;

		//フリッパーの物理挙動のコントロール
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		rigid.centerOfMass = CalcManager.mVector3Zero;
		//回転の力を加えて上昇
		rigid.AddTorque(Vector3.up * FLIPPER_POWER, ForceMode.Impulse);
	}

	//フリッパーを下降
	public void Down()
	{
		//上昇しきっていない場合は抜ける
		if (!upStopFlg)
		{
			// Down works only from the fully raised state; in any other state the call does
			// nothing.
			return;
		}

		//下降時間設定、下降できるようにフラグ管理
		downTime = UP_DOWN_TIME;
		upFlg = false;
		upStopFlg = false;
		downFlg = true;
		downStopFlg = false;

		//フリッパーの物理挙動のコントロール
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		rigid.centerOfMass = CalcManager.mVector3Zero;
		//回転の力を加えて上昇用のパワーを負に変換
		rigid.AddTorque(Vector3.up * (-FLIPPER_POWER), ForceMode.Impulse);
	}

	//フリッパーの上昇を止める
	public void UpStop()
	{
		//上昇しきってるフラグ
		upFlg = false;
		upStopFlg = true;
		downFlg = false;
		downStopFlg = false;

		//フリッパーの物理挙動のコントロール
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
	}

	//フリッパーの下降を止める
	public void DownStop()
	{
		//下降しきってるフラグ
		upFlg = false;
		upStopFlg = false;
		downFlg = false;
		downStopFlg = true;

		//フリッパーの物理挙動のコントロール
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
	}

	void OnTriggerEnter(Collider col)
	{
		//上昇しきったTRIGGER名を取得したらフリッパーを止める
		if (col.gameObject.name == "bar_stop_TOP")
		{
			UpStop();
		}

		//下降しきったTRIGGER名を取得したらフリッパーを止める
		if (col.gameObject.name == "bar_stop_UNDER")
		{
			DownStop();
		}
	}

	/// <summary>
	/// OnTriggerEnter catches the moment the flipper arrives at a stop; this handler re-asserts the
	/// stop on every step it overlaps the CHECK objects.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		//上昇しきったTRIGGER_CHECK名を取得したらフリッパーを止める
		if (col.gameObject.name == "bar_stop_TOPCHECK")
		{
			UpStop();
		}

		//下降しきったTRIGGER_CHECK名を取得したらフリッパーを止める
		if (col.gameObject.name == "bar_stop_UNDERCHECK")
		{
			DownStop();
		}
	}

	//フリッパーを表示
	public void Pop()
	{
		//ノーマルフリッパーに戻す
		SetNormalFlipper();
		mesh.enabled = true;
		//無反応時間設定
		unresponsiveTime = UNRESPONSIVE_TIME;
	}

	//フリッパーの非表示
	public void Hidden()
	{
		//ノンフリッパーに変更
		SetNoneFlipper();
		mesh.enabled = false;
		//無反応時間設定
		unresponsiveTime = UNRESPONSIVE_TIME;
	}

	//通常のフリッパーに設定
	public void SetNormalFlipper()
	{
		//フィールドレイヤーに設定
		gameObject.layer = 29;
	}

	//何もしないフリッパーに設定
	public void SetNoneFlipper()
	{
		//フィールド外レイヤーに設定
		gameObject.layer = 30;
	}
}
