// Stand-in of the Google Mobile Ads service: a banner keeps whether it is loaded and shown, and logs each change.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static AdSize SmartBanner { get { return new AdSize(); } }
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		internal bool loaded;
		internal bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		/// <summary>A loaded banner shows itself.</summary>
		public void LoadAd(AdRequest request)
		{
			loaded = shown = true;
			Debug.Log("Banner loaded and shown");
		}

		public void Show()
		{
			shown = true;
			Debug.Log("Banner shown");
		}

		public void Hide()
		{
			shown = false;
			Debug.Log("Banner hidden");
		}

		public void Destroy()
		{
			loaded = shown = false;
			Debug.Log("Banner destroyed");
		}
	}
}
