/*
 * Times a particle effect from its own clock. StateTime advances by Time.deltaTime in FixedUpdate;
 * each entry of particles is activated when StateTime reaches its startTime and stopped at its
 * stopTime; the whole GameObject is destroyed once DestroyTime is reached. Colour presets are
 * chosen in Awake from colorProperty and, when ColorChange is on, applied to every particle's
 * start colour in Start. EffectSprite, TrailScript and tornadoScript read StateTime to follow the
 * same clock.
 */
using UnityEngine;

public class EffectTemplate : MonoBehaviour 
{
	//オブジェクトの状態遷移定数
	//初期状態状態
	private const int STATE_START	= 0;
	//2番目の状態
	private const int STATE_NEXT1	= 1;
	//3番目の状態
	private const int STATE_NEXT2	= 2;
	//4番目の状態
	private const int STATE_NEXT3	= 3;

	//エフェクト時間が終了
	private const int STATE_END		= 6;

	//破壊状態（削除）
	private const int STATE_DESTROY	= 7;

	//色を変えるかどうか
	public bool ColorChange;
	//色の指定ステータス
	public int colorProperty;
	public float DestroyTime = 4.0f;
	
	//色の強さ現在地
	//R
	public float colorR = 0.0f;
	//G
	public float colorG = 0.0f;
	//B
	public float colorB = 0.0f;
	
	//状態管理用
	private int State = 0;

	public ParticleSystem[] particles = new ParticleSystem[0];
	/// <summary>
	/// These are indexed in step with particles, so they and the flag arrays must be at least as
	/// long as particles. They have five slots by default, so more than five particles needs larger
	/// arrays.
	/// </summary>
	public float[] startTime = new float[5];
	public float[] stopTime = new float[5];
    
    //パーティクル再生開始したかどうか
	private int[] startFlg = new int[5];
    //パーティクルが終了したかどうか
	private int[] stopFlg = new int[5];

	//時間測定用
	public float StateTime = 0;

	private int i = 0;

    private void Awake()
	{
		colorChanger();
	}
	
	//起動時処理
	private void Start()
    {
       // Every particle starts inactive so FixedUpdate can enable it at its startTime. When the
       // colour is changed, alpha keeps the prefab's own value while RGB is replaced.
       for (i = 0; i <= particles.Length - 1 && particles.Length > 0; i++)
        {
            //パーティクル表示オフ
            particles[i].gameObject.SetActive(false);
            //色を変える場合
            if (ColorChange)
            {
                particles[i].startColor = new Vector4(colorR, colorG, colorB, particles[i].startColor.a);
            }
            startFlg[i] = 0;
            stopFlg[i] = 0;

        }
   
        StateTime = 0;
    }

	private void FixedUpdate()
    {
        // Destroy takes effect after the current frame, so the loop below still runs once more on
        // this step.
        if (StateTime >= DestroyTime)
        {
            Destroy(this.gameObject);
        }

        // The flags make each start and stop happen once. For example, with startTime 0.5 and
        // stopTime 2.0, a particle is enabled on the first step where StateTime is at least 0.5,
        // and Stop is called once when it is at least 2.0.
        for (i = 0; i <= particles.Length - 1 && particles.Length > 0; i++)
        {
        
			if(StateTime >= startTime[i] && startFlg[i] == 0 )
			{
				particles[i].gameObject.SetActive(true);
				startFlg[i] = 1;
			}

			if(StateTime >= stopTime[i] && stopFlg[i] == 0 )
			{
                particles[i].Stop();
				stopFlg[i] = 1;
			}

		}
		//計測時間を追加
		StateTime += Time.deltaTime;
    }
	
	//決められた色の強さを返す処理
	private void colorChanger()
	{
		//色ステータスの数で分岐
		switch (colorProperty)
		{
			//１番（RED）
		case 0:
			colorR = 1.0f;
			colorG = 0.31f;
			colorB = 0.31f;
			break;

			//２番（PURPLE）
		case 1:
			colorR = 0.52f;
			colorG = 0.9f;
			colorB = 1.0f;
			break;

			//３番（GREEN）
		case 2:
			//R = 120 G = 255 B = 150
			colorR = 0.47f;
			colorG = 1.0f;
			colorB = 0.58f;
			break;

			//４番（WHITE）
		case 3:
			//R = 255 G = 255 B = 255
			colorR = 1.0f;
			colorG = 1.0f;
			colorB = 1.0f;
			break;

			//５番（BLACK）
		case 4:
			//R = 26 G = 26 B = 26
			colorR = 0.1f;
			colorG = 0.1f;
			colorB = 0.1f;
			break;

			//６番（GOLD）
		case 5:
			//R = 254 G = 246 B = 127
			colorR = 1.0f;
			colorG = 1.0f;
			colorB = 0.5f;
			break;

			//７番（BLUE）
		case 6:
			//R = 192 G = 95 B = 255
			colorR = 0.75f;
			colorG = 0.37f;
			colorB = 1.0f;
			break;
		}
	}


    //エフェクト再生終了
    public void Stop()
    {
        // Stops every particle without deactivating or destroying anything. FixedUpdate keeps
        // running and still destroys the object at DestroyTime.
        for (int count = 0; count < particles.Length; count++)
        {
            particles[count].Stop();
        }
    }
}
