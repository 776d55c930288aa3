/*
 * Opens and closes a panel that shows four saved log entries, each with an optional baby image and
 * eight text lines read from DataManager.LoadData.LogInfo1 to LogInfo4. PushLogButton is the entry
 * point: the state string lets only one transition run at a time. Opening first fills the slots
 * with Review, then OpenCoroutine tweens the camera wrap, shrinks the menu buttons and balloon
 * panel, and scales the log panel in. Closing reverses those tweens and then calls the callback
 * that Review stored, which destroys the images Review created.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using DataManager;
using System;

public class LogManager : MonoBehaviour {

	public GameObject logPanel;
	public GameObject mainCameraWrap;

    public GameObject startButton;
	public GameObject recordButton;
	public GameObject trophyButton;
	public GameObject collectionButton;

	public GameObject balloonPanel;

	/// <summary>
	/// "OK" means idle; "Stop" is set while either coroutine runs, and each coroutine sets it back
	/// to "OK" as its last state change.
	/// </summary>
	private string state = "OK";
	public float animateTime = 0.5f;

    public GameObject[] babyImg;

	public GameObject img1Wrap;
	public GameObject img2Wrap;
	public GameObject img3Wrap;
	public GameObject img4Wrap;

	public Text[] log1Text;
	public Text[] log2Text;
	public Text[] log3Text;
	public Text[] log4Text;

	/// <summary>
	/// Review assigns this and CloseCoroutine invokes it, so the images created for one opening are
	/// removed on the next close.
	/// </summary>
	private event Action destoryBabyImgCallBack;

	public void PushLogButton()
	{
		// When MainManager.created is true, the camera wrap is looked up by name and replaces the
		// reference assigned in the Inspector.
		if (MainManager.created) { mainCameraWrap = GameObject.Find ("MainCameraWrap").gameObject; }

		// Presses that arrive while a transition is still animating are ignored.
		if( state != "OK" )return;
		state = "Stop";

		// Whether the panel is active decides the direction. Review runs before the open animation
		// so the texts and images are in place when the panel appears.
		if( logPanel.activeSelf ){ StartCoroutine(CloseCoroutine()); }
		else { Review(); StartCoroutine(OpenCoroutine()); }

	}

	void Review()
	{
		GameObject img1 = null;
        GameObject img2 = null;
        GameObject img3 = null;
        GameObject img4 = null;
		// A non-empty element 0 is parsed as an index into babyImg. For example, "2" instantiates
		// babyImg[2] under img1Wrap, and SetParent with false keeps the prefab's local transform.
		if( DataManager.LoadData.LogInfo1[0] != string.Empty ) 
		{ 
            Debug.Log("DataManager.LoadData.LogInfo1[0] : " + DataManager.LoadData.LogInfo1[0]);
            img1 = Instantiate(babyImg[int.Parse (DataManager.LoadData.LogInfo1[0])]);
			img1.transform.SetParent (img1Wrap.transform, false); 
		}
		if( DataManager.LoadData.LogInfo2[0] != string.Empty ) 
		{ 
			img2 = Instantiate(babyImg[int.Parse (DataManager.LoadData.LogInfo2[0])]);
			img2.transform.SetParent (img2Wrap.transform, false); 
		}
		if( DataManager.LoadData.LogInfo3[0] != string.Empty ) 
		{ 
			img3 = Instantiate(babyImg[int.Parse (DataManager.LoadData.LogInfo3[0])]);
			img3.transform.SetParent (img3Wrap.transform, false); 
		}
		if( DataManager.LoadData.LogInfo4[0] != string.Empty ) 
		{ 
			img4 = Instantiate(babyImg[int.Parse (DataManager.LoadData.LogInfo4[0])]);
			img4.transform.SetParent (img4Wrap.transform, false); 
		}

		// The lambda captures the four locals, so a close destroys exactly the images from the
		// latest Review. Slots that stayed null are skipped.
		destoryBabyImgCallBack = () => {
			if (img1) Destroy(img1);
			if (img2) Destroy(img2);
			if (img3) Destroy(img3);
			if (img4) Destroy(img4);
		};

		// Elements 1 to 8 fill text slots 0 to 7, so each log array needs at least nine elements
		// and each text array at least eight.
		for( int i = 0; i < 8; i++ ){ log1Text[i].text = DataManager.LoadData.LogInfo1[i + 1]; }
		for( int i = 0; i < 8; i++ ){ log2Text[i].text = DataManager.LoadData.LogInfo2[i + 1]; }
		for( int i = 0; i < 8; i++ ){ log3Text[i].text = DataManager.LoadData.LogInfo3[i + 1]; }
		for( int i = 0; i < 8; i++ ){ log4Text[i].text = DataManager.LoadData.LogInfo4[i + 1]; }
	}

    IEnumerator OpenCoroutine () 
	{
        // Hides a frame object found by name under a canvas while the panel is open.
        // CloseCoroutine shows it again at the end.
        GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(false);
        GetComponent<MainManager>().audioManager.buttonSE("openR");
		// The Animators are disabled so they do not override the iTween moves. CloseCoroutine
		// enables them again.
		mainCameraWrap.GetComponent<Animator>().enabled = false;
		balloonPanel.GetComponent<Animator>().enabled = false; 
		OtherObjectClose ();

		iTween.MoveTo(mainCameraWrap, iTween.Hash ("position", new Vector3(15.59157f , 52.40f , -59.41f ), "time", animateTime, "easeType", "easeInQuart" ));
		iTween.RotateTo (mainCameraWrap, iTween.Hash("rotation", new Vector3(49.70023f, 345f, 0f), "time", animateTime, "easeType", "easeInQuart" ));	

		yield return new WaitForSeconds(animateTime);

		logPanel.SetActive (true);
		// The previous close left the panel at zero scale. The scale is reset to one first because
		// ScaleFrom animates from zero up to the current scale.
		logPanel.transform.localScale = Vector3.one;
		iTween.ScaleFrom (logPanel.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));

		state = "OK";

	}

    IEnumerator CloseCoroutine () 
	{
		GetComponent<MainManager>().audioManager.buttonSE("closeR");
		iTween.MoveTo(mainCameraWrap, iTween.Hash ("position", new Vector3(8.88f , 23.5f , -67.28f ), "time", animateTime, "easeType", "easeInBack" ));
		iTween.RotateTo (mainCameraWrap, iTween.Hash("rotation", new Vector3(10f, 350f, 0f), "time", animateTime, "easeType", "easeInBack" ));	

		yield return new WaitForSeconds(animateTime);

		iTween.ScaleTo (logPanel.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));

		OtherObjectOpen ();

		// The wait covers the 0.15 s shrink tweens before the panel is deactivated.
		yield return new WaitForSeconds (0.3f);

		logPanel.SetActive (false);
		mainCameraWrap.GetComponent<Animator>().enabled = true;
		balloonPanel.GetComponent<Animator>().enabled = true;

		destoryBabyImgCallBack();

		state = "OK";

        GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(true);

    }

    private void OtherObjectClose()
	{
		iTween.ScaleTo (startButton.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (recordButton.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (trophyButton.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (collectionButton.gameObject , iTween.Hash ("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		// ValueTo runs from 1 to 0 over 0.15 s and passes each value to OnUpdateBalloonPanel.
		iTween.ValueTo (gameObject , iTween.Hash ("from", 1, "to", 0, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
	}
	private void OtherObjectOpen()
	{
		iTween.ScaleTo (startButton.gameObject , iTween.Hash ("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (recordButton.gameObject , iTween.Hash ("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (trophyButton.gameObject , iTween.Hash ("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo (collectionButton.gameObject , iTween.Hash ("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ValueTo (gameObject , iTween.Hash ("from", 0, "to", 1, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
	}

	/// <summary>
	/// Only x and y follow the tweened value; z stays at 1.
	/// </summary>
	void OnUpdateBalloonPanel( float val ){ balloonPanel.GetComponent<RectTransform>().localScale = new Vector3(val , val , 1); }

}
