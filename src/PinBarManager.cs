/*
 * Swings two hinged bars each physics step. At the start of every step it pins both anchors to
 * their starting positions. It then reads either touches or CPU requests and gives each anchor's
 * Rigidbody an angular impulse: one direction on press, the other on release. Each bar's state
 * lives in its PinBarScript: a press clears UnderStopflg, and the return swing waits for
 * TopStopflg, which this class only ever clears. In one-player mode on the opponent's turn,
 * OnTriggerStay rolls dice when a "MyPack" object is near centre and raises
 * EnemyBarLFlg/EnemyBarRFlg with a short timer, and FixedUpdate reads those flags as held buttons.
 * The "PlayHand" preference picks whether each button drives its own bar or either button drives
 * both.
 */
using System;
using UnityEngine;

/// <summary>
/// Both anchors must carry a Rigidbody, since Start and every swing fetch it with GetComponent and
/// use it at once with no null check.
/// </summary>
public class PinBarManager : MonoBehaviour
{
    /// <summary>
    /// Anchors whose Rigidbody gets the torque; their positions are reassigned every FixedUpdate,
    /// so in practice only their rotation changes.
    /// </summary>
    public GameObject BarLeftBarAncher;
    public GameObject BarRightBarAncher;
    /// <summary>
    /// Per-bar state read and written every step: TouchFlg marks a recorded press, UnderStopflg a
    /// resting bar, TopStopflg a bar counted as at the top, and the TopStop/UnderStop objects are
    /// always switched as an opposite pair.
    /// </summary>
    public PinBarScript PinBarLeft;
    public PinBarScript PinBarRight;
    /// <summary>
    /// Hit-test targets passed to TouchManager.CheckHitObject together with touch index 0 or 1;
    /// which bar a button drives depends on PlayHand.
    /// </summary>
    public GameObject BarLeftButton;
    public GameObject BarRightButton;
    /// <summary>
    /// Captured in Start; the one-player CPU branch writes them back while an anchor is inactive,
    /// so a bar that reappears starts in its original pose.
    /// </summary>
    public Quaternion BarLeftRot;
    public Quaternion BarRightRot;
    /// <summary>
    /// World positions captured in Start and reassigned at the top of every FixedUpdate, so
    /// collisions and impulses can't move the anchors away from their hinge points.
    /// </summary>
    Vector3 LeftPos;
    Vector3 RightPos;
    public SphereCollider EnemyBarCollider;
    [SerializeField]
    Vector3 EnemyColliderPos;
    /// <summary>
    /// CPU "button held" requests: OnTriggerStay sets them, FixedUpdate presses the matching bar
    /// while one is true, and the countdown clears each once its timer drops below zero.
    /// </summary>
    public bool EnemyBarLFlg = false;
    public bool EnemyBarRFlg = false;
    /// <summary>
    /// Seconds of hold left for each CPU request, seeded from Random.Range(0.5f, 0.8f); they only
    /// count down while puck.SwingFlg is true and are set back to 0 once they fall below -3.
    /// </summary>
    public float EnemyBarLTime = 0;
    public float EnemyBarRTime = 0;

    public BoxCollider LeftButtonCollider;
    public BoxCollider RightButtonCollider;
    /// <summary>
    /// While either of these objects is active, no bar reacts to touches or CPU flags.
    /// </summary>
    public GameObject Inning;
    public GameObject Result;

    /// <summary>
    /// Its FoulFlg blocks all bar input, and its SwingFlg decides whether the CPU hold timers run.
    /// </summary>
    public MainObjectMyPuck puck;
    
    /// <summary>
    /// Records each anchor's pose before any physics step can move it, then sets the Rigidbody
    /// centre of mass to CalcManager.mVector3Zero so the first kick already turns the body about
    /// that local point.
    /// </summary>
    void Start()
    {
        LeftPos = BarLeftBarAncher.transform.position;
        RightPos = BarRightBarAncher.transform.position;
        BarLeftRot = BarLeftBarAncher.transform.rotation;
        BarRightRot = BarRightBarAncher.transform.rotation;
        // Centre of mass is in the body's local space; it is set again right before every kick
        // below.
        BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
        BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
    }
    /// <summary>
    /// Runs once per physics step, where Time.deltaTime yields the fixed step length. Control
    /// splits four ways: one-player own turn reads touches, one-player opponent turn reads the CPU
    /// flags, and two-player mode reads touches on both turns. Each of these is further split by
    /// PlayHand.
    /// </summary>
    private void FixedUpdate()
    {
        // Done before any input handling so the impulses applied later in the same step can only
        // rotate the anchors.
        BarLeftBarAncher.transform.position = LeftPos;
        BarRightBarAncher.transform.position = RightPos;
        // In one-player mode the opponent's turn is played through EnemyBarLFlg/EnemyBarRFlg
        // instead of touches.
        if (Define.PLAYONE_MODE) {
            if (Scene_Main.nowAttackPlayer)
            {
                // PlayHand defaults to 1 when the key was never saved, so an unset preference uses
                // the both-buttons layout. Any stored value other than 0 or 1 matches neither
                // branch, and the bars then ignore all input.
                if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
                {
                    //進撃がTrueのとき (自分の攻撃ターンのとき)
                    if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                    {
                        //一度画面を押して離していないとき

                        if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                        {
                            //１F前に押して離していない場合かつ画面を押した瞬間の場合
                            if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                            {
                                // Press edge, taken only when the bar rests and no press is
                                // recorded yet, so holding the button gives one kick rather than
                                // one per step. Example from rest (UnderStopflg true, TouchFlg
                                // false, TopStopflg false): TouchFlg becomes true, TopStop shows,
                                // UnderStop hides, UnderStopflg goes false, the sound plays and
                                // the anchor gets -150.
                                PinBarLeft.TouchFlg = true;
                                // The two stop objects are always flipped together, one on and one
                                // off, matching which end the bar is heading to.
                                PinBarLeft.TopStop.SetActive(true);
                                PinBarLeft.UnderStop.SetActive(false);
                                PinBarLeft.UnderStopflg = false;
                                // If the bar already counts as at the top, only the flags and stop
                                // objects change and no sound or kick is given.
                                if (!PinBarLeft.TopStopflg)
                                {
                                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                    // The body is made non-kinematic first because Unity ignores
                                    // forces and torques on kinematic bodies, so the kick would do
                                    // nothing otherwise.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                    // Reset right before the kick so the impulse always turns the
                                    // anchor about the same local point, whatever happened to the
                                    // body since Start.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Impulse mode applies the full angular impulse in this one
                                    // step about the world up axis. The left bar is pressed with
                                    // -150 and the right with +150 so they swing in mirror
                                    // directions, and each release uses the opposite sign.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                                }
                            }
                        }
                        else
						{
                            // Release only acts once TopStopflg is true. A finger lifted before
                            // then changes nothing this step. The return is deferred to the first
                            // step that has no touch on the button and sees TopStopflg.
                            if (PinBarLeft.TopStopflg)
                            {
                                // isKinematic is cleared again only when a press was recorded. A
                                // bar flagged at the top without a press keeps whatever kinematic
                                // setting it has.
                                if (PinBarLeft.TouchFlg)
                                {
                                    BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                }
                                // Clearing TouchFlg re-arms the press edge. A new press also needs
                                // UnderStopflg, which stays false after a press, so the bar can't
                                // be kicked up again until that flag is restored.
                                PinBarLeft.TouchFlg = false;
                                PinBarLeft.UnderStop.SetActive(true);
                                PinBarLeft.TopStop.SetActive(false);
                                PinBarLeft.TopStopflg = false;
                                // UnderStopflg is still false from the press, so the return kick
                                // fires. It is skipped only if the bar already counts as resting.
                                if (!PinBarLeft.UnderStopflg)
                                {
                                    BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Opposite sign to the press: the left bar goes back with +150
                                    // about the up axis.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                                }
                            }
                        }
                    }


                    // Right bar, same cycle as the left with the impulse signs swapped. With
                    // PlayHand 0 only BarRightButton presses it.
                    if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                    {
                        // A press counts when touch 0 is down and hits the button, or touch 1 is
                        // down and hits it; either finger can hold the bar.
                        if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)))
                        {
                            //１F前に押して離していない場合かつ画面を押した瞬間の場合
                            if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                            {
                                // Same press edge as the left bar, using PinBarRight's flags and
                                // stop objects.
                                PinBarRight.TouchFlg = true;
                                PinBarRight.TopStop.SetActive(true);
                                PinBarRight.UnderStop.SetActive(false);
                                PinBarRight.UnderStopflg = false;
                                if (!PinBarRight.TopStopflg)
                                {
                                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                    BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                    BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // +150 here against -150 for the left bar on press.
                                    BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                                }
                            }
                        }
                        else
						{
                            // Same deferred release as the left bar: nothing happens until
                            // PinBarRight.TopStopflg is true.
                            if (PinBarRight.TopStopflg)
                            {
                                if (PinBarRight.TouchFlg)
                                {
                                    BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                }
                                PinBarRight.TouchFlg = false;
                                PinBarRight.UnderStop.SetActive(true);
                                PinBarRight.TopStop.SetActive(false);
                                PinBarRight.TopStopflg = false;
                                if (!PinBarRight.UnderStopflg)
                                {
                                    BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Right bar returns with -150, the reverse of its +150 press.
                                    BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                                }
                            }
                        }
                    }
                }
                else if (PlayerPrefs.GetInt("PlayHand", 1) == 1)
                {
                    //進撃がTrueのとき (自分の攻撃ターンのとき)
                    if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                    {
                        //一度画面を押して離していないとき

                        if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1))|| (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                        {
                            //１F前に押して離していない場合かつ画面を押した瞬間の場合
                            if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                            {
                                // With PlayHand 1 the condition above tests both buttons with both
                                // touch indices, so touching either button presses both bars in
                                // the same step and lifting every such touch releases both.
                                PinBarLeft.TouchFlg = true;
                                PinBarLeft.TopStop.SetActive(true);
                                PinBarLeft.UnderStop.SetActive(false);
                                PinBarLeft.UnderStopflg = false;
                                if (!PinBarLeft.TopStopflg)
                                {
                                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                    BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                    BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Same -150 press kick as in the PlayHand 0 layout; only the
                                    // button test differs.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                                }
                            }
                        }
                        else
                        {
                            if (PinBarLeft.TopStopflg)
                            {
                                if (PinBarLeft.TouchFlg)
                                {
                                    BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                }
                                PinBarLeft.TouchFlg = false;
                                PinBarLeft.UnderStop.SetActive(true);
                                PinBarLeft.TopStop.SetActive(false);
                                PinBarLeft.TopStopflg = false;
                                if (!PinBarLeft.UnderStopflg)
                                {
                                    BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Return kick for the left bar, unchanged from the PlayHand 0
                                    // layout.
                                    BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                                }
                            }
                        }
                    }


                    // Uses the same four-way test as the left bar, so the two bars always get the
                    // same pressed or released decision in a step.
                    if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                    {
                        if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                        {
                            //１F前に押して離していない場合かつ画面を押した瞬間の場合
                            if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                            {
                                PinBarRight.TouchFlg = true;
                                PinBarRight.TopStop.SetActive(true);
                                PinBarRight.UnderStop.SetActive(false);
                                PinBarRight.UnderStopflg = false;
                                if (!PinBarRight.TopStopflg)
                                {
                                    SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                    BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                    BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Right bar press kick, +150 as in every other branch.
                                    BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                                }
                            }
                        }
                        else
                        {
                            if (PinBarRight.TopStopflg)
                            {
                                if (PinBarRight.TouchFlg)
                                {
                                    BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                }
                                PinBarRight.TouchFlg = false;
                                PinBarRight.UnderStop.SetActive(true);
                                PinBarRight.TopStop.SetActive(false);
                                PinBarRight.TopStopflg = false;
                                if (!PinBarRight.UnderStopflg)
                                {
                                    BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                    // Right bar return kick, -150 as in every other branch.
                                    BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                                }
                            }
                        }
                    }
                }

			}
            else
            {
                // Opponent's turn in one-player mode. The CPU flags are read exactly as held
                // buttons would be, so the press and release rules for touches apply unchanged.
                if (puck.SwingFlg)
                {
                    // Timers drop by the fixed step length. With a 0.02 s step, a 0.6 s hold
                    // clears its flag after about 30 steps. About 150 steps later the timer passes
                    // -3 and is set back to 0. While SwingFlg is false, the timers and flags stay
                    // frozen.
                    EnemyBarLTime -= Time.deltaTime;
                    EnemyBarRTime -= Time.deltaTime;
                    if (EnemyBarLTime < 0.0f)
                    {
                        EnemyBarLFlg = false;
                    }
                    if (EnemyBarRTime < 0.0f)
                    {
                        EnemyBarRFlg = false;
                    }
                    // Bounds the negative drift only; a timer below zero never raises a flag
                    // again, which only OnTriggerStay does.
                    if (EnemyBarLTime < -3)
                    {
                        EnemyBarLTime = 0;
                    }
                    if (EnemyBarRTime < -3)
                    {
                        EnemyBarRTime = 0;
                    }
                }

                // Same guards as the touch path: inactive anchor, foul, or an Inning/Result screen
                // stop the CPU from moving the bar.
                if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    // True acts as a held button and presses the bar on the first step it is
                    // resting. False releases the bar once TopStopflg is seen.
                    if (EnemyBarLFlg)
                    {
                        if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                        {
                            PinBarLeft.TouchFlg = true;
                            PinBarLeft.TopStop.SetActive(true);
                            PinBarLeft.UnderStop.SetActive(false);
                            PinBarLeft.UnderStopflg = false;
                            if (!PinBarLeft.TopStopflg)
                            {
                                // The CPU press plays the same sound as a player press.
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Same -150 left kick as the touch path, so CPU swings match
                                // player swings.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarLeft.TopStopflg)
                        {
                            if (PinBarLeft.TouchFlg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarLeft.TouchFlg = false;
                            PinBarLeft.UnderStop.SetActive(true);
                            PinBarLeft.TopStop.SetActive(false);
                            PinBarLeft.TopStopflg = false;
                            if (!PinBarLeft.UnderStopflg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // When the timer clears EnemyBarLFlg, this returns the left bar
                                // with +150, as a lifted finger would.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    // EnemyBarRFlg drives the right bar with the mirrored +150 press and -150
                    // return.
                    if (EnemyBarRFlg)
                    {
                        if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                        {
                            PinBarRight.TouchFlg = true;
                            PinBarRight.TopStop.SetActive(true);
                            PinBarRight.UnderStop.SetActive(false);
                            PinBarRight.UnderStopflg = false;
                            if (!PinBarRight.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // +150 press for the right bar under CPU control.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarRight.TopStopflg)
                        {
                            if (PinBarRight.TouchFlg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarRight.TouchFlg = false;
                            PinBarRight.UnderStop.SetActive(true);
                            PinBarRight.TopStop.SetActive(false);
                            PinBarRight.TopStopflg = false;
                            if (!PinBarRight.UnderStopflg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // -150 return once EnemyBarRFlg has been cleared and TopStopflg is
                                // seen.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                // While the left anchor is hidden and play is not held by a foul or the
                // Inning/Result screens, its pose and flags are put back to rest each step.
                // UnderStopflg becomes true and the other flags false, so the next press after it
                // reappears is accepted.
                if (!BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    // Rotation goes back to the Start value; position was already restored at the
                    // top of this method.
                    BarLeftBarAncher.transform.rotation = BarLeftRot;
                    PinBarLeft.TopStopflg = false;
                    PinBarLeft.UnderStopflg = true;
                    PinBarLeft.TouchFlg = false;
                    // -1 lies outside the touch indices 0 and 1 that this class queries.
                    PinBarLeft.TouchFinger = -1;
                }

                // The right anchor's reset depends on its inactivity alone, with no foul or screen
                // check.
                if (!BarRightBarAncher.activeSelf)
                {
                    BarRightBarAncher.transform.rotation = BarRightRot;
                    PinBarRight.TopStopflg = false;
                    PinBarRight.UnderStopflg = true;
                    PinBarRight.TouchFlg = false;
                    PinBarRight.TouchFinger = -1;
                }
            }
        } else if (Scene_Main.nowAttackPlayer)
        {
            // Two-player mode on the player's own turn: the same touch handling as the one-player
            // own turn, split by PlayHand.
            if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
            {
                //進撃がTrueのとき (自分の攻撃ターンのとき)
                if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    //一度画面を押して離していないとき

                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                        {
                            // Same press edge and flag changes as in one-player mode.
                            PinBarLeft.TouchFlg = true;
                            PinBarLeft.TopStop.SetActive(true);
                            PinBarLeft.UnderStop.SetActive(false);
                            PinBarLeft.UnderStopflg = false;
                            if (!PinBarLeft.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Left bar press impulse, -150 about the up axis.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarLeft.TopStopflg)
                        {
                            if (PinBarLeft.TouchFlg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarLeft.TouchFlg = false;
                            PinBarLeft.UnderStop.SetActive(true);
                            PinBarLeft.TopStop.SetActive(false);
                            PinBarLeft.TopStopflg = false;
                            if (!PinBarLeft.UnderStopflg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Left bar return impulse, +150.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                        {
                            // Right bar press edge, mirroring the left.
                            PinBarRight.TouchFlg = true;
                            PinBarRight.TopStop.SetActive(true);
                            PinBarRight.UnderStop.SetActive(false);
                            PinBarRight.UnderStopflg = false;
                            if (!PinBarRight.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar press impulse, +150.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarRight.TopStopflg)
                        {
                            if (PinBarRight.TouchFlg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarRight.TouchFlg = false;
                            PinBarRight.UnderStop.SetActive(true);
                            PinBarRight.TopStop.SetActive(false);
                            PinBarRight.TopStopflg = false;
                            if (!PinBarRight.UnderStopflg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar return impulse, -150.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                }
            }
            else if (PlayerPrefs.GetInt("PlayHand", 1) == 1)
            {
                //進撃がTrueのとき (自分の攻撃ターンのとき)
                if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    //一度画面を押して離していないとき

                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                        {
                            // PlayHand 1 again: either button on either touch index presses this
                            // bar.
                            PinBarLeft.TouchFlg = true;
                            PinBarLeft.TopStop.SetActive(true);
                            PinBarLeft.UnderStop.SetActive(false);
                            PinBarLeft.UnderStopflg = false;
                            if (!PinBarLeft.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarLeft.TopStopflg)
                        {
                            if (PinBarLeft.TouchFlg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarLeft.TouchFlg = false;
                            PinBarLeft.UnderStop.SetActive(true);
                            PinBarLeft.TopStop.SetActive(false);
                            PinBarLeft.TopStopflg = false;
                            if (!PinBarLeft.UnderStopflg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Left bar return, taken only after TopStopflg with no qualifying
                                // touch.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                        {
                            // Right bar reacts to the same four-way test, so both bars move
                            // together.
                            PinBarRight.TouchFlg = true;
                            PinBarRight.TopStop.SetActive(true);
                            PinBarRight.UnderStop.SetActive(false);
                            PinBarRight.UnderStopflg = false;
                            if (!PinBarRight.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarRight.TopStopflg)
                        {
                            if (PinBarRight.TouchFlg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarRight.TouchFlg = false;
                            PinBarRight.UnderStop.SetActive(true);
                            PinBarRight.TopStop.SetActive(false);
                            PinBarRight.TopStopflg = false;
                            if (!PinBarRight.UnderStopflg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar return, -150.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                }
            }
        } else
        {
            // Two-player mode on the opponent's turn reads touches rather than the CPU flags. The
            // logic is identical to the own-turn branch, so the bars respond to touches on both
            // turns.
            if (PlayerPrefs.GetInt("PlayHand", 1) == 0)
            {
                if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    //一度画面を押して離していないとき

                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                        {
                            // Same press edge as every other touch branch; one kick per press
                            // until the bar is flagged at rest again.
                            PinBarLeft.TouchFlg = true;
                            PinBarLeft.TopStop.SetActive(true);
                            PinBarLeft.UnderStop.SetActive(false);
                            PinBarLeft.UnderStopflg = false;
                            if (!PinBarLeft.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarLeft.TopStopflg)
                        {
                            if (PinBarLeft.TouchFlg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarLeft.TouchFlg = false;
                            PinBarLeft.UnderStop.SetActive(true);
                            PinBarLeft.TopStop.SetActive(false);
                            PinBarLeft.TopStopflg = false;
                            if (!PinBarLeft.UnderStopflg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Left bar return, +150, after TopStopflg is seen with no touch on
                                // its button.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                        {
                            // Right bar press edge with PlayHand 0, driven only by BarRightButton.
                            PinBarRight.TouchFlg = true;
                            PinBarRight.TopStop.SetActive(true);
                            PinBarRight.UnderStop.SetActive(false);
                            PinBarRight.UnderStopflg = false;
                            if (!PinBarRight.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar press impulse, +150.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarRight.TopStopflg)
                        {
                            if (PinBarRight.TouchFlg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarRight.TouchFlg = false;
                            PinBarRight.UnderStop.SetActive(true);
                            PinBarRight.TopStop.SetActive(false);
                            PinBarRight.TopStopflg = false;
                            if (!PinBarRight.UnderStopflg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar return impulse, -150.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                }
            }
            else if (PlayerPrefs.GetInt("PlayHand", 1) == 1)
            {
                if (BarLeftBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    //一度画面を押して離していないとき

                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarLeft.UnderStopflg && !PinBarLeft.TouchFlg)
                        {
                            // PlayHand 1: any touch on either button presses the left bar here.
                            PinBarLeft.TouchFlg = true;
                            PinBarLeft.TopStop.SetActive(true);
                            PinBarLeft.UnderStop.SetActive(false);
                            PinBarLeft.UnderStopflg = false;
                            if (!PinBarLeft.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarLeft.TopStopflg)
                        {
                            if (PinBarLeft.TouchFlg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarLeft.TouchFlg = false;
                            PinBarLeft.UnderStop.SetActive(true);
                            PinBarLeft.TopStop.SetActive(false);
                            PinBarLeft.TopStopflg = false;
                            if (!PinBarLeft.UnderStopflg)
                            {
                                BarLeftBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Left bar return once no touch hits either button and TopStopflg
                                // is set.
                                BarLeftBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                }


                if (BarRightBarAncher.activeSelf && !puck.FoulFlg && !Inning.activeSelf && !Result.activeSelf)
                {
                    if ((SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarRightButton, 1)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(0) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 0)) || (SingletonCustom<TouchManager>.Instance.TouchFlg(1) && SingletonCustom<TouchManager>.Instance.CheckHitObject(BarLeftButton, 1)))
                    {
                        //１F前に押して離していない場合かつ画面を押した瞬間の場合
                        if (PinBarRight.UnderStopflg && !PinBarRight.TouchFlg)
                        {
                            // Right bar uses the same four-way test, so it moves in step with the
                            // left bar.
                            PinBarRight.TouchFlg = true;
                            PinBarRight.TopStop.SetActive(true);
                            PinBarRight.UnderStop.SetActive(false);
                            PinBarRight.UnderStopflg = false;
                            if (!PinBarRight.TopStopflg)
                            {
                                SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_DISAPPEAR, false);

                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * 150, ForceMode.Impulse);
                            }
                        }
                    }
                    else
                    {
                        if (PinBarRight.TopStopflg)
                        {
                            if (PinBarRight.TouchFlg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            PinBarRight.TouchFlg = false;
                            PinBarRight.UnderStop.SetActive(true);
                            PinBarRight.TopStop.SetActive(false);
                            PinBarRight.TopStopflg = false;
                            if (!PinBarRight.UnderStopflg)
                            {
                                BarRightBarAncher.GetComponent<Rigidbody>().centerOfMass = CalcManager.mVector3Zero;
                                // Right bar return, -150, the last case handled in this method.
                                BarRightBarAncher.GetComponent<Rigidbody>().AddTorque(Vector3.up * -150, ForceMode.Impulse);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Unity calls this each physics step for every collider that stays inside this object's
    /// trigger. The 70% roll below therefore repeats every step while the object lingers, and a
    /// failed roll is simply retried on the next step.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {

        // Half-width of the reaction zone, in x units on each side of 0. Every test below uses
        // strict comparisons against it.
        float mDec = 3.0f;

        //進撃がfalseのとき(相手の攻撃ターンのとき)               
        if (!Scene_Main.nowAttackPlayer)
        {
            // Only the opponent's turn reaches here, and only objects tagged "MyPack" are
            // considered. The flags are read only in one-player mode, although they are set in
            // either mode.
            if (col.gameObject.tag == "MyPack")
            {
                //CPU側のバーの状態が変化している時は状態を変化させない
                if (!EnemyBarRFlg)
                {
                    // World x strictly between -3 and 0 goes to the right bar. An x of exactly 0,
                    // or beyond ±3, fails every world test and falls through to the localPosition
                    // tests.
                    if ((col.gameObject.transform.position.x > -mDec) && (col.gameObject.transform.position.x < 0))
                    {
                        // Integer Random.Range excludes its maximum and yields 0..49; 35 of those
                        // 50 values pass, a 70% chance. Example: a roll of 20 passes, raising
                        // EnemyBarRFlg with a hold of, say, 0.65 s.
                        if (UnityEngine.Random.Range(0, 50) < 35)
                        {
                            EnemyBarRFlg = true;
                            // Float Random.Range includes both ends, so a hold lasts 0.5 to 0.8 s
                            // of counted time.
                            EnemyBarRTime = UnityEngine.Random.Range(0.5f, 0.8f);
                        }
                        // Returns whether or not the roll succeeded, so an object in this zone
                        // never reaches the left-bar checks in the same call.
                        return;
                    }
                }

                if (!EnemyBarLFlg)
                {
                    // World x strictly between 0 and 3 goes to the left bar, again returning after
                    // the roll either way.
                    if ((col.gameObject.transform.position.x < mDec) && (col.gameObject.transform.position.x > 0))
                    {
                        if (UnityEngine.Random.Range(0, 50) < 35)
                        {
                            EnemyBarLFlg = true;
                            EnemyBarLTime = UnityEngine.Random.Range(0.5f, 0.8f);
                        }
                        return;
                    }
                }

                if (!EnemyBarLFlg)
                {
                    // Reached only when no world test returned. Negative local x within 3 goes to
                    // the left bar, the reverse of the world-space mapping above.
                    if ((col.gameObject.transform.localPosition.x > -mDec) && (col.gameObject.transform.localPosition.x < 0))
                    {
                        if (UnityEngine.Random.Range(0, 50) < 35)
                        {
                            EnemyBarLFlg = true;
                            EnemyBarLTime = UnityEngine.Random.Range(0.5f, 0.8f);
                        }
                        return;
                    }
                }


                if (!EnemyBarRFlg)
                {
                    // Positive local x within 3 goes to the right bar. No return is needed because
                    // nothing follows this test.
                    if ((col.gameObject.transform.localPosition.x < mDec) && (col.gameObject.transform.localPosition.x > 0))
                    {
                        if (UnityEngine.Random.Range(0, 50) < 35)
                        {
                            EnemyBarRFlg = true;
                            EnemyBarRTime = UnityEngine.Random.Range(0.5f, 0.8f);
                        }
                    }
                }
            }
        }
    }
}
