/*
 * On start, rewrites this RectTransform's height delta when 28% of screen height falls outside
 * 60–300, and forwards its reward-panel button press to the MainManager object.
 */
using UnityEngine;

public class NendAdLargeScaleFlame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 画面のサイズに応じて拡大率を変更する。
        float scaleUpHight = Screen.height * 0.28f;
        Vector2 flameR = this.GetComponent<RectTransform>().sizeDelta;
        if(scaleUpHight>300f)
        {
            // This replaces y with the overshoot rather than adding to it: a 1920-pixel screen
            // gives 537.6, so y becomes -237.6.
            flameR.y = 300 - scaleUpHight;
        }
        else if(scaleUpHight<60f)
        {
            flameR.y = 60f - scaleUpHight;
        }
        this.GetComponent<RectTransform>().sizeDelta = flameR;
    }
    public void PushRewordPanel()
    {
        // The manager is located by the object name "MainManager" on each press.
        GameObject.Find("MainManager").GetComponent<MainManager>().PushRewordPanel();
    }

}
