using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdMobBannerCode : MonoBehaviour
{
	public BannerView bannerView;

	//----------------------------------------------------------------

	void Start()
	{
	}

	//バナー表示の設定
	private void SetBanner(){
		string adUnitId;

		// The unit ID is read from an SdkKeys component on SdkManageObjects, which must exist when
		// this runs.
		adUnitId = GameObject.Find("SdkManageObjects").GetComponent<SdkKeys>().ADMOB_FOOTER_ANDROID;
		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		// Register for ad events.
		bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;

		// Load a banner ad.
		AdRequest adRequest = new AdRequest.Builder().Build();
		bannerView.LoadAd(adRequest);

		// The banner is loaded hidden; ShowBanner() makes it visible.
		bannerView.Hide();
	}

	//バナー表示の破棄
	private void DestroyBanner()
	{
		// The null checks make Destroy, Show and Hide no-ops before SetBanner has run or after a
		// destroy.
		if (bannerView != null)
		{
			bannerView.Destroy();
			bannerView = null;
		}
	}

	//バナー広告を表示
	private void ShowBanner()
	{
		if (bannerView != null)
		{
			bannerView.Show();
		}
	}

	//バナー広告を非表示
	private void HideBanner()
	{
		if (bannerView != null)
		{
			bannerView.Hide();
		}
	}

	//リアクション：アプリから離れた時
	public void HandleOnAdLeavingApplication(object sender, EventArgs args){}
}
