/*
 * Scales this UI object uniformly on start so its on-screen height becomes 28% of screen height
 * times 0.904, clamped to 54–270, by dividing that target by its RectTransform height.
 */
using UnityEngine;

public class NendAdLargeScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ChangeSize();
    }

    public void ChangeSize()
    {
        // 画面のサイズに応じて拡大率を変更する。
        float scaleUpHight = Screen.height * 0.28f * 0.904f;
        //スケールアップの上限下限を定める
        if (scaleUpHight > 270f)
        {
            // For example, a 1920-pixel-high screen gives 1920 × 0.28 × 0.904 ≈ 486, which is
            // capped here to 270.
            scaleUpHight = 270f;
        }
        else if (scaleUpHight < 54f)
        {
            scaleUpHight = 54f;
        }

        //オブジェクトの高さを取得
        float targetSizeY = this.GetComponent<RectTransform>().sizeDelta.y;
        //拡大率
        float scaleY = scaleUpHight / targetSizeY;

        //スケールを変更
        this.transform.localScale = new Vector3(scaleY, scaleY, 1);

    }
}
