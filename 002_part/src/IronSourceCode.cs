using UnityEngine;

public class IronSourceCode : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.Log("###:Start");

		//Add Banner Events
		//배너 관련 이벤트 리스너
		IronSourceEvents.onBannerAdLoadedEvent += BannerAdLoadedEvent;
		// Banner and rewarded video handlers are attached once in Start, while interstitial
		// handlers are attached in OnEnable, which Unity runs before Start and again on every
		// re-enable.
		IronSourceEvents.onBannerAdLoadFailedEvent += BannerAdLoadFailedEvent;
		IronSourceEvents.onBannerAdClickedEvent += BannerAdClickedEvent;
		IronSourceEvents.onBannerAdScreenPresentedEvent += BannerAdScreenPresentedEvent;
		IronSourceEvents.onBannerAdScreenDismissedEvent += BannerAdScreenDismissedEvent;
		IronSourceEvents.onBannerAdLeftApplicationEvent += BannerAdLeftApplicationEvent;

		//Add Rewarded Video Events
		//리워드 비디오 관련 이벤트 리스너
		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
	}

	//활성화를 할 때, 이벤트 핸들러를 이벤트에 붙임
	//이벤트를 핸들러에 넘길 때 사용하는 델리게이트임
	void OnEnable()
	{
		Debug.Log("###:OnEnable");
		// Add Interstitial Events
		//전면 광고 관려년 이벤트
		IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
		IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
		IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
		IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
		IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
		IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
		IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
	}

	//비활성화를 할 때, OnEnable에서 붙인 이벤트 핸들러를 뗌
	void OnDisable()
	{
		IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
		IronSourceEvents.onInterstitialAdLoadFailedEvent -= InterstitialAdLoadFailedEvent;
		IronSourceEvents.onInterstitialAdShowSucceededEvent -= InterstitialAdShowSucceededEvent;
		IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
		IronSourceEvents.onInterstitialAdClickedEvent -= InterstitialAdClickedEvent;
		IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
		IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;
	}



	//활성/비활성 처리 ,  함수 호출 시, 비활성화가 되면 비디오가 중단되고, 앱(화면)이 pause일떄는 인터스셜만 비디오가 나옴
	void OnApplicationPause(bool isPaused)
	{ 
		// Forwards the pause state to the SDK, so ad playback follows the app's foreground and
		// background state.
		IronSource.Agent.onApplicationPause(isPaused);
	}



	//Only for Android
	//트래킹 여부 -- 안됨
	void should_track_network_state()
	{
		//네트워크 연결상태를 관찰, 네트워크 연결 상태가 변화할 때 마다 IronSource는 NetWorkAvailabilityChanged()를 호출함
		IronSource.Agent.shouldTrackNetworkState(true);
	}

	//광고 로딩 전에 호출,유효성 검사 --안됨
	void validate_integration()
	{
		//Calling the validate integration function
		IronSource.Agent.validateIntegration();
	}

	//추가적인 미디에이션 파라미터를 설정함, 사용중인 아이디 입력 -- 되긴 함
	void set_user_id()
	{
		Debug.Log("###:set_user_id");
		//Setting UserId
		IronSource.Agent.setUserId(SystemInfo.deviceUniqueIdentifier);
	}

	//원하는 광고 단위를 로드하고 Show호출로 광고를 표시 -- IRONSOURCE 쓰는 GameObject에서 호출
	void init()
	{
		Debug.Log("###:init");
		// SDK 초기화, 초기화는 한번만 호출, 광고 형식은 스페이스바로 구분
        string ironAndroid_Key = string.Empty;

        // GameObject.Find returns null when no object has this name, and GetComponent on it then
        // throws.
        ironAndroid_Key = GameObject.Find("SdkManageObjects").GetComponent<SdkKeys>().IRON_ANDROID_KEY;

        // Initialization registers banner, interstitial and rewarded video together. The key comes
        // from the SdkKeys component on "SdkManageObjects", and Find throws if that object is
        // missing.
        IronSource.Agent.init(ironAndroid_Key, IronSourceAdUnits.BANNER, IronSourceAdUnits.INTERSTITIAL, IronSourceAdUnits.REWARDED_VIDEO);
	}

	//여기서 부터 배너 관련 호출
	void banner_load()
	{
		Debug.Log("###:banner_load");
		// 원하는 사이즈와 광고 위치에 배너 로드
		IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);

	}

	void banner_show()
	{
		Debug.Log("###:banner_show");
		// 배너 표시
		IronSource.Agent.displayBanner();
	}

	void banner_hide()
	{
		Debug.Log("###:banner_hide");
		// 배너 가리기
		IronSource.Agent.hideBanner();
	}

	void banner_destroy()
	{
		Debug.Log("###:banner_destroy");
		// 배너 파괴
		IronSource.Agent.destroyBanner();
	}

	//배너 관련 이벤트 핸들러
	/************* Banner AdEvents *************/
	void BannerAdLoadedEvent (){}
	void BannerAdLoadFailedEvent (IronSourceError error){}
	void BannerAdClickedEvent (){}
	void BannerAdScreenPresentedEvent (){}
	void BannerAdScreenDismissedEvent (){}
	void BannerAdLeftApplicationEvent (){}

	//여기서 부터 인터 스셜 처리
	/************* Interstitial API *************/
	void interstitial_load()
	{
		Debug.Log("###:interstitial_load");
		//전면 광고 로딩하기
		IronSource.Agent.loadInterstitial();
	}

	void interstitial_show()
	{
		Debug.Log("###:interstitial_show");
		//전면 광고가 준비되면 표시
		if (IronSource.Agent.isInterstitialReady())
		{
			// Showing is skipped silently when nothing is ready, and in that case no close message
			// reaches the main process.
			IronSource.Agent.showInterstitial();
		}
	}

	/************* Interstitial AdInfo Delivery API *************/
	void InterstitialAdLoadFailedEvent (IronSourceError error){}

	/************* Interstitial AdEvents *************/
	void InterstitialAdShowSucceededEvent ()
	{
		
	}

	void InterstitialAdShowFailedEvent (IronSourceError error)
	{
        // A show failure sends the same value 1 as a normal close. The main process treats both as
        // the end of the interstitial, so the game never waits on an ad that failed to show.
        GameObject.Find ("System/MainProcessCode").SendMessage ("setInterstitialClose"
		                                                      , 1);
	}

    //~ 인터스셜 배경 눌림, 광고를 닫았을 때 != 인터스셜 처리 
    void InterstitialAdClickedEvent ()
	{

    }

	void InterstitialAdClosedEvent ()
	{
        // The main process receives 1 here, the same as on a show failure.
        GameObject.Find ("System/MainProcessCode").SendMessage ("setInterstitialClose"
		                                                      , 1);
    }

    //광고가 준비된 시점에 호출됨
	void InterstitialAdReadyEvent (){}

	void InterstitialAdOpenedEvent (){}

	//리워드 비디오 처리
	void video_show()
	{
		Debug.Log("###:video_show");
		if (IronSource.Agent.isRewardedVideoAvailable())
		{
			// When no video is available, nothing is shown and no status message is sent. Callers
			// can query with video_check first.
			IronSource.Agent.showRewardedVideo();
		} //비디오 준비 됨
	}

	void video_check()
	{
		Debug.Log("###:video_check");
		if (IronSource.Agent.isRewardedVideoAvailable())
        {
            // The main process receives availability as a bool through setVideoCheck, true when a
            // video can be shown now.
            GameObject.Find ("System/MainProcessCode").SendMessage ("setVideoCheck"
			                                                      , true);
        }
        else
        {
            GameObject.Find ("System/MainProcessCode").SendMessage ("setVideoCheck"
			                                                      , false);
        }
    }
	/************* RewardedVideo AdEvents *************/
	void RewardedVideoAdOpenedEvent ()
	{
        // Status 1 means the video opened, and 2, sent on close, means it finished. The main
        // process distinguishes the two by these numbers.
        GameObject.Find ("System/MainProcessCode").SendMessage ("setVideoStatus"
		                                                      , 1);
    }

    //시청을 완료하고 난 후에야 호출됨
	void RewardedVideoAdClosedEvent ()
	{

        // Sent on close regardless of reward; the rewarded callback sends nothing.
        GameObject.Find ("System/MainProcessCode").SendMessage ("setVideoStatus"
		                                                      , 2);
    }

	void RewardedVideoAvailabilityChangedEvent (bool available)
	{ 
		//Change the in-app 'Traffic Driver' state according to availability.
		bool bAvailability = available;
	}

	void RewardedVideoAdStartedEvent (){
	}

	void RewardedVideoAdEndedEvent (){
	}
        
    //시청을 완료하고 난 후에 호출됨, placement는 광고제품 뭔지에 대한 내용이며 이를통해 알 수 있음, 미디에이션의 죄목:리워드를 줄 때 대시보드에서 설정한 보상에 따라 다름
	void RewardedVideoAdRewardedEvent (IronSourcePlacement placement){
	}

	void RewardedVideoAdShowFailedEvent (IronSourceError error){
	}
}
