/*
 * Checks the title screen, starting from the fade, ads and music that come with startup. It also
 * covers the back key, the one-time help on the first start press and the help pages in each
 * language. Further tests cover the mode and field panels, which write PlayerPrefs and Define
 * flags at once, the lasting sound toggle, and the share and developer-page buttons. Play.Restart
 * starts the game again over the same saved prefs, which shows which choices survive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	/// <summary>
	/// Returns the text after the last " at " in a printed line, its position. For "X ... at P" it
	/// gives "P", so a marker's position can be compared with its button's.
	/// </summary>
	static string At(string line)
	{
		return line.Substring(line.LastIndexOf(" at ") + 4);
	}

	static bool Playing(string audioObject)
	{
		// Finds the live object by its exact name; First throws when there is none.
		return Engine.LiveObjects.First(go => go.name == audioObject).GetComponent<AudioSource>().isPlaying;
	}

	[Fact]
	public void StartShowsTheTitleAfterTheFadeWithMusicBannerAndPopUpThenInterstitialOnReturn()
	{
		Play p = Play.New();
		// p.Started holds what was printed while the game started.
		Assert.Contains("[ad] i-mobile show imobile-banner-bottom Banner320x50 Left Bottom", p.Started);
		Assert.Contains("[ad] i-mobile show imobile-text-popup", p.Started);
		Assert.Contains("[sound] BB_TITLE", p.Started);
		Assert.True(Play.Find<SceneManager>().GetFadeFlg());
		Assert.Equal(1f, SingletonCustom<GlobalCameraManager>.Instance.GetGlobalRect().height);
		p.Do("wait 0.5");
		Assert.False(Play.Find<SceneManager>().GetFadeFlg());
		Assert.Contains("screen Scene_Title", p.Show());

		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.RANKING);
		p.Do("wait 1.1");
		// Coming back to the title shows the spot ad but not the text popup, which appears only on
		// the first start.
		SingletonCustom<SceneManager>.Instance.NextScene(SceneManager.SCENE_TYPE.TITLE);
		string back = p.Do("wait 1.1");
		Assert.Contains("[ad] i-mobile show imobile-spot-in-0", back);
		Assert.DoesNotContain("imobile-text-popup", back);
		Assert.Contains("screen Scene_Title", p.Show());
	}

	[Fact]
	public void TapsAndTheBackKeyWaitForTheFadeThenTheBackKeyQuits()
	{
		Play p = Play.New();
		// Taps and the back key during the opening fade are ignored: the icon stays VolumeON, no
		// help opens and nothing quits. After the fade, Escape quits.
		p.Do("tap ClickSoundButton", "tap ClickHelpButton", "key Escape");
		Assert.False(p.Host.Quit);
		Assert.Contains("[VolumeON]", p.Line("ClickSoundButton"));
		Assert.Null(p.Line("ClickHelp"));
		Assert.Contains("[app] quit", p.Do("wait 0.5", "key Escape"));
		Assert.True(p.Host.Quit);
	}

	[Fact]
	public void TheFirstStartPressEverShowsHelpOnceThenTheModePanelsOpen()
	{
		Play p = Play.New();
		// With ONE_HELP unset, the first start press opens help instead of the panel and saves
		// ONE_HELP as 1. After that, and after a restart, start goes straight to its panel.
		p.Do("wait 0.5", "tap ClickStart2PButton");
		Assert.Contains("[help1]", p.Line("ClickHelp"));
		Assert.Null(p.Line("ClickBBField"));
		Assert.Equal(1, PlayerPrefs.GetInt("ONE_HELP"));

		p.Do("tap ClickCloseHelp", "tap ClickStart2PButton");
		Assert.Null(p.Line("ClickHelp"));
		Assert.Null(p.Line("ClickStartButton"));
		Assert.NotNull(p.Line("ClickBBField"));
		Assert.False(Define.PLAYONE_MODE);

		p = Play.Restart();
		p.Do("wait 0.5", "tap ClickStartButton");
		Assert.Null(p.Line("ClickHelp"));
		Assert.NotNull(p.Line("ClickOk"));
		Assert.True(Define.PLAYONE_MODE);
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "")]
	[InlineData(SystemLanguage.English, "_english")]
	public void HelpShowsTheNextPageOnEachTapAndTheLastCloses(SystemLanguage language, string suffix)
	{
		// The language picks the help image suffix. After page 2, two more taps close help along
		// with its fade and close button.
		Play p = Play.New(language);
		p.Do("wait 0.5", "tap ClickHelpButton");
		Assert.Contains("[help1" + suffix + "]", p.Line("ClickHelp"));
		p.Do("tap ClickHelp");
		Assert.Contains("[help2" + suffix + "]", p.Line("ClickHelp"));
		p.Do("tap ClickHelp", "tap ClickHelp");
		Assert.Null(p.Line("ClickHelp"));
		Assert.Null(p.Line("HelpFade"));
		Assert.Null(p.Line("ClickCloseHelp"));
	}

	[Fact]
	public void ModeSelectSavesEachChoiceAtOnceMovesItsMarkerAndOkAsksForTheMatch()
	{
		Play p = Play.New();
		// Setting ONE_HELP skips the first-start help. Each tap saves at once: FieldTex "Black",
		// InningNum 5, EasyMode 1 for Hard and Order 1 for Last. The Define flags follow.
		PlayerPrefs.SetInt("ONE_HELP", 1);
		p.Do("wait 0.5", "tap ClickStartButton", "tap ClickBlack", "tap Click5", "tap ClickHard", "tap ClickLast");
		Assert.Equal("Black", PlayerPrefs.GetString("FieldTex"));
		Assert.Equal(5, PlayerPrefs.GetInt("InningNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("EasyMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("Order"));
		Assert.True(Define.TEXTURE_BLACK_FIELD && !Define.TEXTURE_BASEBALL_FIELD && !Define.EASY_MODE && !Define.ORDER_FIRST);
		Assert.Equal(At(p.Line("ClickBlack")), At(p.Line("SelectField")));
		Assert.Equal(At(p.Line("ClickLast")), At(p.Line("SelectOrder")));
		p.Do("tap ClickBack");
		Assert.NotNull(p.Line("ClickStartButton"));
		Assert.Null(p.Line("ClickOk"));

		// After a restart, the saved choices put the markers back and reset the flags. Ok starts a
		// fade with the title still up, and Scene_Main appears after 1.1 s.
		p = Play.Restart();
		p.Do("wait 0.5", "tap ClickStartButton");
		Assert.Equal(At(p.Line("Click5")), At(p.Line("SelectInning")));
		Assert.Equal(At(p.Line("ClickHard")), At(p.Line("SelectMode")));
		Assert.True(Define.TEXTURE_BLACK_FIELD && !Define.ORDER_FIRST);
		p.Do("tap ClickOk");
		Assert.True(Play.Find<SceneManager>().GetFadeFlg());
		Assert.NotNull(p.Line("ClickStartButton"));
		p.Do("wait 1.1");
		Assert.Contains("screen Scene_Main", p.Show());
		Assert.False(Play.Find<SceneManager>().GetFadeFlg());
	}

	[Fact]
	public void FieldButtonsSetTheFieldFlagsAndOpenTheInningsWhichSaveAndAskForTheMatch()
	{
		Play p = Play.New();
		PlayerPrefs.SetInt("ONE_HELP", 1);
		// In the 2P path, a field button sets the field flags and closes the field panel.
		// ClickTitle backs out to the start buttons.
		p.Do("wait 0.5", "tap ClickStart2PButton", "tap ClickBPField");
		Assert.True(Define.TEXTURE_BASEBALL_FIELD && !Define.TEXTURE_BLACK_FIELD);
		Assert.Null(p.Line("ClickBBField"));
		p.Do("tap ClickTitle");
		Assert.Null(p.Line("Click3Inning"));
		Assert.NotNull(p.Line("ClickStartButton"));

		p.Do("tap ClickStart2PButton", "tap ClickBLField", "tap Click3Inning");
		Assert.True(Define.TEXTURE_BLACK_FIELD && !Define.TEXTURE_BASEBALL_FIELD);
		Assert.Equal(3, PlayerPrefs.GetInt("InningNum"));
		p.Do("wait 1.1");
		Assert.Contains("screen Scene_Main", p.Show());
	}

	[Fact]
	public void TheSoundButtonFlipsTheFlagIconAndTitleMusicAndTheFlagLastsAfterARestart()
	{
		Play p = Play.New();
		// Sound off is saved. The restarted game plays no sound at start, and turning sound on
		// plays the title music.
		p.Do("wait 0.5", "tap ClickSoundButton");
		Assert.Contains("[VolumeOFF]", p.Line("ClickSoundButton"));
		Assert.False(Playing("BB_TITLE"));

		p = Play.Restart();
		Assert.DoesNotContain("[sound]", p.Started);
		p.Do("wait 0.5");
		Assert.Contains("[VolumeOFF]", p.Line("ClickSoundButton"));
		string on = p.Do("tap ClickSoundButton");
		Assert.Contains("[sound] BB_TITLE", on);
		Assert.Contains("[VolumeON]", p.Line("ClickSoundButton"));
		Assert.True(Playing("BB_TITLE"));
	}

	[Fact]
	public void ShareAndDeveloperPageButtonsHandOverTheirTextAndAddress()
	{
		Play p = Play.New();
		p.Do("wait 0.5");
		// The share button hands over the game's share text, and the developer button opens its
		// page address.
		Assert.Contains("[share] [新野球盤！ベースピンボール]\\n\\n懐かしの野球盤とピンボール", p.Do("tap ClickSocialButton"));
		Assert.Contains("[url] https://store.example/apps/dev?id=0000000000000000000", p.Do("tap ClickLormerioButton"));
	}
}
