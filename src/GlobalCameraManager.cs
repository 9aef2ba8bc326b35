/*
 * Fits the 750x1334 portrait layout into the real screen by working out a centred,
 * aspect-preserving viewport rect in normalized units. Cameras take this rect through
 * SetCameraGlobalRect, and the resulting game width and height go to AdManager. SetInit runs the
 * calculation once and ignores later calls; until then the stored rect is a zero-size Rect. The
 * window size getters instead measure the world-space gap between two anchor transforms.
 */
using UnityEngine;

public class GlobalCameraManager : SingletonCustom<GlobalCameraManager>
{
    private static readonly Vector2 STANDARD_RESOLUTION = new Vector2( 750f, 1334f );

    private int mScreenWidth;
    private int mScreenHeight;

    private bool mSreenInitFlg;

    private Rect mGlobalRect;

    public Transform mLeftBottomAnchor;
    public Transform mRightTopAnchor;

    public bool SHOW_WINDOW_SIZE;
    public tk2dTextMesh mWindowWidthText;
    public tk2dTextMesh mWindowHeightText;

	public tk2dCamera mMainCamera;

    public void Awake()
    {
        if(SHOW_WINDOW_SIZE == true)
        {
            mWindowWidthText.gameObject.SetActive( true );
            mWindowHeightText.gameObject.SetActive( true );

            mWindowWidthText.text = "Width   : " + GetWindowWidth();
            mWindowHeightText.text = "Height : " + GetWindowHeight();
        }
    }


    public void SetInit( int _width, int _heiht )
    {
        if( mSreenInitFlg == true )
        {
            return;
        }

        mScreenWidth = _width;
        mScreenHeight = _heiht;

        mSreenInitFlg = true;

        ViewSetting();
    }

    private void ViewSetting()
    {
        mGlobalRect = new Rect( 0f, 0f, 1f, 1f );

        // 基本比率を算出
        float ratioWidth  = mScreenWidth  / STANDARD_RESOLUTION.x;
        float ratioHeight = mScreenHeight / STANDARD_RESOLUTION.y;
        // 基本比率から実際の比率値を算出
        float ratio   = ratioWidth <= ratioHeight ? ratioWidth : ratioHeight;
        // 基本比率から、ゲーム内で使用する解像度を生成、また比率を計算 例:3:4のとき 960x1280
        float gameWidth  = STANDARD_RESOLUTION.x * ratio;
        float gameHeight = STANDARD_RESOLUTION.y * ratio;

        //使用解像度を求める固定値で割る
        float rectWidth  = gameWidth  / mScreenWidth;
        // The result is the share of the screen the game area covers. For example, a 1500x1334
        // screen gives ratios 2 and 1, and the smaller, 1, is kept. The game area is then
        // 750x1334, so the rect width is 0.5 and the height 1, and x becomes 0.25 to centre it.
        float rectHeight = gameHeight / mScreenHeight;

        // 比率の値から、ゲームのカメラのレクトに設定する新しいレクトを算出
        mGlobalRect = new Rect((1 - rectWidth) / 2, (1 - rectHeight) / 2, rectWidth, rectHeight);

        AdManager.SetGameScreenWidth( gameWidth );
        AdManager.SetGameScreenHeight( gameHeight );
    }

    public void SetCameraGlobalRect( Camera _camera )
    {
        _camera.rect = mGlobalRect;
    }

    public void SetGlobalRect( Rect _rect )
    {
        mGlobalRect = _rect;
    }

    public Rect GetGlobalRect()
    {
        return mGlobalRect;
    }

    public Vector3 GetWindowSize()
    {
        // Vector from the bottom-left anchor to the top-right one; its x and y match
        // GetWindowWidth and GetWindowHeight.
        return mRightTopAnchor.position - mLeftBottomAnchor.position;
    }

    public float GetWindowWidth()
    {
        return mRightTopAnchor.position.x - mLeftBottomAnchor.position.x;
    }

    public float GetWindowHeight()
    {
        return mRightTopAnchor.position.y - mLeftBottomAnchor.position.y;
    }

	public tk2dCamera GetMainCamera()
	{
		return mMainCamera;
	}
}
