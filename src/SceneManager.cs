/*
 * Keeps one instantiated root object per scene type under this object and switches between them
 * behind a LoadingManager fade. Start loads every scene prefab from Resources through the name
 * table and shows the title scene. NextScene only records the target and starts the fade, and the
 * switch itself is made by DestroyScene and then LoadScene. Scenes that are left are deactivated
 * and reused, except the main scene, which is destroyed so that its assets can be freed.
 */
using UnityEngine;

public class SceneManager : SingletonCustom<SceneManager>
{
	public enum SCENE_TYPE
	{
		TITLE,
		STAGE_SELECT,
		MAIN,
		RANKING,
		PUCK_SELECT,

		MAX,
	};

	public LoadingManager mLoadingManager;
	
	private SCENE_TYPE mPastScene;
	private SCENE_TYPE mNowScene;
	private SCENE_TYPE mNextScene;
	
	private GameObject[] mSceneObjectPref;
	private GameObject[] mSceneObject;

	
	/// <summary>
	/// Indexed by SCENE_TYPE, so the entries must follow the enum order; MAX only sizes the arrays
	/// and has no name.
	/// </summary>
	private string[] LOAD_SCENE_NAME = {
										"Scene_Title",
										"Scene_StageSelect",
										"Scene_Main",
										"Scene_Ranking",
										"Scene_PuckSelect",
	};

	// Use this for initialization
	void Start ()
	{
		mSceneObject = new GameObject[(int)SCENE_TYPE.MAX];
		mSceneObjectPref = new GameObject[(int)SCENE_TYPE.MAX];

		mPastScene = mNowScene = mNextScene = SCENE_TYPE.TITLE;

		SingletonCustom<GlobalCameraManager>.Instance.SetInit(Screen.width, Screen.height);

		for(int i=0; i<mSceneObjectPref.Length; ++i)
		{
			mSceneObjectPref[i] = (GameObject)Resources.Load(LOAD_SCENE_NAME[i]);
		}

		mSceneObject[(int)mNowScene] = Instantiate(mSceneObjectPref[(int)mNowScene], transform.position, Quaternion.identity, transform);

		mLoadingManager.STATE_FADE(LoadingManager.FADE_TYPE.IN, false);
	}

	void Update()
	{
		if(mLoadingManager.GetFadeFlg())
		{
			return;
		}

		// Escape quits from every scene except MAIN, and never while a fade is running.
		if(Input.GetKeyDown(KeyCode.Escape) && mNowScene != SCENE_TYPE.MAIN)
		{
			Application.Quit();
		}
	}

	// シーン切り替え
	public void NextScene(SCENE_TYPE _scene, LoadingManager.FADE_TYPE _type = LoadingManager.FADE_TYPE.OUT)
	{
		if(mLoadingManager.GetFadeFlg())
		{
			return;
		}
		
		// フェードが終わったら次のシーンに移る
		// フェードが終わったらDestroyScene()、LoadScene()の順番に動くことを保証します
		mNextScene = _scene;
		mLoadingManager.STATE_FADE(_type, true);
		
		// Game-level pause is set as the fade starts, so the scene stops taking input while it is
		// being left.
		StateBaseClass.SetPauseFlg(StateBaseClass.PAUSE_LEVEL.GAME);
	}
	
	// シーン破棄
	public void DestroyScene(SCENE_TYPE _scene = SCENE_TYPE.MAX)
	{
		if(mSceneObject[(int)mNowScene] != null)
		{
			// The main scene is destroyed rather than hidden, so the next LoadScene of it
			// instantiates a fresh copy; unloading and collecting then release what it used.
			if(mNowScene == SCENE_TYPE.MAIN)
			{
				Destroy(mSceneObject[(int)mNowScene]);
				mSceneObject[(int)mNowScene] = null;
				
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
			}
			else
			{
				mSceneObject[(int)mNowScene].SetActive(false);
			}
		}
	}
	
	// シーン読み込み
	public void LoadScene(SCENE_TYPE _scene = SCENE_TYPE.MAX)
	{
		// MAX stands for no argument and falls back to the scene recorded by NextScene.
		if(_scene == SCENE_TYPE.MAX)
		{
			_scene = mNextScene;
		}

		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.TOP, false);
		AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
		AdManager.Instance.ShowRectangle(false);
		
		// A scene hidden by DestroyScene comes back with its state intact; only scenes never made,
		// or destroyed, are instantiated again.
		if(mSceneObject[(int)_scene] != null)
		{
			mSceneObject[(int)_scene].SetActive(true);
		}
		else
		{
			mSceneObject[(int)_scene] = Instantiate(mSceneObjectPref[(int)_scene], transform.position, Quaternion.identity, transform);
		}
		
		// The scene being left is kept as the previous one before mNowScene moves on.
		mPastScene = mNowScene;
		// Records the scene just shown, which is mNextScene unless another one was passed.
		mNowScene = _scene;
	}

	public void ApplicationQuit()
	{
		Debug.Log("ApplicationQuit");
	}
	
	public bool GetFadeFlg()
	{
		return mLoadingManager.GetFadeFlg();
	}

	public bool CheckNowScene(SCENE_TYPE _scene)
	{
		return mNowScene == _scene;
	}
}
