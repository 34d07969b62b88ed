/*
 * Sets an orthographic camera's size once at start, so screens narrower than the target aspect
 * show more height and the whole target width stays visible.
 */
using UnityEngine;

public class FixAspectFor2DCamera : MonoBehaviour
{
    void Start()
    {
        float targetAspect = 0.5633803f; // ターゲットのアスペクト比
        float screenAspect = ( float )Screen.width / Screen.height; // 画面のアスペクト比
        float magRate = screenAspect / targetAspect;
        Camera camera = GetComponent<Camera>();
        float orthographicSize = camera.orthographicSize; // 元のorthographicSize

        // 拡張しない場合は、縦の長さを固定
        orthographicSize = 5; //この数値を弄ればズームイン・ズームアウトを切り変え可能

        // 拡張する場合は、画面変更後の縦の長さを算出
        float magnification = magRate < 1 ? 1 / magRate : 1;
        camera.orthographicSize = orthographicSize * magnification;
    }
}
