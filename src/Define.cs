/*
 * Gathers the game's shared constants: physics layer numbers, GameObject tag strings, preference
 * key names, camera sizes and zero-padding format strings. It also holds writable static mode
 * switches and a check of the device language. Every member is static, so callers read them
 * through the class name and never need a Define instance in a scene.
 */
using UnityEngine;

public class Define : MonoBehaviour
{
    //-------------------　@スクリプトで使用する定数の宣言　@-------------

    //レビュー促すバージョン
    public static int REVIEW_VERSION_NO = 0;

    //マップの数
    public static readonly int AREA_NUM = 3;
    //地形の数
    public static readonly int STAGE_NUM = 30;
    //次のエリアを開くために必要なスターの数
    public static readonly int NEXT_OPEN_NEED_STAR = 60;
    //オブジェクトレイヤー
    public static readonly int LAYER_OBJECT = 11;
    //自分のパックのレイヤー
    public static readonly int LAYER_MY_PACK = 12;
    //ターゲットパックのレイヤー
    public static readonly int LAYER_TARGET_PACK = 13;
    //不可侵領域のレイヤー
    public static readonly int LAYER_NONINTERVENTION = 14;
    //バンパーのレイヤー
    public static readonly int LAYER_BUMPER = 15;
    //ストックパックのレイヤー
    public static readonly int LAYER_STOCK_PACK = 16;
    //グランドレイヤー
    public static readonly int LAYER_FIELD_MILLER = 17;
    //グランドレイヤー
    public static readonly int LAYER_FIELD = 18;
    //タグ（ゴール判定）
    public const string TAG_GOAL_CHECK = "GoalCheck";
    //タグ（ストックパック）
    public const string TAG_STOCK_PACK = "StockPack";
    //タグ（フィールド）
    public const string TAG_FIELD = "Field";
    //タグ（減速するゾーン）
    public const string TAG_SLOWDOWN_CHECK = "SlowdownCheck";
    //タグ（バック後に報酬パックに動かす板）
    public const string TAG_TARGET_PACK = "TargetPack";
    //タグ（フィールド外の壁）
    public const string TAG_FIELD_WALL = "FieldWall";
    //タグ（バンパー）
    public const string TAG_BUMPER = "Bumper";
    //タグ（プレイヤーパック）
    public const string TAG_MY_PACK = "MyPack";
    //タグ（ワープゾーン）
    public const string TAG_WARP_ZONE = "WarpZone";
    //タグ（トンネル）
    public const string TAG_TUNNEL_CHECK = "TunnelCheck";
    //タグ（曲線柵パック）
    public const string TAG_CURVE = "Curve";
    //タグ（スティック）
    public const string TAG_SWINGSTOP = "swingstop";
    /// <summary>
    /// Tag comparison in Unity is exact and case-sensitive, so these lowercase values must match
    /// the Tag Manager entries character for character.
    /// </summary>
    public const string TAG_SWING = "swing";
    public const string TAG_BAT = "bat";
    //タグ（ラインの外の落とし穴）
    public const string TAG_OUT_HOLE = "OutHole";
    //タグ（ストライクゾーン）
    public const string TAG_STRIKE_ZONE = "StrikeZone";
    //タグ（ボールゾーン）
    public const string TAG_BALL_ZONE = "BallZone";
    public const string TAG_FOULZONE = "FoulZone";
    //タグ（1塁打）
    public const string TAG_ONEBASEHIT = "OneBaseHit";
    //タグ（2塁打）
    public const string TAG_TWOBASEHIT = "TwoBaseHit";
    //タグ（3塁打）
    public const string TAG_THREEBASEHIT = "ThreeBaseHit";
    //タグ（ネオンエフェクト）
    public const string TAG_NEONEFFECT = "NeonEffect";
    public const string TAG_RESET = "Reset";
    //タグ（ホームラン）
    public const string TAG_HOMERUN = "HomeRun";
    public const string SAVE_REVIEW_FLG ="SAVE_REVIEW_FLG";
    public const string SAVE_REVIEW_COUNT = "SAVE_REVIEW_COUNT";

    public const float BGM_VOLUME = 1.0f;

    //カメラのサイズ
    public static readonly float CAMERA_DEF_SIZE = 60.0f;
    public static readonly float CAMERA_MAX_SIZE = 5.0f;
    public static readonly float CAMERA_MIN_SIZE = 2.5f;

    //FormatType
    public static readonly string FORMAT_ZERO_1 = "{0:0}";
    /// <summary>
    /// Composite format strings: each 0 is a digit place, so string.Format(FORMAT_ZERO_3, 7) gives
    /// "007". Longer numbers are not cut, and {0:0} rounds a float such as 2.6 to "3".
    /// </summary>
    public static readonly string FORMAT_ZERO_2 = "{0:00}";
    public static readonly string FORMAT_ZERO_3 = "{0:000}";
    public static readonly string FORMAT_ZERO_4 = "{0:0000}";

    public const string PLAY_HAND = "PlayHand";
    public const string VOICE_FLG = "Voice_Flg";
    public const string PLAY_DASEKI = "PlayDaseki";
    public const string ONE_HELP = "ONE_HELP";

    //クリスタルで語尾切り替え用文字列
    //_englishだったら英語版
    public static string TEXTURE_ENGLISH_NAME = "_english";
    //3面申請してるだけどイラストの野球場にします
    public static bool TEXTURE_BASEBALL_FIELD = true;
    //4面申請してるだけどイラストの野球場にします
    public static bool TEXTURE_BLACK_FIELD = true;
    //1回モード
    public static bool PLAYONE_MODE = true;
    //easyモード
    public static bool EASY_MODE = true;
    public static bool ORDER_FIRST = true;

    public static bool IsEnglishLanguage()
    {
        // Application.systemLanguage is an enum, so ToString yields its member name, which is
        // compared with "Japanese".
        var _currentLanguage = Application.systemLanguage.ToString();
        // Every other language, Unknown included, counts as English; only a Japanese device
        // returns false.
        if(_currentLanguage != "Japanese")
        {
            return true;
        }
        return false;
    }
}
