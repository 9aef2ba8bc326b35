/*
 * Drives matches through the Play harness's scripted commands ("tap", "wait", "touch", "drag",
 * "key", "background") and checks what the game printed, which objects are live and the static
 * pause flags. It covers the pause menu and how it is opened, the scores and runners it shows, its
 * sound, hand, voice and help buttons, the faded screen changes started from the pause and result
 * screens, stage-select scrolling and the ranking screen. Each test builds its game with
 * Play.Match or Play.New. Later checks depend on the commands before them, so the order of steps
 * within a test matters.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	/// <summary>
	/// StateTests shows that setting ALL also reports GAME as paused. A false check at GAME level
	/// therefore means that neither pause is set.
	/// </summary>
	static bool Paused(StateBaseClass.PAUSE_LEVEL level)
	{
		return StateBaseClass.CheckPauseFlg(level);
	}

	[Fact]
	public void TheMenuButtonTheBackKeyAndTheBackgroundOpenThePauseThatStopsTheMatch()
	{
		Play p = Play.Match("first");
		string opened = p.Do("tap ClickMenuButton");
		Assert.Contains("[sound] BB_PAUSE0", opened);
		Assert.Contains("[ad] i-mobile show imobile-banner-top", opened);
		Assert.Contains("[ad] i-mobile view 1 show", opened);
		Assert.NotNull(p.Line("ClickResumeButton"));
		Assert.True(Paused(StateBaseClass.PAUSE_LEVEL.ALL));
		// While paused, five seconds pass with no pitch sound. After resuming, six seconds bring
		// one, so the pause holds the pitch back rather than dropping it.
		Assert.DoesNotContain("BB_PITCH", p.Do("wait 5"));

		string resumed = p.Do("tap ClickResumeButton");
		Assert.Contains("[ad] i-mobile view 2 hide", resumed);
		Assert.Null(p.Line("ClickResumeButton"));
		Assert.False(Paused(StateBaseClass.PAUSE_LEVEL.GAME));
		Assert.Contains("BB_PITCH", p.Do("wait 6"));

		// The back key opens the same pause. Resuming and then sending the app to the background
		// opens it again, so a match does not run on while the app is hidden.
		p.Do("key Escape");
		Assert.NotNull(p.Line("ClickResumeButton"));
		Assert.True(Paused(StateBaseClass.PAUSE_LEVEL.ALL));
		p.Do("tap ClickResumeButton", "background");
		Assert.NotNull(p.Line("ClickResumeButton"));
		Assert.True(Paused(StateBaseClass.PAUSE_LEVEL.ALL));
	}

	[Fact]
	public void ThePauseShowsTheRunnersAndTheSavedInningScores()
	{
		Play p = Play.Match("first");
		// A home run with the bases empty, then a single on the next pitch. This leaves a runner
		// on first only, which the pause board shows as base 1 lit and base 2 dark.
		p.Do("wait 6", "touch 375 300", "collide bat", "release", "enter NotFoul", "enter HomeRun", "wait 8");
		p.Do("wait 5", "touch 375 300", "collide bat", "release", "enter NotFoul", "enter OneBaseHit", "wait 3");
		p.Do("tap ClickMenuButton");
		Assert.StartsWith("PauseInning1Player1 number 1 ", p.Line("PauseInning1Player1"));
		Assert.StartsWith("PauseInning1Player2 number 1 ", p.Line("PauseInning1Player2"));
		Assert.NotNull(p.Line("PauseBase1"));
		Assert.Null(p.Line("PauseBase2"));
	}

	[Fact]
	public void ThePauseButtonsSetSoundHandAndVoiceAndShowHelp()
	{
		Play p = Play.Match("first");
		// The first tap saves 0 under the BGM pref and stops the main music. The second tap starts
		// that music again, looping.
		p.Do("tap ClickMenuButton", "tap ClickSoundButton");
		Assert.Contains("[VolumeOFF]", p.Line("ClickSoundButton"));
		Assert.Equal(0, PlayerPrefs.GetInt(AudioManager.PREF_BGM_FLG));
		AudioSource music = SingletonCustom<AudioManager>.Instance.mBgmObjs[(int)AudioManager.BGM_INDEX.BB_MAIN].GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Assert.Contains("[sound] BB_MAIN", p.Do("tap ClickSoundButton"));
		Assert.True(music.isPlaying && music.loop);

		// The hand and voice buttons each save 0 under their own key and swap the icon that is
		// shown.
		p.Do("tap ClickHandButton");
		Assert.Equal(0, PlayerPrefs.GetInt("PlayHand"));
		Assert.NotNull(p.Line("ryoute"));
		Assert.Null(p.Line("katate"));
		p.Do("tap ClickVoiceButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Voice_Flg"));
		Assert.NotNull(p.Line("VoiceOff"));

		// Help from the pause shows an ad view alongside the first help page.
		Assert.Contains("[ad] i-mobile view 2 show", p.Do("tap ClickHelpButton"));
		Assert.Contains("[help1]", p.Line("ClickHelp"));
	}

	[Fact]
	public void ScreenSwitchesFadeDestroyTheMatchShowTheScreenAgainAndLiftThePause()
	{
		Play p = Play.Match("first");
		Scene_Main first = Play.Find<Scene_Main>();
		// Retry starts a fade. After 1.1 s the old Scene_Main compares equal to null, because
		// Unity's == treats destroyed objects that way. A new Scene_Main is live and the game
		// pause is lifted.
		p.Do("tap ClickMenuButton", "tap ClickRetryButton");
		Assert.True(Play.Find<SceneManager>().GetFadeFlg());
		Assert.Contains("[sound] BB_MAIN", p.Do("wait 1.1"));
		Scene_Main second = Play.Find<Scene_Main>();
		Assert.True(first == null && second != null);
		Assert.False(Paused(StateBaseClass.PAUSE_LEVEL.GAME));

		p.Do("tap ClickMenuButton", "tap ClickSteseleButton", "wait 1.1");
		Assert.Contains("screen Scene_StageSelect", p.Show());
		Assert.True(second == null);
		Assert.False(Paused(StateBaseClass.PAUSE_LEVEL.GAME));

		// The title object outlives the other screens but stays inactive. Returning to the title
		// reactivates it and shows the spot ad.
		GameObject title = System.Linq.Enumerable.First(Engine.LiveObjects, go => go.name == "Scene_Title(Clone)");
		Assert.False(title.activeSelf);
		string back = p.Do("tap ClickReturnTitle", "wait 1.1");
		Assert.True(title.activeSelf);
		Assert.Contains("[ad] i-mobile show imobile-spot-in-0", back);
		Assert.NotNull(p.Line("ClickStartButton"));
	}

	[Fact]
	public void TheResultScreensPlayTheirAnimationAndTheirButtonsGoOn()
	{
		Play p = Play.Match("first");
		MainObjectMyPuck ball = Play.Ball;
		// With the player a run ahead, Result picks the clear screen. Half a second in, its text
		// is still growing, so its scale lies between 0.3 and 0.7.
		ball.Player1Score = 1;
		ball.InningManager.Result.Result();
		p.Do("wait 0.5");
		float scale = Play.Find<ResultClearManager>().mClearText.transform.localScale.x;
		Assert.InRange(scale, 0.3f, 0.7f);
		p.Do("tap ClickSteseleButton", "wait 1.1");
		Assert.Contains("screen Scene_StageSelect", p.Show());

		p = Play.Match("first");
		// At 0 to 0, Result picks the failed screen. Its board is checked to move down over two
		// seconds.
		Play.Ball.InningManager.Result.Result();
		ResultFailedManager failed = Play.Find<ResultFailedManager>();
		float high = failed.mMoveObj.transform.position.y;
		p.Do("wait 2");
		Assert.True(failed.mMoveObj.transform.position.y < high);
		p.Do("tap ClickRetryButton", "wait 1.1");
		Assert.Null(p.Line("FailedText"));
		Assert.Contains("screen Scene_Main", p.Show());

		p = Play.Match("first");
		// The endless-clear screen is shown by activating its objects directly. After 2.5 s its
		// first stage digit has settled at scale 0.3.
		GameObject endless = Play.Find<Scene_Main>().Result;
		endless.SetActive(true);
		System.Linq.Enumerable.First(Engine.LiveObjects, go => go.name == "ResultEndlessClear").SetActive(true);
		p.Do("wait 2.5");
		Assert.Equal(0.3f, Play.Find<ResultEndlessClearManager>().mStageNum[0].transform.localScale.x, 2);
		p.Do("tap ClickTitleButton", "wait 1.1");
		Assert.Contains("screen Scene_Title", p.Show());
	}

	[Fact]
	public void TheStageSelectScrollsItsAreasAndAStageOpensThePreview()
	{
		Play p = Play.Match("first");
		p.Do("tap ClickMenuButton", "tap ClickSteseleButton", "wait 1.1");
		// Stage select opens on the first area, with no previous arrow and the first lock button
		// showing.
		Assert.Null(p.Line("ClickPrevArrow"));
		Assert.NotNull(p.Line("ClickLockButton01"));
		Assert.NotNull(p.Line("UnderArrow"));

		// Dragging 500 px left and releasing snaps the scroll to -375, which is area 1. Each arrow
		// moves it 750: -375 - 750 = -1125, then two steps back give -1125 + 1500 = 375, the first
		// area.
		p.Do("touch 600 600", "drag 350 600", "drag 100 600", "release", "wait 1");
		ScrollManager scroll = Play.Find<Scene_StageSelect>().mScrollObject;
		Assert.Equal(-375f, scroll.transform.position.x, 1);
		Assert.NotNull(p.Line("ClickPrevArrow"));
		Assert.Equal(1, Main3DObjectManger.GetSelectAreaNo());
		p.Do("tap ClickNextArrow", "wait 1");
		Assert.Equal(-1125f, scroll.transform.position.x, 1);
		p.Do("tap ClickPrevArrow", "wait 1", "tap ClickPrevArrow", "wait 1");
		Assert.Equal(375f, scroll.transform.position.x, 1);

		p.Do("tap ClickStageSelectButton");
		Assert.NotNull(p.Line("PreviewBoard"));
		// "No" only closes the preview board. "Yes" fades on to the puck select.
		p.Do("tap ClickPreviewNo");
		Assert.Null(p.Line("PreviewBoard"));
		p.Do("tap ClickStageSelectButton", "tap ClickPreviewYes", "wait 1.1");
		Assert.Contains("screen Scene_PuckSelect", p.Show());
	}

	[Fact]
	public void TheRankingReturnsToTheTitle()
	{
		Play p = Play.New();
		p.Do("wait 0.5");
		// The ranking is reached by calling NextScene directly, once the opening fade's 0.5 s have
		// passed.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.RANKING);
		p.Do("wait 1.1");
		Assert.Contains("screen Scene_Ranking", p.Show());
		p.Do("tap ClickReturnButton", "wait 1.1");
		Assert.Contains("screen Scene_Title", p.Show());
	}
}
