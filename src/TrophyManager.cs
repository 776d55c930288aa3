/*
 * Toggles a trophy panel with camera and button animations, filling it from four saved trophy
 * records. A string state blocks new presses until the running open or close coroutine ends.
 * Opening builds image copies and texts, hides the ad frame, moves the camera and shrinks the
 * menu. Closing reverses this, then destroys the images through a callback stored when opening.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrophyManager : MonoBehaviour
{
    public GameObject TrophyPanel;
    public GameObject mainCameraWrap;

    public GameObject startButton;
    public GameObject recordButton;
    public GameObject logButton;
    public GameObject collectionButton;
    public GameObject balloonPanel;

    /// <summary>
    /// Prefabs indexed by the number stored in the first entry of each trophy record.
    /// </summary>
    public GameObject[] babyImg;
    public GameObject img1Wrap;
    public GameObject img2Wrap;
    public GameObject img3Wrap;
    public GameObject img4Wrap;
    /// <summary>
    /// Each of these four arrays is filled from entries 1–8 of its record, so each needs at least
    /// eight elements.
    /// </summary>
    public Text[] Trophy1Text;
    public Text[] Trophy2Text;
    public Text[] Trophy3Text;
    public Text[] Trophy4Text;

    /// <summary>
    /// "OK" lets a press through; "Stop" is set while a coroutine runs, and only the coroutines set
    /// it back.
    /// </summary>
    private string state = "OK";
    public float animateTime = 0.5f;

    public void PushTrophyButton()
    {
        // Re-finds the camera wrapper by name whenever MainManager.created is set, replacing the
        // Inspector value.
        if (MainManager.created) mainCameraWrap = GameObject.Find("MainCameraWrap").gameObject;
        if (state != "OK") return;

        state = "Stop";

        // The panel's active flag decides direction, so a press toggles between open and close.
        if (TrophyPanel.activeSelf)
        {
            StartCoroutine(CloseCoroutine());
        }
        else
        {
            Review();
            StartCoroutine(OpenCoroutine());
        }
    }

    /// <summary>
    /// Holds the cleanup for the images made by the latest Review; it is assigned, not added to, so
    /// only that call's images are covered.
    /// </summary>
    private event System.Action destoryBabyImgCallBack;

    private void Review()
    {
        // Each variable stays null unless its record has a picture.
        GameObject img1 = null;
        GameObject img2 = null;
        GameObject img3 = null;
        GameObject img4 = null;
        // An empty first entry means no picture; otherwise it must parse as an integer index into
        // babyImg.
        if(DataManager.LoadData.TrophyInfo1[0] !=string.Empty)
        {
            int image = int.Parse(DataManager.LoadData.TrophyInfo1[0]);
            img1 = Instantiate(babyImg[image]);
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the wrapper.
            img1.transform.SetParent(img1Wrap.transform, false);
        }
        if (DataManager.LoadData.TrophyInfo2[0] != string.Empty)
        {
            int image = int.Parse(DataManager.LoadData.TrophyInfo2[0]);
            img2 = Instantiate(babyImg[image]);
            img2.transform.SetParent(img2Wrap.transform, false);
        }
        if (DataManager.LoadData.TrophyInfo3[0] != string.Empty)
        {
            int image = int.Parse(DataManager.LoadData.TrophyInfo3[0]);
            img3 = Instantiate(babyImg[image]);
            img3.transform.SetParent(img3Wrap.transform, false);
        }
        if (DataManager.LoadData.TrophyInfo4[0] != string.Empty)
        {
            int image = int.Parse(DataManager.LoadData.TrophyInfo4[0]);
            img4 = Instantiate(babyImg[image]);
            img4.transform.SetParent(img4Wrap.transform, false);
        }
        // The lambda captures the four locals, so CloseCoroutine can destroy exactly these copies
        // later.
        destoryBabyImgCallBack=() =>
        {
            if (img1)
            {
                Destroy(img1);
            }
            if (img2)
            {
                Destroy(img2);
            }
            if (img3)
            {
                Destroy(img3);
            }
            if (img4)
            {
                Destroy(img4);
            }
        };
        // Entry 0 of each record is the image index, so texts come from entries 1–8.
        for(int i=0;i<8;++i)
        {
            Trophy1Text[i].text = DataManager.LoadData.TrophyInfo1[i + 1];
        }
        for (int i = 0; i < 8; ++i)
        {
            Trophy2Text[i].text = DataManager.LoadData.TrophyInfo2[i + 1];
        }
        for (int i = 0; i < 8; ++i)
        {
            Trophy3Text[i].text = DataManager.LoadData.TrophyInfo3[i + 1];
        }
        for (int i = 0; i < 8; ++i)
        {
            Trophy4Text[i].text = DataManager.LoadData.TrophyInfo4[i + 1];
        }

    }
    IEnumerator OpenCoroutine()
    {
        // The ad frame is hidden while the panel is open and shown again at the end of
        // CloseCoroutine.
        GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(false);
        GetComponent<MainManager>().audioManager.buttonSE("openR");
        // Both Animators stay off until CloseCoroutine re-enables them, leaving the transforms to
        // iTween meanwhile.
        mainCameraWrap.GetComponent<Animator>().enabled = false;
        balloonPanel.GetComponent<Animator>().enabled = false;
        OtherObjectClose();
        iTween.MoveTo(mainCameraWrap, iTween.Hash("position", new Vector3(15.59157f, 52.4f, -59.41f), "time", animateTime, "easeType", "easeInQuart"));
        iTween.RotateTo(mainCameraWrap, iTween.Hash("rotation", new Vector3(49.70023f, 345, 0f), "time", animateTime, "easeType", "easeInQuart"));
        // The panel appears only after the camera move of animateTime seconds.
        yield return new WaitForSeconds(animateTime);
        TrophyPanel.SetActive(true);
        // Closing scales the panel to zero, so it is reset to one here; ScaleFrom then grows it
        // from zero back to one.
        TrophyPanel.transform.localScale = Vector3.one;
        iTween.ScaleFrom(TrophyPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        state = "OK";
    }

    IEnumerator CloseCoroutine()
    {
        GetComponent<MainManager>().audioManager.buttonSE("closeR");
        iTween.MoveTo(mainCameraWrap, iTween.Hash("position", new Vector3(8.88f, 23.5f, -67.28f), "time", animateTime, "easeType", "easeInBack"));
        iTween.RotateTo(mainCameraWrap, iTween.Hash("rotation", new Vector3(10f, 350, 0f), "time", animateTime, "easeType", "easeInBack"));
        yield return new WaitForSeconds(animateTime);
        // The panel shrinks over 0.15 s, while the wait below is 0.3 s, so it is deactivated only
        // after shrinking.
        iTween.ScaleTo(TrophyPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        OtherObjectOpen();
        yield return new WaitForSeconds(0.3f);
        TrophyPanel.SetActive(false);
        mainCameraWrap.GetComponent<Animator>().enabled = true;
        balloonPanel.GetComponent<Animator>().enabled = true;
        // Destroys the image copies from the matching Review before the next open creates new
        // ones.
        destoryBabyImgCallBack();
        state = "OK";
        GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(true);
    }

    private void OtherObjectClose()
    {
        iTween.ScaleTo(startButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(recordButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(logButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(collectionButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(balloonPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
        // iTween calls OnUpdateBalloonPanel by name on this object with each value from 1 down to
        // 0, driving the balloon panel's scale alongside the ScaleTo above.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
    }

    private void OtherObjectOpen()
    {
        iTween.ScaleTo(startButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(recordButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(logButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(collectionButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
        iTween.ScaleTo(balloonPanel.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
    }

    /// <summary>
    /// Keeps z at 1 and applies the tweened value to x and y only.
    /// </summary>
    private void OnUpdateBalloonPanel(float val)
    {
        balloonPanel.GetComponent<RectTransform>().localScale = new Vector3(val, val, 1);
    }


}
