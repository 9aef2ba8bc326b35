/*
 * Checks the services around the game. These are saved data that persist across a restart,
 * password-based string encryption, the screenshot key and its dialog, the memory readout and the
 * point balance. It also covers the two ad managers and the share calls, which are checked through
 * the lines that the harness prints for each call. Play.Restart is used where a value must survive
 * a new start, and PlayerPrefs.Open points the saved data at a file of the test's choosing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void SavedDataComesBackAfterARestart()
	{
		// A fresh temporary file keeps this data apart from other runs. Reopening the same file
		// before Restart makes the restarted game load what SaveComplete wrote.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Play.New();
		PlayerPrefs.Open(file);
		Serializable.SaveData("HighScores", new[] { 12, 7, 3 });
		Serializable.SaveComplete();

		PlayerPrefs.Open(file);
		Play.Restart();
		int[] scores = null;
		Serializable.Loaddata("HighScores", ref scores);
		Assert.Equal(new[] { 12, 7, 3 }, scores);
		PlayerPrefs.Open(null);
		File.Delete(file);
	}

	[Fact]
	public void EncryptedTextComesBackWithItsPasswordOnly()
	{
		string secret = EncDec.EncryptString("ベースピンボール 100", "password-1");
		Assert.NotEqual("ベースピンボール 100", secret);
		Assert.Equal("ベースピンボール 100", EncDec.DecryptString(secret, "password-1"));
		// A wrong password may throw CryptographicException or return other text. Both are
		// accepted; the test fails only if the plain text comes back.
		string wrong = null;
		try { wrong = EncDec.DecryptString(secret, "password-2"); }
		catch (CryptographicException) { }
		Assert.NotEqual("ベースピンボール 100", wrong);
	}

	[Fact]
	public void TheKeyCCapturesTheScreenToAFileAndShowsItAtImageHeight()
	{
		Play p = Play.New();
		// Pointing persistentDataPath at the temp folder makes the capture land where the test
		// reads it. The old file is deleted first so a stale one cannot pass.
		Application.persistentDataPath = Path.GetTempPath();
		string file = Path.Combine(Path.GetTempPath(), "ScreenShot.png");
		File.Delete(file);
		p.Do("wait 0.5", "key C", "wait 0.1");
		byte[] png = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		Assert.Equal(file, Play.Find<DialogController>().imagePath);
		Assert.Contains("DialogController image 750x1334 scale 0.36", p.Line("DialogController"));
	}

	[Fact]
	public void MemoryCheckShowsTheMemorySizes()
	{
		Play p = Play.New();
		p.Do("wait 0.1");
		// The pattern requires mono used/total in kb with a percentage, followed by the total
		// used/total in kb.
		Assert.Matches("MemoryCheck \"mono:[0-9]+/[0-9]+ kb\\([0-9.]+%\\) total:[0-9]+/[0-9]+ kb", p.Line("MemoryCheck"));
	}

	[Fact]
	public void ThePointBalanceIsKeptUnderItsKey()
	{
		Play.New();
		// Raising ShopPoint and opening the billing window stores the balance under "ShopPoint".
		// Restart then reads the same 100 back.
		BillingManager.instance.ShopPoint += 100;
		BillingManager.instance.ShowBillingWindow("point_100");
		Assert.Equal(100, PlayerPrefs.GetInt("ShopPoint"));
		Play.Restart();
		Assert.Equal(100, BillingManager.instance.ShopPoint);
	}

	[Fact]
	public void AdMobManagerHandsItsUnitsToGoogleMobileAds()
	{
		Play p = Play.New();
		AdMobManager admob = new GameObject("AdMobManager").AddComponent<AdMobManager>();
		// Init registers this component as AdMobManager.instance. The printed banner load lists
		// SIMULATOR ahead of the given test device. The hide call is the last line written.
		admob.Init();
		Assert.Same(admob, AdMobManager.instance);
		admob.RequestBanner("unit-banner", AdPosition.Bottom, "device-1");
		admob.ShowBanner(AdPosition.Bottom);
		admob.RequestRectangle("unit-rect", AdPosition.Top);
		admob.ShowRectangle(AdPosition.Top);
		admob.HideRectangle(AdPosition.Top);
		string said = p.Take();
		Assert.Contains("[ad] admob Banner unit-banner Bottom load, test devices [SIMULATOR, device-1]", said);
		Assert.Contains("[ad] admob Banner unit-banner Bottom show", said);
		Assert.Contains("[ad] admob MediumRectangle unit-rect Top show", said);
		Assert.EndsWith("[ad] admob MediumRectangle unit-rect Top hide" + Environment.NewLine, said);
	}

	[Fact]
	public void AdManagerReachesEachAdAndShareService()
	{
		Play p = Play.New(SystemLanguage.English);
		AdManager ads = AdManager.Instance;
		// Banner numbers count up with each banner that is made. The refresh is 1, the custom top
		// banner at 320,568 is 2 and the medium rectangle is 3.
		ads.ShowiMobileSpotIn(1);
		ads.ShowAdmobInterstitial(0);
		ads.ShowAdmobInterstitial(1);
		ads.AdmobBannerRefresh(AdManager.BANNER_POS.BOTTOM);
		ads.AdmobCreateBannerCustomPos(AdManager.BANNER_POS.TOP);
		ads.AdmobBannerDestrouy(AdManager.BANNER_POS.TOP);
		ads.ShowRectangle(true);
		ads.ShowShare("Base pinball", "Play with me");
		// The LINE and Twitter shares are handed over as URLs whose text is percent-encoded.
		ads.ShowShareLine("一緒に遊ぼう");
		ads.ShowShareTwitter("Play");
		// This top banner becomes number 4, which the next call destroys.
		ads.ShowBanner(AdManager.BANNER_POS.TOP, true);
		ads.AdmobBannerDestrouy(AdManager.BANNER_POS.TOP);
		ads.ShowBanner(AdManager.BANNER_POS.TOP, false);
		ads.ShowBanner(AdManager.BANNER_POS.TOP, true);
		string said = p.Take();
		Assert.Contains("[ad] i-mobile show imobile-spot-in-1", said);
		Assert.Contains("[ad] admob interstitial admob-interstitial show", said);
		Assert.Contains("[ad] admob banner 1 (admob-rectangle BANNER LowerCenter) refresh", said);
		Assert.Contains("[ad] admob banner 2 (admob-rectangle BANNER at 320,568) create", said);
		Assert.Contains("[ad] admob banner 2 destroy", said);
		Assert.Contains("[ad] admob banner 3 (admob-rectangle MEDIUM_RECTANGLE LowerCenter) create", said);
		Assert.Contains("[share] Base pinball | Play with me | ", said);
		Assert.Contains("[url] http://line.naver.jp/R/msg/text/?%e4%b8%80%e7%b7%92%e3%81%ab%e9%81%8a%e3%81%bc%e3%81%86", said);
		Assert.Contains("[url] http://twitter.com/intent/tweet?text=Play+%23%e6%b6%88%e3%81%97%e3%82%b4%e3%83%a0%e8%90%bd%e3%81%a8%e3%81%97", said);
		// A destroyed banner is created again when its position is shown next.
		Assert.Contains("[ad] admob banner 4 destroy", said);
		Assert.EndsWith("[ad] admob banner 5 (admob-rectangle BANNER UpperCenter) create" + Environment.NewLine, said);
	}
}
