/*
 * Drives a bat as a physics object. Each frame it pins the bat to batPosition. On a qualifying
 * touch-down, or on mEnemySwingFlg when Scene_Main.nowAttackPlayer is false in single-player mode,
 * it picks a layer through ChangeBat and spins the Rigidbody with an impulse torque about the
 * world up axis. While swinging, the collider is solid so OnCollisionEnter can register a puck
 * hit. Trigger contacts end the swing: an object named batswing turns the collider back into a
 * trigger, and a swingstop-tagged object calls BatStop. After a hit, that stop hands over to the
 * pin bars through ShowBar, which hides the bat until ShowBat or InitBat brings it back.
 */
using UnityEngine;

public class MainObjectMyBat : StateBaseClass {

    //===============================================
    //
    //  変数
    //
    //===============================================

    //バットスイングマネージャ
    public MainBatManager mBatManager;

    //バー
    public PinBarManager mPinBarManager;

    //バットスイングフラグ
    public bool mBatSwingFlg;

    //バットヒットフラグ
    public bool mBatHitFlg;

    //バットの挙動を探るフラグ
    public bool Swing;

    //相手のバットのスイングフラグ
    public bool mEnemySwingFlg;

    //自分の持つボール
    public MainObjectMyPuck puck;

    //バットが見るからに回転する演出を出すチート
    private Quaternion batnowrot;
    /// <summary>
    /// batnowrot holds this frame's local rotation and batprerot the previous frame's. Update
    /// shifts them every frame, even while paused, because it does so before the pause check.
    /// </summary>
    private Quaternion batprerot;


    //バット加速用
    public float BAT_POWER;

    //バットの当たった時のエフェクト
    public GameObject BatHitEffect;

    //バットの出現時のエフェクト
    public GameObject BatSpawnEffect;

    //見送りフラグの実態
    public GameObject OutText;

    //見送りを出すコライダーの実態
    public GameObject OutHoleCollider;

    //イニング表示の実態
    public GameObject Inning;

    //結果表示の実態
    public GameObject Result;

    //スイングしないやつ
    public GameObject[] NotSwingStopper;
    public bool notSwingFlg;

    public EffectController mEffectController;

    //バットの角度
    private Quaternion defaultRot;

    /// <summary>
    /// Update copies this world position onto the transform every frame, so the bat can only turn
    /// in place. To move the bat, change this field rather than the transform.
    /// </summary>
    public Vector3 batPosition;

    //===============================================
    //
    //  初期化
    //
    //===============================================

	void Start () {
        // Both flags start cleared, so the first touch can swing and no hit is pending.
        mBatSwingFlg = false;
        mBatHitFlg = false;

        //以下三行でバットの重心固定と、振り子キャンセル
        GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
        // Both snapshots start at the starting pose, so the first Update copies that pose, not a
        // default quaternion, into batprerot.
        batnowrot = transform.localRotation;
        batprerot = transform.localRotation;

        // This overwrites any inspector value, so every swing impulse has magnitude 170 unless
        // other code changes the field after Start.
        BAT_POWER = 170;

        defaultRot = transform.localRotation;
	}


    //===============================================
    //
    //  更新
    //
    //===============================================

    void Update()
    {

        // This runs before the pause check, so the bat stays pinned to batPosition even during a
        // full pause.
        gameObject.transform.position = batPosition;

        //直前の回転を制御
        batprerot = batnowrot;

        //現在の回転を取得
        batnowrot = transform.localRotation;

        // During a full pause the rest of Update is skipped, so no swing input is read.
        if (StateBaseClass.CheckPauseFlg(PAUSE_LEVEL.ALL))
        {
            return;
        }

        //一人用モードで、
        if (Define.PLAYONE_MODE)
        {

            //味方が攻撃の場合
            if (Scene_Main.nowAttackPlayer)
            {
                //マウンドから離れた位置にゲームオブジェクトがある場合は、スワイプ入力は見ない
                if (!puck.mPitcherManager.mTouchAble
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {

                    //バグ防止です
                    if (600 >= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y)
                    {
                        // With mTouchAble false, a touch-down at y 600 or below ends the frame
                        // here. The swing check below also needs y at or below 600, so a swing in
                        // this branch only happens while mTouchAble is true.
                        return;
                    }
                }

                // Several things each block a new swing: puck.SwingFlg, a pending hit
                // (mBatHitFlg), an unfinished swing (mBatSwingFlg), or a visible Inning or Result
                // panel.
                if (!puck.SwingFlg
                    //下の項目も加えることでバットが振られているときは見ないようにする
                    //これでバーストを防ぐ
                    && !mBatHitFlg
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {

                    if (600 >= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y
                        //これ以外はバットを振らない
                        //数個入れるとバグりやすいので1つに
                        && !Inning.activeSelf
                        && !Result.activeSelf
                        && !mBatSwingFlg)
                    {

                        //バットの状態をランダムに変える
                        ChangeBat();

                        // ChangeBat has already chosen this swing's layer before the sound and
                        // torque.
                        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_SWING);
                        //宣言したEnemyBatSwingの方向フラグを渡している
                        if (!mBatManager.SwingDirection)
                        {
                            // The centre of mass is zeroed again before each impulse so the spin
                            // stays about the pivot. SwingDirection false gives negative torque
                            // about world up and true gives positive, each of size BAT_POWER.
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * -BAT_POWER ,ForceMode.Impulse);
                        }
                        else
                        {
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * BAT_POWER, ForceMode.Impulse);
                        }
                        // A solid collider lets the puck reach OnCollisionEnter during the swing.
                        // The batswing trigger or BatStop turns it back into a trigger.
                        GetComponent<Collider>().isTrigger = false;
                        // This stays true until BatStop, so further touches during one swing add
                        // no extra torque.
                        mBatSwingFlg = true;
                    }
                }
            }
            else
            {
                // The opponent's swing comes only from mEnemySwingFlg; no touch is read in this
                // branch.
                if (mEnemySwingFlg)
                {
                    //バットの状態をランダムに変える
                    ChangeBat();

                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_SWING);

                    //宣言したEnemyBatSwingの方向フラグを渡している
                    if (!mBatManager.SwingDirection)
                    {
                        GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                        GetComponent<Rigidbody>().AddTorque(Vector3.up * -BAT_POWER, ForceMode.Impulse);
                    }
                    else
                    {
                        GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                        GetComponent<Rigidbody>().AddTorque(Vector3.up * BAT_POWER, ForceMode.Impulse);
                    }
                    GetComponent<Collider>().isTrigger = false;
                    // Clearing the flag gives one impulse per raise. Unlike the touch branches,
                    // mBatSwingFlg is not set here.
                    mEnemySwingFlg = false;

                }

            }
        }
        else
        {
            // In two-player mode the attacking side uses exactly the same checks as single-player
            // attack.
            if (Scene_Main.nowAttackPlayer)
            {
                //マウンドから離れた位置にゲームオブジェクトがある場合は、スワイプ入力は見ない
                if (!puck.mPitcherManager.mTouchAble
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {

                    //バグ防止です
                    if (600 >= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y)
                    {
                        return;
                    }
                }

                if (!puck.SwingFlg
                    //下の項目も加えることでバットが振られているときは見ないようにする
                    //これでバーストを防ぐ
                    && !mBatHitFlg
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {

                    if (600 >= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y
                        //これ以外はバットを振らない
                        //数個入れるとバグりやすいので1つに
                        && !Inning.activeSelf
                        && !Result.activeSelf
                        && !mBatSwingFlg)
                    {

                        //バットの状態をランダムに変える
                        ChangeBat();

                        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_SWING);
                        //宣言したEnemyBatSwingの方向フラグを渡している
                        if (!mBatManager.SwingDirection)
                        {
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * -BAT_POWER, ForceMode.Impulse);
                        }
                        else
                        {
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * BAT_POWER, ForceMode.Impulse);
                        }
                        GetComponent<Collider>().isTrigger = false;
                        mBatSwingFlg = true;
                    }
                }
            }
            else
            {
                //マウンドから離れた位置にゲームオブジェクトがある場合は、スワイプ入力は見ない
                if (!puck.mPitcherManager.mTouchAble
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {
                    // When the opponent attacks in two-player mode, the comparisons flip. With
                    // mTouchAble false, a touch-down at y 600 or above ends the frame, and a swing
                    // needs y 600 or above. For example, a touch at y 700 swings only while
                    // mTouchAble is true, and one at y 500 never swings.
                    if (600 <= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y)
                    {
                        return;
                    }
                }

                //当たったら何もしない
                if (!puck.SwingFlg
                    && !mBatHitFlg
                    && SingletonCustom<TouchManager>.Instance.CheckTouchDown(0))
                {
                    //下の項目も加えることでバットが振られているときは見ないようにする
                    //これでバーストを防ぐ
                    if (600 <= SingletonCustom<TouchManager>.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y
                        //これ以外はバットを振らない
                        //数個入れるとバグりやすいので1つに
                        && !Inning.activeSelf
                        && !Result.activeSelf
                        && !mBatSwingFlg)
                    {

                        //バットの状態をランダムに変える
                        ChangeBat();

                        //宣言したEnemyBatSwingの方向フラグを渡している
                        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BAT_SWING);
                        if (!mBatManager.SwingDirection)
                        {
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * -BAT_POWER, ForceMode.Impulse);
                        }
                        else
                        {
                            GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                            GetComponent<Rigidbody>().AddTorque(Vector3.up * BAT_POWER, ForceMode.Impulse );
                        }
                        GetComponent<Collider>().isTrigger = false;
                        mBatSwingFlg = true;
                    }
                }
            }
        }
    }

    //=====================
    //
    //  Our Method
    //
    //==================

    //当たり判定
    void OnTriggerEnter(Collider col)
    {
        //スイングしきった時
        if (col.gameObject.name == "batswing")
        {
            // Turning the collider into a trigger means later contacts arrive here instead of
            // through OnCollisionEnter. NotSwingStopper elements 0 and 1 are switched off here and
            // back on in BatStop, so the array needs at least two entries.
            GetComponent<Collider>().isTrigger = true;
            NotSwingStopper[0].SetActive(false);
            NotSwingStopper[1].SetActive(false);
        }

        if (col.gameObject.tag == "swingstop")
        {
            // BatStop runs first so the bat is still and reset before ShowBar deactivates it.
            // Without a hit, the bat just stays in place, ready for the next swing.
            BatStop();
            if (mBatHitFlg)
            {
                ShowBar();
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "MyPack")
        {

            // The hit effect spawns at the first contact point with the bat's rotation and is then
            // moved under FieldEffectAnchor. Setting parent keeps its world position, so the shift
            // below is in world units.
            GameObject obj = Instantiate(
                BatHitEffect,
                col.contacts[0].point,
                gameObject.transform.rotation
            );

            obj.transform.parent = mEffectController.FieldEffectAnchor.transform;

            // mCalcVector3 is shared scratch space, so it is zeroed first; x stays 0 while y and z
            // become 1, giving a (0, 1, 1) shift.
            CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
            CalcManager.mCalcVector3.y = 1;
            CalcManager.mCalcVector3.z = 1;

            obj.transform.position += CalcManager.mCalcVector3;

            // The hit flag blocks further swings and makes the next swingstop contact call
            // ShowBar. The puck stops counting as thrown, its catch collider goes off and its foul
            // collider comes on.
            mBatHitFlg = true;
            puck.ThrowFlg = false;
            puck.CatchCollider.SetActive(false);
            puck.FoulCollider.SetActive(true);
        }


    }

    private void BatStop()
    {
        // BatStop halts rotation and drift, clears the swing flags, and restores the trigger
        // collider and both stoppers. mBatHitFlg is left unchanged so OnTriggerEnter can still
        // test it right after this call.
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        mBatSwingFlg = false;
        GetComponent<Collider>().isTrigger = true;
        mEnemySwingFlg = false;
        notSwingFlg = false;
        NotSwingStopper[0].SetActive(true);
        NotSwingStopper[1].SetActive(true);
    }

    //バー出現
    public void ShowBar()
    {
        // ShowBar hides the bat and brings out both pin bars at fixed yaws of 210 and 330 degrees,
        // 60 degrees either side of 270, with the enemy bar collider enabled.
        Debug.Log("バーを表示");
        gameObject.SetActive(false);
        mPinBarManager.BarLeftBarAncher.SetActive(true);
        mPinBarManager.BarRightBarAncher.SetActive(true);
        mPinBarManager.BarLeftBarAncher.transform.rotation = Quaternion.Euler(0.0f, 210.0f, 0.0f);
        mPinBarManager.BarRightBarAncher.transform.rotation = Quaternion.Euler(0.0f, 330.0f, 0.0f);

        mPinBarManager.EnemyBarCollider.enabled = true;

        //自身攻撃中の場合はバー操作イメージを出現させる
        if (Define.PLAYONE_MODE)
        {
            // In single-player mode the bar buttons appear only while the player is attacking; in
            // two-player mode they always appear.
            if (Scene_Main.nowAttackPlayer)
            {
                mPinBarManager.BarLeftButton.SetActive(true);
                mPinBarManager.BarRightButton.SetActive(true);
            }
        }
        else
        {
            mPinBarManager.BarLeftButton.SetActive(true);
            mPinBarManager.BarRightButton.SetActive(true);
        }

        //念の為初期化
        CalcManager.mCalcVector3 = CalcManager.mVector3Zero;
        // Both buttons get a scale of (1, 1, 1), undoing any scale other code left on them.
        CalcManager.mCalcVector3.x = 1;
        CalcManager.mCalcVector3.y = 1;
        CalcManager.mCalcVector3.z = 1;

        mPinBarManager.BarLeftButton.transform.localScale = CalcManager.mCalcVector3;
        mPinBarManager.BarRightButton.transform.localScale = CalcManager.mCalcVector3;
    }

    //バット出現
    public void ShowBat()
    {
        Debug.Log("バットを表示");
        gameObject.SetActive(true);

        // The scratch vector is filled with the Euler angles (0, 180, 0) for the rotation reset
        // below.
        CalcManager.mCalcVector3 = CalcManager.mVector3Zero;

        CalcManager.mCalcVector3.x = 0;
        CalcManager.mCalcVector3.y = 180.0f;
        CalcManager.mCalcVector3.z = 0;

        // The spawn effect is created at the bat's current pose, before the reset to yaw 180, and
        // parented under FieldEffectAnchor. Afterwards, everything ShowBar switched on is switched
        // off again.
        GameObject obj = Instantiate(
            BatSpawnEffect,
            gameObject.transform.position,
            gameObject.transform.rotation
        );

        obj.transform.parent = mEffectController.FieldEffectAnchor.transform;

        gameObject.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);

        mPinBarManager.BarLeftBarAncher.SetActive(false);
        mPinBarManager.BarRightBarAncher.SetActive(false);
        mPinBarManager.BarLeftButton.SetActive(false);
        mPinBarManager.BarRightButton.SetActive(false);

        mPinBarManager.EnemyBarCollider.enabled = false;
    }


    public void InitBat()
    {
        // InitBat does the same reset as ShowBat (yaw 180; bars, buttons and enemy bar collider
        // off) but spawns no effect.
        Debug.Log("バットを表示");
        gameObject.SetActive(true);

        CalcManager.mCalcVector3 = CalcManager.mVector3Zero;

        CalcManager.mCalcVector3.x = 0;
        CalcManager.mCalcVector3.y = 180.0f;
        CalcManager.mCalcVector3.z = 0;

        gameObject.transform.rotation = Quaternion.Euler(CalcManager.mCalcVector3);

        mPinBarManager.BarLeftBarAncher.SetActive(false);
        mPinBarManager.BarRightBarAncher.SetActive(false);
        mPinBarManager.BarLeftButton.SetActive(false);
        mPinBarManager.BarRightButton.SetActive(false);

        mPinBarManager.EnemyBarCollider.enabled = false;
    }


    //打者がスイングしないランダム処理
    public void ChangeBat()
    {
        // With batChangeFlg false, the bat always gets the normal layer and no random roll is
        // made.
        if (!mBatManager.mEnemyBatSwing.batChangeFlg)
        {
            SetNormalBat();

            Debug.Log("mBatManager.mEnemyBatSwing.batChangeFlg == false");

            return;
        }

        //ランダムで候補を選ぶ。今回は範囲選択だよ
        int R = Random.Range(0, 100);

        // Random.Range with int bounds returns 0 to 99, so the thresholds are counts out of 100.
        // For example, a roll of R = 9 gives the normal layer in hard single-player mode, but the
        // none layer in easy or two-player mode.
        if (Define.PLAYONE_MODE)
        {

            if (Define.EASY_MODE)
            {
                //0～10に収まったならスイングしない(確率でいうなら11％)
                if (R > 10)
                {
                    SetNormalBat();
                }
                else
                {
                    SetNoneBat();
                }
            }
            else
            {
                //0～7に収まったならスイングしない(確率でいうなら8％)
                if (R > 7)
                {
                    SetNormalBat();
                }
                else
                {
                    SetNoneBat();
                }
            }
        }
        else
        {
            //0～10に収まったならスイングしない(確率でいうなら11％)
            if (R > 10)
            {
                SetNormalBat();
            }
            else
            {
                SetNoneBat();
            }
        }
    }

    //プレイヤータグレイヤー
    public void SetNormalBat()
    {
        // Only the GameObject's layer changes. SetNoneBat sets 28 instead, and ChangeBat picks
        // between the two before each swing.
        gameObject.layer = 21;
    }

    //打者はスイングしないタグレイヤー
    public void SetNoneBat()
    {
        gameObject.layer = 28;
    }
}
