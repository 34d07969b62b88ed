using UnityEngine;

/// <summary>
/// On a UI button such as a menu cell: a click reports code to MainProcessCode, which hands it to
/// the screen through checkUIButtonInput().
/// </summary>
public class UIButtonInputListenerCode : MonoBehaviour
{
    public int code;

    void Start()
    {
        MainProcessCode mainProcessCode = GameObject.Find("System/MainProcessCode").GetComponent<MainProcessCode>();

        // code is read at the click, so a value set after Start is the one reported.
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => mainProcessCode.setUIButtonInput(code));
    }
}
