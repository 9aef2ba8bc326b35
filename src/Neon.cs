/*
 * Plays light-chase sequences over mNeonObj on top of StateBaseClass. NeonStart maps a pattern to
 * an init/update pair through SetState. Each init turns every light off and resets Count. Each
 * update lights the object at Count, turns the previous one off, and sets mIntervalTime before
 * advancing. The normal pattern loops indefinitely; the one, runner and enemypitch patterns end by
 * switching the state to null after the last light; and none only clears the lights.
 */
using UnityEngine;

public class Neon:StateBaseClass {

    public GameObject[] mNeonObj;
    public float[] mTime;
    public int Count;

    //タッチ待機エフェクト
    public GameObject RunnerEffect;

    public enum pattern {
        normal = 0, //左から右
        one = 1, //1個ずつ出す
        reverse = 2, //右から左
        all = 3, //全部同時にだす
        random = 4, //ランダムに出す
        none = 5,   //何も出さない
        runner = 6, //ランナーの当たり方時に使う出し方
        enemypitch = 7,//相手投手の奪ったアウトの演出で出してる
    }

    public override void Init()
    {
        // Count is the index of the next light to turn on; each pattern's init resets it as well.
        Count = 0;
    }

    public void NeonStart(pattern pat)
    {
        switch (pat)
        {
            case pattern.normal:
                SetState(StateNormalInit, StateNormal, false);
                break;
            case pattern.one:
                SetState(StateOneInit, StateOne, false);
                break;
            case pattern.none:
                SetState(StateNoneInit, StateNone, false);
                break;
            case pattern.runner:
                SetState(StateRunnerInit, StateRunner, false);
                break;
            case pattern.enemypitch:
                // Only this pattern sets mIntervalTime before entering its state. StateEnemyPitch
                // then uses a fixed 0.333 for each step instead of mTime.
                mIntervalTime = 2;
                SetState(StateEnemyPitchInit, StateEnemyPitch, false);
                break;
            // reverse, all and random have no case of their own and land here too, which just
            // clears the lights.
            default://初期値、何も出さない
                SetState(StateNoneInit, StateNone, false);
                break;
        }
    }

//-----------------------
//ノーマル
//-----------------------
    private void StateNormalInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++) { 
            mNeonObj[i].SetActive(false);
            Count = 0;
        }
    }

    private void StateNormal()
    {

        // When Count passes the last index, the final light goes off and the chase restarts at 0.
        // With three lights, the steps light 0, 1 and 2, then wrap to 0 with 2 switched off.
        if (Count >= mNeonObj.Length)
        {
            mNeonObj[Count - 1].SetActive(false);
            Count = 0;
        }
        mNeonObj[Count].SetActive(true);
        if (Count != 0)
        {
            mNeonObj[Count - 1].SetActive(false);
        }
        // mTime needs at least as many entries as mNeonObj, because it is indexed by Count.
        mIntervalTime = mTime[Count];
        Count++;

        
    }

    //右から左
    private void StateReverseInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++) {
            mNeonObj[i].SetActive(false);
            Count = mNeonObj.Length;
        }
    }

    private void StateReverse()
    {
        if (Count <= mNeonObj.Length)
        {
            mNeonObj[Count + 1].SetActive(false);
            Count = mNeonObj.Length;
        }
        mNeonObj[Count].SetActive(true);
        if (Count != mNeonObj.Length)
        {
            mNeonObj[Count + 1].SetActive(false);
        }
        mIntervalTime = mTime[Count];
        Count--;
    }

    private void StateNoneInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++)
        {
            mNeonObj[i].SetActive(false);
        }

    }
    /// <summary>
    /// There is no per-step work; StateNoneInit already turned every light off.
    /// </summary>
    private void StateNone()
    {
    }

//-----------------------
//ONE~ONE
//-----------------------
    private void StateOneInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++)
        {
            mNeonObj[i].SetActive(false);
            Count = 0;
        }

    }

    private void StateOne()
    {
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_2BASEHIT);
        mNeonObj[Count].SetActive(true);
        if (Count != 0)
        {
            mNeonObj[Count - 1].SetActive(false);
        }
        mIntervalTime = mTime[Count];
        Count++;

        // Once Count reaches the end, the state becomes null and the last light stays on. With
        // three lights, this lights 0, 1 and 2, then stops.
        if (Count >= mNeonObj.Length)
        {
            SetState(null, true);
        }
    }

//-----------------------
//ランナー時のエフェクトつきネオン
//-----------------------
    private void StateRunnerInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++)
        {
            mNeonObj[i].SetActive(false);
            Count = 0;
        }

    }

    private void StateRunner()
    {

        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_2BASEHIT);
        if (Count >= mNeonObj.Length)
        {
            Count = 0;
        }
        mNeonObj[Count].SetActive(true);

        // Each step spawns a RunnerEffect parented under the current light and placed at its
        // position, so the effect sits on that light.
        GameObject obj = Instantiate(
            RunnerEffect
        );

        obj.transform.parent = mNeonObj[Count].transform;
        obj.transform.position = mNeonObj[Count].transform.position;


        if (Count != 0)
        {
            mNeonObj[Count - 1].SetActive(false);
        }
        mIntervalTime = mTime[Count];
        Count++;

        if (Count >= mNeonObj.Length)
        {
            SetState(null, true);
        }
    }

//-----------------------
//投手が投げた時のネオン
//-----------------------
    private void StateEnemyPitchInit()
    {
        for (int i = 0; i < mNeonObj.Length; i++)
        {
            mNeonObj[i].SetActive(false);
            Count = 0;
        }
    }

    private void StateEnemyPitch()
    {
        // Plays BB_BOUND2 on every step, where the one and runner patterns play BB_2BASEHIT.
        SingletonCustom<AudioManager>.Instance.SePlay(AudioManager.SE_INDEX.BB_BOUND2);

        if (Count >= mNeonObj.Length)
        {
            mNeonObj[Count - 1].SetActive(false);
            Count = 0;
        }
        mNeonObj[Count].SetActive(true);
        if (Count != 0)
        {
            mNeonObj[Count - 1].SetActive(false);
        }
        mIntervalTime = 0.333f;
        Count++;

        if (Count >= mNeonObj.Length)
        {
            SetState(null, true);
        }
    }






}
