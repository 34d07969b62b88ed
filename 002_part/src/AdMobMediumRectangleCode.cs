using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobMediumRectangleCode : MonoBehaviour
{
    public int v_type = 0;

    // the main view for the ad
    public BannerView[] bannerView = new BannerView[4];

    void Start()
    {
    }

    void SetVType(int type)
    {
        v_type = type;
    }

    private void SetMediumRectangle(int index)
    {
        string adUnitId = string.Empty;
#if UNITY_ANDROID
        adUnitId = GameObject.Find("SdkManageObjects").GetComponent<SdkKeys>().ADMOB_RECTANGE_ANDROID;
#endif

        float scale = 2.0f;
        int h = Screen.height;
        int w = Screen.width;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaClass jdm = new AndroidJavaClass("android.util.DisplayMetrics"))
            {
                using (AndroidJavaObject jdmOBJ = new AndroidJavaObject("android.util.DisplayMetrics"))
                {
                    using (AndroidJavaObject size = new AndroidJavaObject("android.graphics.Point"))
                    {
                        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            using (AndroidJavaObject windowManager = jo.Call<AndroidJavaObject>("getWindowManager"))
                            {
                                using (AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay"))
                                {
                                    display.Call("getRealSize", size);
                                    display.Call("getMetrics", jdmOBJ);
                                    scale = jdmOBJ.Get<float>("density");
                                }
                            }
                        }
                    }
                }
            }
        }

        float x = ((int)(w / scale) - AdSize.MediumRectangle.Width) / 2;
        float y = 0.0f;

        //setting y points by banner type
        bool isCenter = false;
        if (index == 2 || index == 3)
        {
            isCenter = true;
        }
        if (isCenter)
        {
            y = ((int)(h / scale) - AdSize.MediumRectangle.Height) / 2;
        }
        else
        {
            y = (int)(h / scale) - AdSize.MediumRectangle.Height;
            if (h <= 1136)
            {
                y -= 5 * (Screen.height / h);
            }
            else
            {
                y -= 20 * (Screen.height / h);
            }
        }

        BannerView rectangle = new BannerView(adUnitId, AdSize.MediumRectangle, (int)x, (int)y);
        rectangle.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        rectangle.LoadAd(request);
        rectangle.Hide();
        bannerView[index] = rectangle;
    }

    //배너를 제거해주는 메서드
    private void DestroyMediumRectangle(int index)
    {
        if (bannerView[index] != null)
        {
            bannerView[index].Destroy();
            bannerView[index] = null;
        }
    }

    //배너를 보여주는 메서드
    private void ShowMediumRectangle(int index)
    {
        if (bannerView[index] != null)
        {
            bannerView[index].Show();
        }
    }

    //배너를 숨겨주는 메서드
    private void HideMediumRectangle(int index)
    {
        if (bannerView[index] != null)
        {
            bannerView[index].Hide();
        }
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
