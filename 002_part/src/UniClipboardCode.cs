using UnityEngine;

/// <summary>
/// Puts text on the phone's clipboard; reached by SendMessage("set", text) on "UniClipboardCode".
/// </summary>
public class UniClipboardCode : MonoBehaviour
{
    void set(string str)
    {
        UniClipboard.SetText(str);
    }
}
