/*
 * Builds the game's scenes and screen prefabs in code and registers each builder with Engine under
 * a scene or prefab name. Each builder creates GameObjects, adds the scripts and wires the fields
 * those scripts read. Public fields are set directly, and serialized private fields are set by
 * reflection through SetPrivate. Register must run before Engine asks for any of these names. It
 * also calls RegisterSelect and RegisterMatch, which fill the rest of the registrations for this
 * partial class.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes and screen prefabs, built in code with only the objects and references the scripts
/// use. No art: every sprite is a blank placeholder.
/// </summary>
static partial class Scenes
{
	public static void Register()
	{
		// The loading scene holds one object with only its Scene_Loading script.
		Engine.RegisterScene("Scene_Loading", () => Build.Obj("Scene_Loading").Add<Scene_Loading>());
		// The name Scene_Main maps to BuildPersistent, so loading it creates the managers,
		// cameras, help and dialog objects.
		Engine.RegisterScene("Scene_Main", BuildPersistent);
		Engine.RegisterPrefab("Scene_Title", BuildTitle);
		RegisterSelect();
		RegisterMatch();
		// The files hold no class for the puck-select screen: it stays a blank placeholder.
		Engine.RegisterPrefab("Scene_PuckSelect", () => Build.Obj("Scene_PuckSelect"));
	}

	/// <summary>The scene that holds the objects that last the whole run.</summary>
	static void BuildPersistent()
	{
		GameObject sceneObj = Build.Obj("SceneManager");
		SceneManager scene = sceneObj.Add<SceneManager>();
		// LoadingManager sits on the same object as SceneManager and is handed to it through
		// mLoadingManager.
		scene.mLoadingManager = sceneObj.Add<LoadingManager>();

		GameObject audioObj = Build.Obj("AudioManager");
		AudioManager audio = audioObj.Add<AudioManager>();
		// Each array gets one child per enum value below MAX_NUM, so an array index equals the
		// enum value it plays.
		audio.mBgmObjs = AudioObjects<AudioManager.BGM_INDEX>(audioObj, (int)AudioManager.BGM_INDEX.MAX_NUM);
		audio.mSeObjs = AudioObjects<AudioManager.SE_INDEX>(audioObj, (int)AudioManager.SE_INDEX.MAX_NUM);

		AdManager ad = Build.Obj("AdManager").Add<AdManager>();
		ad.I_MOBILE_PUBLISHER_ID = "imobile-publisher";
		ad.I_MOBILE_MEDIA_ID = "imobile-media";
		ad.I_MOBILE_SPOT_IN_ID_0 = "imobile-spot-in-0";
		ad.I_MOBILE_SPOT_IN_ID_1 = "imobile-spot-in-1";
		ad.I_MOBILE_SPOT_BANNER_TOP_ID = "imobile-banner-top";
		ad.I_MOBILE_SPOT_BANNER_BOTTOM_ID = "imobile-banner-bottom";
		ad.I_MOBILE_RECTANGLE_ID = "imobile-rectangle";
		ad.I_MOBILE_TEXTPOPUP_ID = "imobile-text-popup";
		ad.I_MOBILE_PERCENTAGE = 100;
		ad.ADMOB_AD_TOP_ID = "admob-top";
		ad.ADMOB_AD_BOTTOM_ID = "admob-bottom";
		ad.ADMOB_AD_INTERSTITIAL_ID = "admob-interstitial";
		ad.ADMOB_AD_RECTANGLE_ID = "admob-rectangle";
		ad.ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 100;
		ad.ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 100;

		BillingManager billing = Build.Obj("BillingManager").Add<BillingManager>();
		billing.PointPrefsKey = "ShopPoint";
		// A single purchase is defined: SKU point_100 adds 100 points to the prefs key named by
		// PointPrefsKey.
		billing.mBillingSettings = new[] { new BillingManager.BillingSetting { SKU = "point_100", GetPoint = 100 } };

		Build.Obj("TouchManager").Add<TouchManager>();

		GameObject cameraObj = Build.Obj("GlobalCameraManager");
		GlobalCameraManager cameras = cameraObj.Add<GlobalCameraManager>();
		GameObject mainCamera = Build.Obj("MainCamera", cameraObj);
		// An orthographic size of 667 makes the view 1334 units tall, centred at y 667. The
		// anchors at (0, 0) and (750, 1334) mark the corners of a 750 by 1334 area centred on the
		// camera.
		mainCamera.transform.position = new Vector3(375f, 667f, -10f);
		Camera camera2d = mainCamera.Add<Camera>();
		camera2d.orthographic = true;
		camera2d.orthographicSize = 667f;
		cameras.mMainCamera = mainCamera.Add<tk2dCamera>();
		cameras.mLeftBottomAnchor = Build.Obj("LeftBottomAnchor", cameraObj, 0f, 0f).transform;
		cameras.mRightTopAnchor = Build.Obj("RightTopAnchor", cameraObj, 750f, 1334f).transform;

		GameObject helpObj = Build.Obj("Scene_Help", null, 375f, 667f);
		Scene_Help help = helpObj.Add<Scene_Help>();
		help.fade = Build.Sprite("HelpFade", helpObj, active: false);
		// The close button starts inactive.
		help.mReturnButton = Build.Button("ClickCloseHelp", helpObj, helpObj, 300f, 600f).gameObject;
		help.mReturnButton.SetActive(false);
		// The help pages come in two sets. The second set's sprite names end in the English
		// texture suffix.
		help.mHelpList = HelpPages(helpObj, "");
		help.mHelpListEnglish = HelpPages(helpObj, Define.TEXTURE_ENGLISH_NAME);

		// The key C captures the screen and shows it as a sprite.
		GameObject dialogObj = Build.Obj("DialogController", null, 375f, 667f);
		DialogController dialog = dialogObj.Add<DialogController>();
		dialog.sr = dialogObj.Add<SpriteRenderer>();
		dialog.ss = dialogObj.Add<ScreenShot>();

		// The MemoryCheck object gets a GUIText and sits near the top-left corner, at (10, 1300).
		Build.Obj("MemoryCheck", null, 10f, 1300f).Add<GUIText>().gameObject.Add<MemoryCheck>();
	}

	/// <summary>
	/// Each object is named by casting its index to T, so index 0 takes the name of the member with
	/// value 0. The unboxing cast only works when T's underlying type is int.
	/// </summary>
	static GameObject[] AudioObjects<T>(GameObject parent, int count) where T : struct, Enum
	{
		GameObject[] objs = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objs[i] = Build.Obj(((T)(object)i).ToString(), parent);
			objs[i].Add<AudioSource>();
		}
		return objs;
	}

	// Each page is a button: a tap goes to the next page.
	static GameObject[] HelpPages(GameObject help, string suffix)
	{
		// There are three pages, using sprites help1 to help3 plus the suffix, and all start
		// inactive.
		GameObject[] pages = new GameObject[3];
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i] = Build.Button("ClickHelp", help, help, sprite: "help" + (i + 1) + suffix).gameObject;
			pages[i].SetActive(false);
		}
		return pages;
	}

	static GameObject BuildTitle()
	{
		GameObject root = Build.Obj("Scene_Title");
		Scene_Title title = root.Add<Scene_Title>();

		title.ButtonAnchor = Build.Obj("ButtonAnchor", root, 0f, -200f);
		Build.Button("ClickStartButton", root, title.ButtonAnchor, 0f, 200f);
		Build.Button("ClickStart2PButton", root, title.ButtonAnchor, 0f, 80f);
		Build.Button("ClickHelpButton", root, title.ButtonAnchor, -200f, -100f);
		// Only the sound button is kept, and it starts with the VolumeON sprite.
		title.mSoundButton = Build.Button("ClickSoundButton", root, title.ButtonAnchor, 200f, -100f, "VolumeON");
		Build.Button("ClickSocialButton", root, title.ButtonAnchor, -200f, -250f);
		Build.Button("ClickLormerioButton", root, title.ButtonAnchor, 0f, -250f);
		Build.Button("ClickAppButton", root, title.ButtonAnchor, 200f, -250f);

		// 1P: the match settings, each row with its marker.
		title.ModeSelectAnchor = Build.Obj("ModeSelectAnchor", root);
		ModeSelectController mode = title.ModeSelectAnchor.Add<ModeSelectController>();
		GameObject m = title.ModeSelectAnchor;
		// These fill ModeSelectController's private fields: a reference back to the title, then
		// one button array per settings row.
		SetPrivate(mode, "sTitle", title);
		SetPrivate(mode, "Design", new[] { ModeButton("ClickBlue", m, -200f, 400f), ModeButton("ClickGreen", m, 0f, 400f), ModeButton("ClickBlack", m, 200f, 400f) });
		SetPrivate(mode, "Inning", new[] { ModeButton("Click1", m, -200f, 250f), ModeButton("Click3", m, 0f, 250f), ModeButton("Click5", m, 200f, 250f) });
		SetPrivate(mode, "Mode", new[] { ModeButton("ClickEasy", m, -200f, 100f), ModeButton("ClickHard", m, 0f, 100f) });
		ModeButton("ClickExpert", m, 200f, 100f);
		SetPrivate(mode, "Order", new[] { ModeButton("ClickFirst", m, -200f, -50f), ModeButton("ClickLast", m, 0f, -50f) });
		// The four markers are in row order: field, inning, mode and order.
		SetPrivate(mode, "SelectGreen", new[]
		{
			Build.Sprite("SelectField", m, sprite: "SelectGreen"), Build.Sprite("SelectInning", m, sprite: "SelectGreen"),
			Build.Sprite("SelectMode", m, sprite: "SelectGreen"), Build.Sprite("SelectOrder", m, sprite: "SelectGreen"),
		});
		ModeButton("ClickOk", m, 150f, -250f);
		ModeButton("ClickBack", m, -150f, -250f);

		// 2P: the field buttons. Nothing shows FieldSelectAnchor but the 2P button, which shows
		// Mode2PSelectAnchor, and a field button hides FieldSelectAnchor: both fields hold the one panel.
		title.Mode2PSelectAnchor = Build.Obj("Mode2PSelectAnchor", root);
		title.FieldSelectAnchor = title.Mode2PSelectAnchor;
		Build.Button("ClickBBField", root, title.Mode2PSelectAnchor, -200f, 0f);
		Build.Button("ClickBPField", root, title.Mode2PSelectAnchor, 0f, 0f);
		Build.Button("ClickBLField", root, title.Mode2PSelectAnchor, 200f, 0f);

		// InningAnchor holds the three inning buttons and the button back to the title.
		title.InningAnchor = Build.Obj("InningAnchor", root);
		Build.Button("Click1Inning", root, title.InningAnchor, -200f, 0f);
		Build.Button("Click3Inning", root, title.InningAnchor, 0f, 0f);
		Build.Button("Click5Inning", root, title.InningAnchor, 200f, 0f);
		Build.Button("ClickTitle", root, title.InningAnchor, 0f, -250f);
		return root;
	}

	/// <summary>
	/// The panel object is passed both as the parent and as the button's second object argument,
	/// and the button's GameObject is returned.
	/// </summary>
	static GameObject ModeButton(string message, GameObject mode, float x, float y)
	{
		return Build.Button(message, mode, mode, x, y).gameObject;
	}

	// Fields the inspector fills ([SerializeField] private).
	static void SetPrivate(object target, string field, object value)
	{
		// GetField looks on the runtime type for an instance non-public field. It returns null for
		// a misspelt name, so SetValue then throws NullReferenceException. SetValue throws
		// ArgumentException when the value's type does not fit the field.
		target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
	}
}
