/*
 * Swaps the neon sprites, and in the baseball-field branch also their positions and some
 * rotations, between two texture sets, then clears the neon objects and starts their patterns.
 * Init first saves each NeonChange element's scene-placed local position into BP_Pos. It then
 * picks sprites from BBNEON or BPNEON by index band, depending on Define.TEXTURE_BASEBALL_FIELD.
 * ResetNeon hides the arrow, bar, side bar, ball and homerun objects. Finally every NeonSet entry
 * starts the normal pattern and every NeonBase entry starts the none pattern.
 */
using UnityEngine;

public class NeonController : StateBaseClass
{
    public GameObject[] NeonArrow;          //ネオン：矢文字
    public GameObject[] NeonBar;            //ネオン：内野ブロック
    public GameObject[] NeonSideBar;        //ネオン：外野ブロック
    public GameObject[] NeonBall;           //ネオン：ボールランプ
    public GameObject[] NeonUp;             //ネオン：NEXTランプ
    public GameObject[] NeonHomerun;        //ネオン：ホームランランプ

    /// <summary>
    /// Each entry is started with Neon.pattern.normal at the end of Init.
    /// </summary>
    public Neon[] NeonSet;

    //ベース上のレーザー管理
    public Neon[] NeonBase;

    public GameObject[] Neon1B;             //ネオン：一塁Coneランプ
    public GameObject[] Neon2B;             //ネオン：二塁Coneランプ
    public GameObject[] Neon3B;             //ネオン：三塁Coneランプ
    public GameObject[] NeonHome;           //ネオン：本塁Coneランプ

    /// <summary>
    /// Init relies on the index bands 0–3, 4–7, 8–9, 10–13, 14–17 and 18–21; elements past index 21
    /// keep their sprite.
    /// </summary>
    public SpriteRenderer[] NeonChange;     //ネオンチェンジ用
    /// <summary>
    /// Sprite set for the baseball-field texture, read at indices 0 to 5, so it needs at least six
    /// entries.
    /// </summary>
    public Sprite[] BBNEON;
    /// <summary>
    /// Sprite set for the other texture, also read at indices 0 to 5.
    /// </summary>
    public Sprite[] BPNEON;

    /// <summary>
    /// Per-element local positions applied in the baseball-field branch; it must be at least as
    /// long as NeonChange.
    /// </summary>
    public Vector3[] BB_Pos;
    /// <summary>
    /// Filled by Init from the scene positions, so it must be at least as long as NeonChange or the
    /// first loop throws.
    /// </summary>
    public Vector3[] BP_Pos;

    /// <summary>
    /// 初期処理
    /// </summary>
	public override void Init()
	{
        // This runs before either branch moves anything, so BP_Pos holds the positions as placed
        // in the scene.
        for(int i = 0; i < NeonChange.Length; i++){BP_Pos[i] = NeonChange[i].transform.localPosition;}
        if (Define.TEXTURE_BASEBALL_FIELD)
		{
            // Each index gets one sprite by band; for example i = 12 falls in 10–13 and takes
            // BBNEON[3].
            for(int i = 0; i < NeonChange.Length; i++)
            {
                if (i < 4) {NeonChange[i].sprite = BBNEON[0];}                                  //ネオン：扇形
                if (i >= 4 && i < 8) {NeonChange[i].sprite = BBNEON[1];}                        //ネオン：一周
                if (i >= 8 && i < 10) {NeonChange[i].sprite = BBNEON[2];}                       //ネオン：矢印
                if (i >= 10 && i < 14) {NeonChange[i].sprite = BBNEON[3];}                      //ネオン：ボール
                if (i >= 14 && i < 18) {NeonChange[i].sprite = BBNEON[4];}                      //ネオン：BASEランプ
                if (i >= 18 && i < 22) {NeonChange[i].sprite = BBNEON[5];}                      //ネオン：UPランプ

                NeonChange[i].transform.localPosition = BB_Pos[i];
				
				// Only indices 14 to 21 get a new rotation; all others keep the rotation they were
				// placed with.
				switch (i)   //ベース上のネオン設置用
                {
                    case 14:             //ホームベース上ネオン
                        // An X angle of 90 is used in every case, with Y set to 40, 90 or 140
                        // depending on the index; CalcManager.mCalcVector3 is a shared scratch
                        // vector overwritten here.
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 40f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 15:             //ホームベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 140f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
                        break;
                    case 16:             //一塁ベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 90f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 17:             //二塁ベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 90f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 18:             //三塁ベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 90f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 19:             //ホームベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 90f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 20:             //ホームベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 40f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                    case 21:             //ホームベース上ネオン
                        CalcManager.mCalcVector3.x = 90f;
                        CalcManager.mCalcVector3.y = 140f;
                        CalcManager.mCalcVector3.z = 0.0f;
                        NeonChange[i].transform.localRotation = Quaternion.Euler(CalcManager.mCalcVector3);
						break;
                }
            }
        }
		else
		{
            // This branch changes sprites only; positions and rotations stay as placed.
            for(int i = 0; i < NeonChange.Length; i++)
            {
                 if (i < 4) {NeonChange[i].sprite = BPNEON[0];}                                  //ネオン：扇形
                 if (i >= 4 && i < 8) {NeonChange[i].sprite = BPNEON[1];}                        //ネオン：一周
                 if (i >= 8 && i < 10) {NeonChange[i].sprite = BPNEON[2];}                       //ネオン：矢印
                 if (i >= 10 && i < 14) {NeonChange[i].sprite = BPNEON[3];}                      //ネオン：ボール
                 if (i >= 14 && i < 18) {NeonChange[i].sprite = BPNEON[4];}                      //ネオン：BASEランプ
                 if (i >= 18 && i < 22) {NeonChange[i].sprite = BPNEON[5];}                      //ネオン：UPランプ
            }
		}

        // Runs after the sprites are set and before any pattern starts, so the arrow, bar, side
        // bar, ball and homerun objects begin hidden.
        ResetNeon();

        for (int i = 0; i < NeonSet.Length; i++)
        {
            NeonSet[i].NeonStart(Neon.pattern.normal);
        }

        for (int i = 0; i < NeonBase.Length; i++)
        {
            NeonBase[i].NeonStart(Neon.pattern.none);
        }
	}

    /// <summary>
    /// ネオンリセット
    /// </summary>
	public void ResetNeon()
	{
        // Deactivates the arrow, bar, side bar, ball and homerun objects; NeonUp and the cone-lamp
        // arrays are left unchanged.
        for (int i = 0; i < NeonArrow.Length; i++)
        {
            NeonArrow[i].SetActive(false);
        }
        for (int i = 0; i < NeonBar.Length; i++)
        {
            NeonBar[i].SetActive(false);
        }
        for (int i = 0; i < NeonSideBar.Length; i++)
        {
            NeonSideBar[i].SetActive(false);
        }
        for (int i = 0; i < NeonBall.Length; i++)
        {
            NeonBall[i].SetActive(false);
        }
        for (int i = 0; i < NeonHomerun.Length; i++)
        {
            NeonHomerun[i].SetActive(false);
        }
	}
}
