/*
 * Keeps one persistent manager that loads Google Mobile Ads banners and medium rectangles, one per
 * screen position. Each request replaces the view at that position, loads an ad and leaves it
 * hidden. The Show and Hide methods then toggle the stored view, so the matching request for that
 * position must come first.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{
	/// <summary> instance
	private static AdMobManager mInstance = null;
	public static AdMobManager instance {
		get {
			return mInstance;
		}
	}
	/// <summary> 广告对象
	private InterstitialAd interstitial;
	/// <summary> 请求对象
	private AdRequest request;
	private bool is_close_interstitial;

	/// <summary>
	/// Indexed by the AdPosition value cast to int, so each position holds one view at most.
	/// </summary>
	private BannerView[] bannerView = new BannerView[6] ;
	private BannerView[] rectangleView = new BannerView[6] ;


	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{
		// The first object to call Init becomes the shared instance and survives scene loads;
		// later ones destroy their own GameObject.
		if (mInstance == null) {
			mInstance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}

	public void Test()
	{
		Debug.Log ("---");
	}

	public void RequestBanner(string _bannerId , AdPosition _position , string _testDeviceId="")
	{
		if (bannerView [(int)_position] != null) { bannerView [(int)_position].Destroy (); }
		bannerView [(int)_position] = new BannerView (_bannerId, AdSize.Banner, _position);
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice(_testDeviceId)
			.Build();
		bannerView[(int)_position].LoadAd(request);
		// Hidden right after loading, so the ad appears only when ShowBanner is called.
		bannerView [(int)_position].Hide ();
	}
	public void RequestRectangle(string _bannerId , AdPosition _position , string _testDeviceId="")
	{
		if (rectangleView [(int)_position] != null) { rectangleView [(int)_position].Destroy (); }
		rectangleView [(int)_position] = new BannerView (_bannerId, AdSize.MediumRectangle, _position);
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice(_testDeviceId)
			.Build();
		rectangleView[(int)_position].LoadAd(request);
		rectangleView [(int)_position].Hide ();
	}

	public void ShowBanner(AdPosition _position)
	{
		bannerView [(int)_position].Show ();
	}
	public void HideBanner(AdPosition _position)
	{
		bannerView [(int)_position].Hide ();
	}
	public void ShowRectangle(AdPosition _position)
	{
		rectangleView [(int)_position].Show ();
	}
	public void HideRectangle(AdPosition _position)
	{
		rectangleView [(int)_position].Hide ();
	}
}
