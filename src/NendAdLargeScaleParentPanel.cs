/*
 * On start, sets this RectTransform's height delta to the gap between 54–270 and 28% × 0.9 of
 * screen height, leaving it unchanged when inside that range.
 */
using UnityEngine;

public class NendAdLargeScaleParentPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 画面のサイズに応じて拡大率を変更する。
        float scaleUpHight = Screen.height * 0.28f * 0.9f;
        Vector2 flameR = this.GetComponent<RectTransform>().sizeDelta;
        if (scaleUpHight > 270f)
        {
            flameR.y = 270 - scaleUpHight;
        }
        else if (scaleUpHight < 54f)
        {
            flameR.y = 54f - scaleUpHight;
        }
        this.GetComponent<RectTransform>().sizeDelta = flameR;
    }
}
