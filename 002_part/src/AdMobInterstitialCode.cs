using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobInterstitialCode : MonoBehaviour
{
    private InterstitialAd interstitial;

    void Start()
    {
    }

    //전면 광고를 설정하고 로드하는 메서드
    private void LoadInterstitial()
    {
		string adUnitId = string.Empty;
		#if UNITY_ANDROID
			adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		#endif
        if (this.interstitial == null)
        {
            interstitial = new InterstitialAd(adUnitId);

            // 광고가 로드 실패했을 때의 이벤트
            this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;

            // 광고가 닫혔을 떄 실행할 이벤트
            this.interstitial.OnAdClosed += HandleInterstitialClosed;

            this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

			// 전면 광고 요청. 테스트를 위한 디바이스를 등록할 떈 추가인수에 등록한 디바이스 명 입력
			AdRequest request = new AdRequest.Builder().Build();

            // Load the interstitial with the request.
            this.interstitial.LoadAd(request); // 설정한 광고의 로드 메서드
        }
    }

	//전면 광고를 제거하는 메서드
	private void DestroyInterstitial()
	{
		if (this.interstitial != null)
		{
			this.interstitial.Destroy();
			this.interstitial = null;
		}
	}

	//전면 광고를 보여주는 메서드
	private void ShowInterstitial()
	{
		if (this.interstitial != null && this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
	}

    //별도의 이벤트 처리 메서드
    //전면 광고를 닫을 때
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        this.DestroyInterstitial();

        // 광고 새로 불러옴
        this.LoadInterstitial();
    }
    //전면 광고 로드에 실패했을 때
    public void HandleInterstitialFailedToLoad(object sender, System.EventArgs args)
    {
        this.DestroyInterstitial();

        //광고를 불러온다.
        this.LoadInterstitial();
    }
    //전면 광고 페이지를 떠날 때
    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        this.DestroyInterstitial();
        this.LoadInterstitial();
    }

}
