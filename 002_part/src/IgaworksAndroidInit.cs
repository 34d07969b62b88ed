using UnityEngine;
using IgaworksUnityAOS;

public class IgaworksAndroidInit : MonoBehaviour {

	// Use this for initialization
	void init () 
	{
		/* 
		proguard-android.txt 파일에 다음 내용을 추가하셔야 합니다.
		-dontwarn com.igaworks.**
		-keep public class com.igaworks.**{*;}
		*/
		IgaworksUnityPluginAOS.InitPlugin();

		//[유저 식별 값 지정]
		//해당 값은 특정 시점(로그인이 확인된 이후 시점)에 1회만 지정하셔야 합니다.
		//로그인 하기 전에 호출 시, 정확하지 않은 통계를 보실 수 있습니다.
		IgaworksUnityPluginAOS.Common.setUserId(SystemInfo.deviceUniqueIdentifier);


		/* ------- 하기 메서드 중 라이브 옵스와 관련된 메서드는 방치/캐주얼/어플 게임에서만 사용하시기 바랍니다. ------- */
		/* ------- 매치3, 카드, TBT 게임은 라이브 옵스와 관련된 메서드를 사용하지 마세요. 통계 누락의 원인이 됩니다.  ------- */
		IgaworksUnityPluginAOS.LiveOps.initialize ();
		// Called after LiveOps.initialize, matching the order the SDK's own comments describe.
		IgaworksUnityPluginAOS.LiveOps.enableService (true);
	}

	//[Session & Aquisition : Android 전용]
	//서비스의 백그라운드 전환 이벤트를 연동하는데 사용합니다.
	void suspend()
	{
		// Pairs with startSession in resume so that each background and foreground switch closes
		// and opens one session.
		IgaworksUnityPluginAOS.Common.endSession ();
	}

	//[Session & Aquisition : Android 전용]
	//서비스의 포어그라운드 전환 이벤트를 연동하는데 사용합니다.
	void resume () 
	{ 	
		IgaworksUnityPluginAOS.Common.startSession (); 

		/* ------- 하기 메서드 중 라이브 옵스와 관련된 메서드는 방치/캐주얼/어플 게임에서만 사용하시기 바랍니다. ------- */
		/* ------- 매치3, 카드, TBT 게임은 라이브 옵스와 관련된 메서드를 사용하지 마세요. 통계 누락의 원인이 됩니다.  ------- */
		//라이브 옵스의 컨텐츠가 변경되면 1번만 호출됩니다.
		IgaworksUnityPluginAOS.LiveOps.resume ();
	}

	//[Adbrix : Android 전용]
	//리텐션을 호출 합니다.
	void retention()
	{
		// The retention activity name "40clear" is fixed here, so every call reports the same key.
		IgaworksUnityPluginAOS.Adbrix.retention ("40clear");
	}
}
