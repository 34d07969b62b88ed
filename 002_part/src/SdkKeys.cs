using UnityEngine;

/// <summary>
/// The SDK keys, set in the scene on the component of "SdkManageObjects".
/// </summary>
public class SdkKeys : MonoBehaviour
{
    public string ADMOB_FOOTER_ANDROID;
    public string ADMOB_RECTANGE_ANDROID;
    public string IRON_ANDROID_KEY;
}
