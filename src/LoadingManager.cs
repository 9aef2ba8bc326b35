using UnityEngine;
using System.Collections;

/// <summary>
/// The fade between screens. GetFadeFlg is true from STATE_FADE until the fade-in ends. With a
/// scene change, the end of the fade-out destroys the screen left, waits a frame for Destroy to
/// take effect, loads the next screen, lifts the pause and fades in.
/// </summary>
public class LoadingManager : MonoBehaviour
{
	public enum FADE_TYPE
	{
		IN,
		OUT,
	}

	private const float FADE_TIME = 0.5f;

	private bool mFadeFlg;

	public void STATE_FADE(FADE_TYPE _type, bool _sceneChange)
	{
		mFadeFlg = true;
		StartCoroutine(_Fade(_type, _sceneChange));
	}

	private IEnumerator _Fade(FADE_TYPE _type, bool _sceneChange)
	{
		// フェードアウト
		if (_type == FADE_TYPE.OUT)
		{
			yield return new WaitForSeconds(FADE_TIME);
		}

		if (_sceneChange)
		{
			SingletonCustom<SceneManager>.Instance.DestroyScene();
			yield return null;
			SingletonCustom<SceneManager>.Instance.LoadScene();
			StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.NONE);
		}

		// フェードイン
		yield return new WaitForSeconds(FADE_TIME);
		mFadeFlg = false;
	}

	public bool GetFadeFlg()
	{
		return mFadeFlg;
	}
}
