using UnityEngine;

/// <summary>
/// The stage-select and ranking screen prefabs. The stage select scrolls sideways through its
/// areas (each a window wide, centred at x 375 when the scroll is at 375 - 750 n); each area's
/// stage list scrolls up and down.
/// </summary>
static partial class Scenes
{
	const float WINDOW = 750f;

	public static void RegisterSelect()
	{
		Engine.RegisterPrefab("Scene_StageSelect", BuildStageSelect);
		Engine.RegisterPrefab("Scene_Ranking", () =>
		{
			GameObject root = Build.Obj("Scene_Ranking");
			root.Add<Scene_Ranking>();
			Build.Sprite("RankingBoard", root, 375f, 800f);
			Build.Button("ClickReturnButton", root, root, 375f, 150f);
			return root;
		});
	}

	static ScrollManager Scroller(GameObject go, bool vertical, float min, float max, float page)
	{
		ScrollManager scroll = go.Add<ScrollManager>();
		SetPrivate(scroll, "mVertical", vertical);
		SetPrivate(scroll, "mMin", min);
		SetPrivate(scroll, "mMax", max);
		SetPrivate(scroll, "mPageSize", page);
		return scroll;
	}

	static GameObject BuildStageSelect()
	{
		GameObject root = Build.Obj("Scene_StageSelect");
		Scene_StageSelect select = root.Add<Scene_StageSelect>();

		// Four pages: three areas of stages and a last page of plain green buttons.
		GameObject scrollObj = Build.Obj("AreaScroll", root, WINDOW / 2f, 0f);
		select.mScrollObject = Scroller(scrollObj, false, WINDOW / 2f - WINDOW * 3f, WINDOW / 2f, WINDOW);
		select.mScrollEndAnchor = Build.Obj("ScrollEndAnchor", root, WINDOW / 2f - WINDOW * 3f, 0f);
		select.mStageButtonAnchor = new GameObject[4];
		select.mStageButtonScroll = new ScrollManager[3];
		select.mStageButtonPref = new StageButton[3];
		select.mAreaStarNumText = new NumberSpriteManager[3];
		for (int area = 0; area < 4; area++)
		{
			GameObject anchor = Build.Obj("Area" + (area + 1) + "Stages", scrollObj, WINDOW * area, 1000f);
			select.mStageButtonAnchor[area] = anchor;
			if (area == 3) { break; }
			// Ten rows of stages, 165 apart: the list scrolls up by as much as it runs past the screen.
			select.mStageButtonScroll[area] = Scroller(anchor, true, 1000f, 1000f + 165f * 9f - 800f, 0f);
			select.mStageButtonPref[area] = StageButtonPrefab(area + 1);
			select.mAreaStarNumText[area] = Number("AreaStarNum" + (area + 1), scrollObj, WINDOW * area, 1200f);
		}
		select.mStageButtonGreenPref = Engine.BuildAsset(() => Build.Sprite("StageButtonGreen", null));
		select.mAreaLock = new[]
		{
			Build.Button("ClickLockButton01", root, scrollObj, WINDOW, 600f, "AreaLock").gameObject,
			Build.Button("ClickLockButton02", root, scrollObj, WINDOW * 2f, 600f, "AreaLock").gameObject,
		};

		select.mAreaPrevArrow = Build.Button("ClickPrevArrow", root, root, 50f, 667f);
		select.mAreaNextArrow = Build.Button("ClickNextArrow", root, root, 700f, 667f);
		select.mAreaUnderArrow = Build.Sprite("UnderArrow", root, 375f, 100f).Add<tk2dSpriteController>();
		Build.Button("ClickReturnTitle", root, root, 100f, 1250f);
		Build.Button("ClickPuckSelectButton", root, root, 650f, 1250f);

		select.mStagePreview = Build.Obj("StagePreview", root, 375f, 667f, active: false);
		select.mStagePreview.Add<StageSelectPreview>();
		Build.Sprite("PreviewBoard", select.mStagePreview);
		Build.Button("ClickPreviewYes", root, select.mStagePreview, 150f, -200f);
		Build.Button("ClickPreviewNo", root, select.mStagePreview, -150f, -200f);
		return root;
	}

	// A stage button: its number, rank stars and lock. Stages open (no lock) unless set so.
	static StageButton StageButtonPrefab(int area)
	{
		return Engine.BuildAsset(() =>
		{
			GameObject go = Build.Button("ClickStageSelectButton", null, null, sprite: "StageButton" + area).gameObject;
			go.GetComponent<tk2dButton>().targetObject = go;
			StageButton button = go.Add<StageButton>();
			button.mBackSprite = go.GetComponent<tk2dSprite>();
			button.mRankSprite = new tk2dSprite[3];
			button.mRankBackSprite = new tk2dSprite[3];
			for (int i = 0; i < 3; i++)
			{
				button.mRankSprite[i] = Build.Sprite("RankStar", go, 30f * i - 30f, -40f, active: false).GetComponent<tk2dSprite>();
				button.mRankBackSprite[i] = Build.Sprite("RankStarBack", go, 30f * i - 30f, -40f, active: false).GetComponent<tk2dSprite>();
			}
			button.mLockSprite = Build.Sprite("StageLock", go, active: false);
			button.mMapNumber = Number("StageNumber", go, 0f, 10f);
			return go;
		}).GetComponent<StageButton>();
	}
}
