/*
 * Animates the failed result on enable by moving mMoveObj from the anchor's world Y to its current
 * position over MOVE_TIME with a bounce ease. The stage-select and retry buttons change scene
 * unless a fade is running.
 */
using UnityEngine;

public class ResultFailedManager : MonoBehaviour {

	public GameObject	mMoveObj;
	public Transform	mMoveAnchor;
	public float MOVE_TIME = 2.0f;
	
	public void OnEnable(){
		// MoveFrom starts at the anchor's Y and ends where the object already stands, so the
		// object's scene position is where it comes to rest.
		iTween.MoveFrom(mMoveObj, iTween.Hash(
			iTween.PARAM_LIST.Y, mMoveAnchor.position.y,
			iTween.PARAM_LIST.TIME, MOVE_TIME,
			iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBounce
			));

		Debug.Log("ResultFailedManager");
	}

	// ステージセレクトボタンイベント
	public void ClickSteseleButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }		// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.STAGE_SELECT, LoadingManager.FADE_TYPE.OUT);
	}

	// リトライボタンイベント
	public void ClickRetryButton()
	{
		if (SingletonCustom<SceneManager>.Instance.GetFadeFlg()) { return; }			// フェード中は無視
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.MAIN, LoadingManager.FADE_TYPE.OUT);
	}
}
