/*
 * Moves, rotates and scales its transform each frame by fixed per-frame steps, choosing one of
 * three step sets from the elapsed time of the EffectTemplate on Leader. Nothing happens until
 * that time reaches startFrame. The phase then moves from the first set to the second at
 * firstTime, and to the third at secondTime, and the third set runs until the object is gone. The
 * steps are added per frame and are not scaled by deltaTime, so the motion depends on frame rate.
 */
using UnityEngine;

public class EffectSprite : MonoBehaviour 
{
	//全体共通
	public bool ColorNotChange = false;

    private float nowTime = 0.0f;

	public GameObject Leader;
    //どこの生成から速度変更を開始するか？
    public float startFrame = 0;

	//SP01フェイズ
	//座標
	public Vector3 PositionsSP01;
	//回転
	public Vector3 RotatesSP01;
	//大きさ
	public Vector3 ScalesSP01;

    //SP02フェイズ
    public Vector3 PositionsSP02;
    public Vector3 RotatesSP02;
    public Vector3 ScalesSP02;

    //SP03フェイズ
    public Vector3 PositionsSP03;
    public Vector3 RotatesSP03;
    public Vector3 ScalesSP03;

	//透明度加算値
	public float AlphaSpeed = 0.1f;
	//最大の透明度
	public float AlphaMax = 1.0f;
	//透明度現在地
	private float nowAlpha = 0.0f;

	//消滅までにかかる時間
	public float AlphaMinusTime = 1.5f;
	//消滅中、透明度減算値
	public float AlphaMinusSpeed = 0.2f;

	//色の強さ代入
	private float ScolorR = 0.0f;
	private float ScolorG = 0.0f;
	private float ScolorB = 0.0f;

	//Leaderスクリプト格納用
	private EffectTemplate LeaderLoot;

	//時間区別用
	//フェーズ時間
	public float firstTime = 0.5f;
	public float secondTime  = 1.5f;
	public float thirdTime = 2.5f;
	
	//状態
	private int stateTime = 0;
	//状態管理用
	private int state = 0;

	//状態定数
	//スタート中
	private const int STATE_START = 0;
	//消えるまでのアルファ上昇値（跳び跳びの場合）
	private const int ALPHA_MAX = 1;
	//消えるまでのアルファ
	private const int ALPHA_DOWN = 2;

	//一段階目の時間
	private const int FIRST_TIME = 0;
	//二段階目の時間
	private const int SECOND_TIME = 1;
	//三段階目の時間
	private const int THIRD_TIME = 2;

    private void Start()
    {
        state = STATE_START;
        stateTime = FIRST_TIME;

        nowAlpha = 0.0f;
    }

    /*******************************
	 * 
	 * 時間帯別処理を行う。
	 * 
	 *******************************/
	private void Update()
	{
		// GetComponent is looked up on every check, so Leader must carry an EffectTemplate for
		// this to run.
		if (Leader.GetComponent<EffectTemplate>().StateTime >= startFrame)
		{
			switch (stateTime)
			{
			case 0:
				// The phase switches on the frame the threshold is crossed, but that frame still
				// applies the current phase's step. The new step set starts on the next frame.
				if (Leader.GetComponent<EffectTemplate>().StateTime >= firstTime)
				{
					stateTime = SECOND_TIME;
				}
				this.transform.localPosition += PositionsSP01;
				// eulerAngles is the world-space rotation, unlike localPosition and localScale.
				this.transform.eulerAngles += RotatesSP01; 
				this.transform.localScale += ScalesSP01;
				break;
			
			case 1:
				if (Leader.GetComponent<EffectTemplate>().StateTime >= secondTime)
				{
					stateTime = THIRD_TIME;
				}
				this.transform.localPosition += PositionsSP02;
				this.transform.eulerAngles += RotatesSP02; 
				this.transform.localScale += ScalesSP02;
				break;
			
				//EffectTemplateが消えるまで
			case 2:
				this.transform.localPosition += PositionsSP03;
				this.transform.eulerAngles += RotatesSP03; 
				this.transform.localScale += ScalesSP03;
				break;
			}
		}
	}
}
