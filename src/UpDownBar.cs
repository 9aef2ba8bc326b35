/*
 * Drives two bars that rise from a rest height to y = 0, started either by touches or by a delayed
 * CPU move, and, when SpecMode is 0, switches effects on as each bar nears the top. Update picks
 * the input source from Define.PLAYONE_MODE and Scene_Main.nowAttackPlayer and sets touchFlg with
 * RightTouch or LeftTouch. Shared movement code then raises one bar until it passes 0. CpuLeft and
 * CpuRight reach the same state through coroutines after a random wait. Puck contacts are counted
 * in mBreakFlg, and CrystalReset restores crystals, colliders and the count.
 */
using UnityEngine;
using System.Collections;



public class UpDownBar : MonoBehaviour
{
	public GameObject RightParent;
	public GameObject LeftParent;
	/// <summary>
	/// RightCrystal and LeftCrystal each need at least two entries, because CrystalReset shows
	/// index 0 and hides index 1.
	/// </summary>
	public GameObject[]			RightCrystal;
	public GameObject[]			LeftCrystal;

    /// <summary>
    /// Offset added to a bar's rest y while it rises. It starts at 0 and grows by speed *
    /// Time.deltaTime each frame, so the rise is linear in time.
    /// </summary>
    float MoveDirectionR;
    float MoveDirectionL;

    /// <summary>
    /// Rise rate in local units per second. For example, speed 10 at 60 fps adds about 0.167 a
    /// frame, so a bar climbs the 5.7 from rest to 0 in about 0.57 s.
    /// </summary>
    public float speed;
    public float MovePos;
    /// <summary>
    /// touchFlg is true while a bar is rising, and new touches and CPU moves wait until it clears.
    /// RightTouch and LeftTouch record which side started the last move and stay set after the rise
    /// ends, so the same side cannot start twice in a row.
    /// </summary>
    public bool touchFlg;
    public bool RightTouch;
    public bool LeftTouch;
    public bool moveSwitch;

    float enemytime;

    /// <summary>
    /// True while a CPU move waits out its delay, so no second one starts meanwhile.
    /// </summary>
    bool mCpuWaitFlg;

	/// <summary>
	/// Needs at least two colliders; CrystalReset makes both solid again by clearing isTrigger.
	/// </summary>
	public SphereCollider[]			mCollider;

	public HomeRunBar				mHomeRunBar;

	/// <summary>
	/// Needs at least four entries: 1 and 3 follow LeftParent's height, and 0 and 2 follow
	/// RightParent's.
	/// </summary>
	public GameObject[]				Effect;

	public int						BreakNum = 2;
	
	/// <summary>
	/// Puck contact count since the last CrystalReset; only the value 1 makes OnCollisionExit play
	/// the hit sound.
	/// </summary>
	private int						mBreakFlg;

	public MainObjectMyPuck			puck;
	
	private bool					puckPosRight;
	
	/// <summary>
	/// Rest positions set in Start. Each new move puts the bars back here, and only y changes while
	/// a bar rises.
	/// </summary>
	private Vector3					RightPos;
	private Vector3					LeftPos;

	/// <summary>
	/// Read from PlayerPrefs with default 0; only 0 turns on the effect toggling in Update.
	/// </summary>
	private int						SpecMode;


    // Use this for initialization
    void Start()
    {
		SpecMode = PlayerPrefs.GetInt( "SpecMode", 0 );

		// RightParent rests at negative x and LeftParent at positive x, both 5.7 below the y = 0
		// stop.
		RightPos.x = -9.1f;
		RightPos.y = -5.7f;
		RightPos.z = -23.4f;

		RightParent.transform.localPosition = RightPos;

		LeftPos.x = 9.1f;
		LeftPos.y = -5.7f;
		LeftPos.z = -23.4f;
		
		LeftParent.transform.localPosition = LeftPos;

        //クリック状態初期化
        MovePos = 0;
        touchFlg = false;
        RightTouch = false;
        LeftTouch = false;
        MoveDirectionR = 0;
        MoveDirectionL = 0;

    }

    // Update is called once per frame
    void Update()
    {	
		// With Define.PLAYONE_MODE set, CpuLeft and CpuRight drive the bars while
		// Scene_Main.nowAttackPlayer is true. Otherwise both states read touches, split at y =
		// 667.
		if ( Define.PLAYONE_MODE )
		{
			if ( SpecMode == 0 )
			{
		        // Effects follow the bar heights from the last frame, because the bars move later
		        // in this Update. The -0.1 threshold switches them on just before a bar reaches
		        // the 0 stop, and they stay on while it sits there.
		        if ( LeftParent.transform.localPosition.y >= -0.1f)
		        {
					Effect[ 1 ].SetActive( true );
					Effect[ 3 ].SetActive( true );
				}
				else
				{
					Effect[ 1 ].SetActive( false );
					Effect[ 3 ].SetActive( false );
				}
		
		        if ( RightParent.transform.localPosition.y >= -0.1f)
		        {
					Effect[ 0 ].SetActive( true );
					Effect[ 2 ].SetActive( true );
				}
				else
				{
					Effect[ 0 ].SetActive( false );
					Effect[ 2 ].SetActive( false );
				}
		
			}
			if ( !Scene_Main.nowAttackPlayer )
			{
		
		        // A touch left of x 375 resets LeftParent to rest and raises RightParent through
		        // the LeftTouch block below. A touch at exactly x 375 matches neither test and is
		        // ignored.
		        if ( TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0))
		        { 
		            if ( TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x < 375 )
		            {
		                // Ignored while a bar is rising, or when the last move came from this same
		                // side.
		                if (touchFlg == false && LeftTouch == false)
		                {
		                    touchFlg = true;
		                    LeftTouch = true;
		                    RightTouch = false;
		                    MoveDirectionL = 0;
		                    MoveDirectionR = 0;
		                    LeftParent.transform.localPosition = LeftPos;
		                }
		            }
		        }
		
		        if (TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0))
		        {
		            if (TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x > 375 )
		            {
		                if (touchFlg == false && RightTouch == false)
		                {
		                    touchFlg = true;
		                    RightTouch = true;
		                    LeftTouch = false;
		                    MoveDirectionR = 0;
		                    MoveDirectionL = 0;
		                    RightParent.transform.localPosition = RightPos;
		                }
		
		            }
		        }
		
		
		        // RightTouch raises LeftParent. Because y is tested before the step, the last
		        // rising frame can leave the bar up to one step above 0. The next frame sees y
		        // above 0, snaps it to exactly 0 and clears touchFlg, and the bar then stays up
		        // until a LeftTouch move resets it.
		        if (RightTouch == true && touchFlg == true)
		        {
		            if (LeftParent.transform.localPosition.y <= 0)
		            {
						// mCalcVector3 is overwritten whole from LeftPos before y is set, so
						// nothing from its earlier use carries into the new position.
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = LeftPos.y + MoveDirectionL;
		                // The step is added after the position is built, so the first frame of a
		                // move keeps the bar at rest height.
		                MoveDirectionL += speed * Time.deltaTime;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = 0.00f;
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
						
		                touchFlg = false;
						
		            }
		        }
		
		        // Mirror of the block above: LeftTouch raises RightParent from rest to the 0 stop.
		        if (LeftTouch == true && touchFlg == true)
		        {
		            if (RightParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = RightPos.y + MoveDirectionR;
		                MoveDirectionR += speed * Time.deltaTime;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = 0.00f;
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		
					}
				}
		    }
		    else
		    {
				
		        // CpuLeft ends up raising RightParent, just as a left-half touch does. Its flags
		        // change only after its delay, and mCpuWaitFlg keeps this test from starting
		        // another move meanwhile.
		        if (puck.gameObject.transform.localPosition.x > 0 && touchFlg == false && LeftTouch == false && !mCpuWaitFlg)
		            CpuLeft();
		
		        // At most one of the two tests passes per frame. The first one sets mCpuWaitFlg,
		        // and a puck at exactly x 0 starts no CPU move.
		        if (puck.gameObject.transform.localPosition.x < 0 && touchFlg == false && RightTouch == false && !mCpuWaitFlg)
		            CpuRight();
		
		        // A rise that started under the touch branch keeps going here after
		        // nowAttackPlayer changes.
		        if (RightTouch == true && touchFlg == true)
		        {
		            if (LeftParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = LeftPos.y + MoveDirectionL;
		                MoveDirectionL += speed * Time.deltaTime;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = 0.00f;
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		            }
		        }
		
		        if (LeftTouch == true && touchFlg == true)
		        {
		            if (RightParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = RightPos.y + MoveDirectionR;
		                MoveDirectionR += speed * Time.deltaTime;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = 0.00f;
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		            }
		        }
		    }
		
		}
		else
		{
			if ( SpecMode == 0 )
			{
		        if ( LeftParent.transform.localPosition.y >= -0.1f)
		        {
					Effect[ 1 ].SetActive( true );
					Effect[ 3 ].SetActive( true );
				}
				else
				{
					Effect[ 1 ].SetActive( false );
					Effect[ 3 ].SetActive( false );
				}
		
		        if ( RightParent.transform.localPosition.y >= -0.1f)
		        {
					Effect[ 0 ].SetActive( true );
					Effect[ 2 ].SetActive( true );
				}
				else
				{
					Effect[ 0 ].SetActive( false );
					Effect[ 2 ].SetActive( false );
				}
		
			}
			
			
			
			if ( !Scene_Main.nowAttackPlayer )
			{
		
		        // While nowAttackPlayer is false, only touches with y below 667 count, and they
		        // map to sides as in one-player play.
		        if ( TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0))
		        { 
		            if ( TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x < 375 )
		            {
		
		                // A touch at exactly y 667 passes neither this test nor the > 667 tests
		                // below, so it does nothing.
		                if(TouchManager.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y < 667)
		                {
		                    if (touchFlg == false && LeftTouch == false)
		                    {
		                        touchFlg = true;
		                        LeftTouch = true;
		                        RightTouch = false;
		                        MoveDirectionL = 0;
		                        MoveDirectionR = 0;
		                        LeftParent.transform.localPosition = LeftPos;
		                    }
		                }
		            }
		        }
		
		        if (TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0))
		        {
		            if (TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x > 375)
		            {
		                if (TouchManager.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y < 667)
		                {
		                    if (touchFlg == false && RightTouch == false)
		                    {
		                        touchFlg = true;
		                        RightTouch = true;
		                        LeftTouch = false;
		                        MoveDirectionR = 0;
		                        MoveDirectionL = 0;
		                        RightParent.transform.localPosition = RightPos;
		                    }
		                }
		            }
		        }
		
		                   
		        if (RightTouch == true && touchFlg == true)
		        {
		            if (LeftParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = LeftPos.y + MoveDirectionL;
		
		
		                MoveDirectionL += speed * Time.deltaTime;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = 0.00f;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		            }

				}

		        if (LeftTouch == true && touchFlg == true)
		        {
		            if (RightParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = RightPos.y + MoveDirectionR;
		
		
		                MoveDirectionR += speed * Time.deltaTime;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;		
				
		            }
		            else
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = 0.00f;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		
		            }
		        }
		    }
		    else
		    {

		        // While nowAttackPlayer is true, only touches with y above 667 count, and the
		        // sides are swapped. x below 375 sets RightTouch and raises LeftParent; x above
		        // 375 sets LeftTouch and raises RightParent.
		        if (TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0) == true )
		        {
		            if (TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x < 375 )
		            {
		                if (TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).y > 667 )
		                {
		                    if (touchFlg == false && RightTouch == false)
		                    {
		                        touchFlg = true;
		                        RightTouch = true;
		                        LeftTouch = false;
		                        MoveDirectionR = 0;
		                        MoveDirectionL = 0;
		                        RightParent.transform.localPosition = RightPos;
		                    }
		                }
		            }
		        }
		
		        if (TouchManager.Instance.CheckTouchFlg( TouchManager.TOUCH_TYPE.DOWN,0) == true )
		        {
		            if (TouchManager.Instance.GetTouchPnt( TouchManager.TOUCH_TYPE.DOWN, 0).x > 375)
		            {
						if (TouchManager.Instance.GetTouchPnt(TouchManager.TOUCH_TYPE.DOWN, 0).y > 667)
		                {
		                    if (touchFlg == false && LeftTouch == false)
		                    {
		                        touchFlg = true;
		                        LeftTouch = true;
		                        RightTouch = false;
		                        MoveDirectionR = 0;
		                        MoveDirectionL = 0;
		                        LeftParent.transform.localPosition = LeftPos;
		                    }
		                }
		            }
		        }

			
		        if (RightTouch == true && touchFlg == true)
		        {
		            if (LeftParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = LeftPos.y + MoveDirectionL;
		
		
		                MoveDirectionL += speed * Time.deltaTime;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = LeftPos;
						CalcManager.mCalcVector3.y = 0.00f;
		
		                LeftParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		
		            }
		        }

		        if (LeftTouch == true && touchFlg == true)
		        {
		            if (RightParent.transform.localPosition.y <= 0)
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = RightPos.y + MoveDirectionR;
		
		
		                MoveDirectionR += speed * Time.deltaTime;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		
		            }
		            else
		            {
						CalcManager.mCalcVector3 = RightPos;
						CalcManager.mCalcVector3.y = 0.00f;
		
		                RightParent.transform.localPosition = CalcManager.mCalcVector3;
		                touchFlg = false;
		
		            }
		        }
		    }


		}
		
    }





    public void CpuLeft()
	{
		mCpuWaitFlg = true;
		StartCoroutine( _CpuLeft() );
	}
	
	/// <summary>
	/// The CPU waits 0.2–0.7 s in EASY_MODE and 0.1–0.5 s otherwise. The flags are set after the
	/// wait.
	/// </summary>
	IEnumerator _CpuLeft()
	{
		// Define.EASY_MODE is read when the coroutine starts, not when the wait ends.
		if ( Define.EASY_MODE )
			yield return new WaitForSeconds ( UnityEngine.Random.Range( 0.2f, 0.7f ) );
		else
			yield return new WaitForSeconds ( UnityEngine.Random.Range( 0.1f, 0.5f ) );

        // The flags are set even if nowAttackPlayer changed during the wait, so the move still
        // runs, because every branch of Update has the movement blocks.
        mCpuWaitFlg = false;
        touchFlg = true;
        LeftTouch = true;
        RightTouch = false;
        MoveDirectionL = 0;
        MoveDirectionR = 0;
        LeftParent.transform.localPosition = LeftPos;

	}
	
	public void CpuRight()
	{
		mCpuWaitFlg = true;
		StartCoroutine( _CpuRight() );
	}
	
	/// <summary>
	/// Uses the same random delay as _CpuLeft, then acts like a right-half touch: it resets
	/// RightParent so Update raises LeftParent.
	/// </summary>
	IEnumerator _CpuRight()
	{
		if ( Define.EASY_MODE )
			yield return new WaitForSeconds ( UnityEngine.Random.Range( 0.2f, 0.7f ) );
		else
			yield return new WaitForSeconds ( UnityEngine.Random.Range( 0.1f, 0.5f ) );

        mCpuWaitFlg = false;
        touchFlg = true;
        RightTouch = true;
        LeftTouch = false;
        MoveDirectionR = 0;
        MoveDirectionL = 0;
        RightParent.transform.localPosition = RightPos;

	}


	/// <summary>
	/// Both branches add one, so each MyPack contact raises mBreakFlg: 0 to 1 on the first, 1 to 2
	/// on the second, and so on.
	/// </summary>
	public void OnCollisionEnter ( Collision col )
	{
		if ( col.gameObject.tag == "MyPack" )
		{
			if ( mBreakFlg == 0 )
			{
				mBreakFlg ++;
			}
			else
			if ( mBreakFlg >= 1 )
			{
				mBreakFlg ++;
			}
		}
	}
	
	public void OnCollisionExit ( Collision col )
	{
		if ( col.gameObject.tag == "MyPack" )
		{
			// Only the exit from the first contact since CrystalReset plays the sound. Later exits
			// see 2 or more and stay silent, and an exit with no counted enter sees 0.
			if ( mBreakFlg == 1 )
			{
				SingletonCustom< AudioManager>.Instance.SePlay( AudioManager.SE_INDEX.BB_CRYSTAL_HIT );
			}
		}
	}

	/// <summary>
	/// Shows index 0 and hides index 1 of both crystals, makes both colliders solid, and zeroes
	/// mBreakFlg so the next puck contact sounds again.
	/// </summary>
	public void CrystalReset()
	{
		RightCrystal[ 0 ].SetActive( true );
		RightCrystal[ 1 ].SetActive( false );

		LeftCrystal[ 0 ].SetActive( true );
		LeftCrystal[ 1 ].SetActive( false );

		mCollider[ 0 ].isTrigger = false;
		mCollider[ 1 ].isTrigger = false;
		
		mBreakFlg = 0;
	}
	
}
