// Stand-ins for the ad services: Google Mobile Ads (BannerView, AdRequest), the Android AdMob
// plug-in (AndroidAdMobController with its Singleton and banners), i-mobile and Chartboost.
// No ad is shown: each prints what it was asked, as "[ad] ...".
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Unlike the Google Mobile Ads AdSize, which carries a width and a height, this one holds only
	/// a name for printing.
	/// </summary>
	public class AdSize
	{
		readonly string mName;
		AdSize(string name) { mName = name; }

		public static readonly AdSize Banner = new AdSize("Banner");
		public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");

		public override string ToString() { return mName; }
	}

	public class AdRequest
	{
		readonly List<string> mTestDevices;
		AdRequest(List<string> testDevices) { mTestDevices = testDevices; }

		public override string ToString() { return "test devices [" + string.Join(", ", mTestDevices) + "]"; }

		public class Builder
		{
			readonly List<string> mTestDevices = new List<string>();

			public Builder AddTestDevice(string deviceId)
			{
				mTestDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() { return new AdRequest(new List<string>(mTestDevices)); }
		}
	}

	/// <summary>
	/// InterstitialAd has no members in this stub, unlike the Google Mobile Ads class, which loads
	/// and shows a full-screen ad.
	/// </summary>
	public class InterstitialAd { }

	public class BannerView
	{
		readonly string mText;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			mText = "admob " + adSize + " " + adUnitId + " " + position;
			Engine.Print("[ad] " + mText + " create");
		}

		public void LoadAd(AdRequest request) { Engine.Print("[ad] " + mText + " load, " + request); }
		public void Show() { Engine.Print("[ad] " + mText + " show"); }
		public void Hide() { Engine.Print("[ad] " + mText + " hide"); }
		public void Destroy() { Engine.Print("[ad] " + mText + " destroy"); }
	}
}

/// <summary>The plug-ins' singleton: the one instance of T, made on first use and kept across scenes.</summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T sInstance;

	public static T instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				sInstance = go.AddComponent<T>();
			}
			return sInstance;
		}
	}
}

public class GoogleMobileAdBanner
{
	readonly string mText;

	public int id { get; private set; }
	public bool ShowOnLoad { get; set; } = true;

	internal GoogleMobileAdBanner(int id, string text)
	{
		this.id = id;
		mText = "admob banner " + id + " (" + text + ")";
		Engine.Print("[ad] " + mText + " create");
	}

	public void Show() { Engine.Print("[ad] " + mText + " show"); }
	public void Hide() { Engine.Print("[ad] " + mText + " hide"); }
	public void Refresh() { Engine.Print("[ad] " + mText + " refresh"); }
}

public class AndroidAdMobController : MonoBehaviour
{
	string mUnitId = "";
	string mInterstitialUnitId = "";
	int mLastBannerId;

	public void Init(string adUnitId)
	{
		mUnitId = adUnitId;
		Engine.Print("[ad] admob init " + adUnitId);
	}

	public void TagForChildDirectedTreatment(bool tag) { Engine.Print("[ad] admob child-directed " + tag); }

	public void SetInterstisialsUnitID(string adUnitId) { mInterstitialUnitId = adUnitId; }

	public void StartInterstitialAd() { Engine.Print("[ad] admob interstitial " + mInterstitialUnitId + " load"); }

	public void ShowInterstitialAd() { Engine.Print("[ad] admob interstitial " + mInterstitialUnitId + " show"); }

	public void DestroyBanner(int bannerId) { Engine.Print("[ad] admob banner " + bannerId + " destroy"); }

	public GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size)
	{
		return new GoogleMobileAdBanner(++mLastBannerId, mUnitId + " " + size + " at " + x + "," + y);
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner(++mLastBannerId, mUnitId + " " + size + " " + anchor);
	}
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { Banner320x50, MediumRectangle }
	public enum AdAlignPosition { Left }
	public enum AdValignPosition { Top, Bottom }

	static int sLastViewId;

	public static void register(string publisherId, string mediaId, string spotId) { Engine.Print("[ad] i-mobile register " + spotId); }
	public static void registerInline(string publisherId, string mediaId, string spotId) { Engine.Print("[ad] i-mobile register inline " + spotId); }
	public static void registerFullScreen(string publisherId, string mediaId, string spotId) { Engine.Print("[ad] i-mobile register full screen " + spotId); }
	public static void start(string spotId) { Engine.Print("[ad] i-mobile start " + spotId); }
	public static void addObserver(string gameObjectName) { Engine.Print("[ad] i-mobile observer " + gameObjectName); }

	public static void show(string spotId) { Engine.Print("[ad] i-mobile show " + spotId); }

	public static int show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign, bool sizeAdjust)
	{
		++sLastViewId;
		Engine.Print("[ad] i-mobile show " + spotId + " " + type + " " + align + " " + valign + " as view " + sLastViewId);
		return sLastViewId;
	}

	public static void setVisibility(int viewId, bool visible) { Engine.Print("[ad] i-mobile view " + viewId + (visible ? " show" : " hide")); }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string mName;
		CBLocation(string name) { mName = name; }

		public static readonly CBLocation Default = new CBLocation("Default");

		public override string ToString() { return mName; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Engine.Print("[ad] chartboost interstitial " + location); }
	}
}
