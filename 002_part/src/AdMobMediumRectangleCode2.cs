using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobMediumRectangleCode2 : MonoBehaviour
{
    // the main view for the ad
    public BannerView bannerView;

    void Start()
    {
    }

    private void SetMediumRectangle()
    {
        string adUnitId = string.Empty;

#if UNITY_ANDROID
        adUnitId = "ca-app-pub-3940256099942544/6300978111";
#elif UNITY_WEBGL
        adUnitId = "ca-app-pub-3940256099942544/6300978111";
#endif

        float orgScreenX = 640f;
        float orgScreenY = 1136f;
        float orgBannerX = AdSize.MediumRectangle.Width * 2;
        float orgBannerY = AdSize.MediumRectangle.Height * 2;

        float x = (orgScreenX - orgBannerX) / 2 * 1.5f;
        float y = 0.0f;

        y = orgScreenY - orgBannerY - 44;
        y *= 0.613f;

        bannerView = new BannerView(adUnitId, AdSize.MediumRectangle, (int)x, (int)y);
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Hide();
    }

    //배너를 제거해주는 메서드
    private void DestroyMediumRectangle()
    {
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
            this.bannerView = null;
        }
    }

    //배너를 보여주는 메서드
    private void ShowMediumRectangle()
    {
        this.bannerView.Show();
    }

    //배너를 숨겨주는 메서드
    private void HideMediumRectangle()
    {
        this.bannerView.Hide();
    }



    /////////// 이벤트 처리

    //배너광고를 클릭시 실행할 이벤트, 이벤트 드리븐 방식
    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        GameObject system = GameObject.Find("System/MainProcessCode");
        system.SendMessage("firebaseRectangle");
        system.SendMessage("firebaseCountRectangle");
    }
}
