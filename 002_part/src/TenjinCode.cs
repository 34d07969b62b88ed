/*
 * Connects to Tenjin when the script starts and again every time the app resumes from pause, using
 * the same key both times.
 */
using UnityEngine;

public class TenjinCode : MonoBehaviour
{


	// Use this for initialization
	void Start()
	{ 

		BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
		instance.Connect();

		Debug.Log("###:Tenjin Connect in Start()");
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
			instance.Connect();

			Debug.Log("###:Tenjin Connect in OnApplicationPause()");
		}
	}

}
