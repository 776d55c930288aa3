/*
 * Toggles a record panel that lists earnings per category from DataManager.LoadData against the
 * current target amount. PushOpenRecordView is the entry point: it ignores presses while the
 * string field state is "Stop", then either closes the panel or calls Redisplay and opens it.
 * Opening hides the ad frame and the main buttons, moves the camera wrap to a fixed pose, and then
 * scales the panel in. Closing reverses these steps. Each coroutine sets state back to "OK" only
 * as its last step, so presses made during an animation are dropped.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RecordManager : MonoBehaviour
{
	public GameObject RecordPanel;

	public GameObject mainCameraWrap;

	public GameObject startButton;

	public GameObject logButton;

	public GameObject trophyButton;

	public GameObject collectionButton;

	public GameObject balloonPanel;

	public Text TitleText;

	public Text TotalWorld;

	public Text TotalWorldPlus;

	public Text PedigreeWorld;

	public Text SportsWorld;

	public Text MusicWorld;

	public Text IllustWorld;

	public Text LiteratureWorld;

	public Text MachineWorld;

	public Text CommunicationWorld;

	public Text EducationWorld;

	public Text MedicineWorld;

	public Text EntertainmentWorld;

	public Text NatureWorld;

	public Text CraftsmanWorld;

	public Text PhysicalWorld;

	public Text ServantWorld;

	public Text BrainWorld;

	public Text FoodWorld;

	public Text CreatorWorld;

	public Text ForeignCoWorld;

	public Text AestheticsWorld;

	public Text BusinessWorld;

	public Text MathematicsWorld;

	public Text LawWorld;

	public Text IndividualWorld;

	public Text CuriosityWorld;

	public Text FantasyWorld;

	/// <summary>
	/// "OK" means idle. PushOpenRecordView sets it to "Stop" before starting a coroutine, and each
	/// coroutine restores "OK" near its end.
	/// </summary>
	private string state = "OK";

	/// <summary>
	/// Length in seconds of the camera move and rotation, and also of the wait before the panel
	/// appears or starts to shrink.
	/// </summary>
	public float animateTime = 0.5f;

	public void PushOpenRecordView()
	{
		// When MainManager.created is true, the camera wrap is looked up by name on each press and
		// replaces the reference set in the inspector.
		if (MainManager.created)
		{
			this.mainCameraWrap = GameObject.Find("MainCameraWrap").gameObject;
		}
		if (this.state != "OK")
		{
			return;
		}
		this.state = "Stop";
		// Whether the panel is active decides the direction of the toggle: an active panel is
		// closed, an inactive one is refreshed and opened.
		if (this.RecordPanel.activeSelf)
		{
			StartCoroutine(this.CloseCoroutine());
			return;
		}
		// The values are refreshed before the open animation, so the panel shows current data when
		// it appears.
		this.Redisplay();
		StartCoroutine(this.OpenCoroutine());
	}

	public void Redisplay()
	{
		this.ViewCount(this.PedigreeWorld, DataManager.LoadData.PedigreeWorld);
		this.ViewCount(this.SportsWorld, DataManager.LoadData.SportsWorld);
		this.ViewCount(this.MusicWorld, DataManager.LoadData.MusicWorld);
		this.ViewCount(this.IllustWorld, DataManager.LoadData.IllustWorld);
		this.ViewCount(this.LiteratureWorld, DataManager.LoadData.LiteratureWorld);
		this.ViewCount(this.MachineWorld, DataManager.LoadData.MachineWorld);
		this.ViewCount(this.CommunicationWorld, DataManager.LoadData.CommunicationWorld);
		this.ViewCount(this.EducationWorld, DataManager.LoadData.EducationWorld);
		this.ViewCount(this.MedicineWorld, DataManager.LoadData.MedicineWorld);
		this.ViewCount(this.EntertainmentWorld, DataManager.LoadData.EntertainmentWorld);
		this.ViewCount(this.NatureWorld, DataManager.LoadData.NatureWorld);
		this.ViewCount(this.CraftsmanWorld, DataManager.LoadData.CraftsmanWorld);
		this.ViewCount(this.PhysicalWorld, DataManager.LoadData.PhysicalWorld);
		this.ViewCount(this.ServantWorld, DataManager.LoadData.ServantWorld);
		this.ViewCount(this.BrainWorld, DataManager.LoadData.BrainWorld);
		this.ViewCount(this.FoodWorld, DataManager.LoadData.FoodWorld);
		this.ViewCount(this.CreatorWorld, DataManager.LoadData.CreatorWorld);
		this.ViewCount(this.ForeignCoWorld, DataManager.LoadData.ForeignCoWorld);
		this.ViewCount(this.AestheticsWorld, DataManager.LoadData.AestheticsWorld);
		this.ViewCount(this.BusinessWorld, DataManager.LoadData.BusinessWorld);
		this.ViewCount(this.MathematicsWorld, DataManager.LoadData.MathematicsWorld);
		this.ViewCount(this.LawWorld, DataManager.LoadData.LawWorld);
		this.ViewCount(this.IndividualWorld, DataManager.LoadData.IndividualWorld);
		this.ViewCount(this.CuriosityWorld, DataManager.LoadData.CuriosityWorld);
		this.ViewCount(this.FantasyWorld, DataManager.LoadData.FantasyWorld);
		// The cast to double avoids integer division. For example, 250 earned against a target of
		// 1000 gives 0.25, shown as "25%" with blue 0.25 and red 0.75. A target of 0 gives
		// infinity, or NaN when both values are 0, rather than an exception.
		float ratio = (float)((double)DataManager.LoadData.TotalWorldPlus / DataManager.LoadData.TargetMoney);
		// Writes the computed ratio back into the loaded data, so displaying the panel also
		// updates that value.
		DataManager.LoadData.TotalWorldPercent = ratio;
		this.TitleText.text = "次の目標金額(Lv" + DataManager.LoadData.GameSection.ToString() + ")\u00a0" + ResultManager.ConvertPopulationText(DataManager.LoadData.TargetMoney);
		this.TotalWorld.text = "今まで稼いだお金\u00a0" + ResultManager.ConvertPopulationText(DataManager.LoadData.TotalWorldPlus);
		this.TotalWorldPlus.text = "達成度\u00a0" + Mathf.Round(ratio * 100f).ToString() + "%";
		Color color = this.TotalWorldPlus.color;
		color.b = ratio;
		color.r = 1f - ratio;
		this.TotalWorldPlus.color = color;
	}

	private void ViewCount(Text originComp, long val)
	{
		// Scaled by 25, so a category holding one twenty-fifth of the target reaches ratio 1
		// (fully blue). For example, 20 against 1000 gives 0.5, which is half blue and half red.
		// The ratio is capped only at 10.
		float ratio = (float)((double)val / DataManager.LoadData.TargetMoney) * 25f;
		if (ratio >= 10f)
		{
			ratio = 10f;
		}
		originComp.text = ResultManager.ConvertPopulationText2(val);
		Color color = originComp.color;
		color.b = ratio;
		color.r = 1f - ratio;
		originComp.color = color;
	}

	private IEnumerator OpenCoroutine()
	{
		// Hidden while the panel is open and shown again as the last step of CloseCoroutine.
		GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(false);
		GetComponent<MainManager>().audioManager.buttonSE("openR");
		// Both animators stay disabled until CloseCoroutine re-enables them after the camera has
		// returned.
		this.mainCameraWrap.GetComponent<Animator>().enabled = false;
		this.balloonPanel.GetComponent<Animator>().enabled = false;
		this.OtherObjectClose();
		iTween.MoveTo(this.mainCameraWrap, iTween.Hash("position", new Vector3(15.59157f, 52.4f, -59.41f), "time", this.animateTime, "easeType", "easeInQuart"));
		iTween.RotateTo(this.mainCameraWrap, iTween.Hash("rotation", new Vector3(49.70023f, 345f, 0f), "time", this.animateTime, "easeType", "easeInQuart"));
		// The panel appears only after the camera tween has finished.
		yield return new WaitForSeconds(this.animateTime);
		this.RecordPanel.SetActive(true);
		// Scale is reset to one because closing leaves it at zero. ScaleFrom then grows the panel
		// from zero back to one.
		this.RecordPanel.transform.localScale = Vector3.one;
		iTween.ScaleFrom(this.RecordPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		this.state = "OK";
	}

	private IEnumerator CloseCoroutine()
	{
		GetComponent<MainManager>().audioManager.buttonSE("closeR");
		iTween.MoveTo(this.mainCameraWrap, iTween.Hash("position", new Vector3(8.88f, 23.5f, -67.28f), "time", this.animateTime, "easeType", "easeInBack"));
		iTween.RotateTo(this.mainCameraWrap, iTween.Hash("rotation", new Vector3(10f, 350f, 0f), "time", this.animateTime, "easeType", "easeInBack"));
		yield return new WaitForSeconds(this.animateTime);
		// The shrink lasts 0.15 s, and the 0.3 s wait below covers it before the panel is
		// deactivated.
		iTween.ScaleTo(this.RecordPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		this.OtherObjectOpen();
		yield return new WaitForSeconds(0.3f);
		this.RecordPanel.SetActive(false);
		this.mainCameraWrap.GetComponent<Animator>().enabled = true;
		this.balloonPanel.GetComponent<Animator>().enabled = true;
		this.state = "OK";
		GameObject.Find("NendAdCanvas").transform.Find("NendAdFlame").gameObject.SetActive(true);
	}

	private void OtherObjectClose()
	{
		iTween.ScaleTo(this.startButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.logButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.trophyButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.collectionButton.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.balloonPanel.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.15f, "easeType", "linear"));
		// Drives OnUpdateBalloonPanel each frame with a value falling from 1 to 0, alongside the
		// ScaleTo on the same balloon panel.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
	}

	private void OtherObjectOpen()
	{
		iTween.ScaleTo(this.startButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.logButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.trophyButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.collectionButton.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		iTween.ScaleTo(this.balloonPanel.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "easeType", "linear"));
		// Mirrors the tween in OtherObjectClose, with the value rising from 0 to 1 so the balloon
		// panel returns to full size.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.15f, "easeType", "linear", "onupdate", "OnUpdateBalloonPanel"));
	}

	private void OnUpdateBalloonPanel(float val)
	{
		// Only x and y follow the tweened value, and z stays 1.
		this.balloonPanel.GetComponent<RectTransform>().localScale = new Vector3(val, val, 1f);
	}
}
