/*
 * Builds and tears down a scrollable collection screen that shows earned special trophies and
 * earned jobs as tiles, four to a row, reading names and effects from a SQLite database. Opening
 * the panel clones a fresh content object, fills the special trophy block, and adds a first batch
 * of job tiles. A per-frame coroutine then adds more job tiles whenever the view is scrolled near
 * the bottom. Closing destroys the clone through a stored delegate and resets the read position.
 * Separately, static TrophyCheck unlocks special trophy slots from score and game state and queues
 * each new one in CurrentState.trophyStock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class CollectionPanelManager : MonoBehaviour {

	//Resourceフォルダから取得する画像ファイル
	Sprite[] jobIconImage;
	/// <summary>
	/// Together with jobIconImage, these sprite arrays are indexed directly by the iconNo,
	/// iconColor and panel-image numbers from the database, so Start must have filled them before
	/// any tile is built.
	/// </summary>
	Sprite[] jobCircleImage;
	Sprite[] jobPanelImage;
	public GameObject CollectionPanelWrap;
	public GameObject jobPanelViewport;
	public GameObject jobPanelContent;
	/// <summary>
	/// StartView replaces these layout and text references with the matching children of each new
	/// content clone, so the inspector values are only the starting point.
	/// </summary>
	public LayoutElement specialTrophyPanel;
	public LayoutElement panelTitle;
	public LayoutElement effectTextParent;
	public Text BabyRarelityUpText;
	public Text StorongNewGameUpTetxt;
	public LayoutElement specialCompleteTextParent;
	public Text specialCompleteText;
	public LayoutElement jobCompleteTextParent;
	public Text jobCompleteText;
	/// <summary>
	/// Prefabs cloned for each row of four tiles, each tile, and each round icon placed on a tile.
	/// </summary>
	public GameObject jobPanelRow;
	public GameObject jobPanel;
	public GameObject jobPanelCircle;
	/// <summary>
	/// Keeps the scroll-polling loop running; cleared once every job log entry has been scanned or
	/// when the panel closes.
	/// </summary>
	bool onCoroutine;
	/// <summary>
	/// Returns the content clone made by the latest StartView; set with plain assignment, so it
	/// always points at the newest clone.
	/// </summary>
	event Func<GameObject> returnPanelObjCallBackMethod;
	/// <summary>
	/// Destroys the content clone captured by the latest StartView; null until the first open.
	/// </summary>
	event Action destoryPanelCallBackMethod;
	/// <summary>
	/// Number of AlreadyJobLog indexes already scanned into tiles; 0 also tells StartView to build
	/// a new content clone.
	/// </summary>
	int Midstream;

	/// <summary>
	/// Loads every sprite under each Resources folder once, before any button can build tiles.
	/// </summary>
	void Start () {
		jobIconImage = Resources.LoadAll<Sprite>("JobIcon/");
		jobCircleImage = Resources.LoadAll<Sprite>("JobCircle/");
		jobPanelImage = Resources.LoadAll<Sprite>("jobPanel/");
	}
	
	//トロフゥイ
	public void PushCollectionOpenButton(){
		GetComponent<MainManager>().audioManager.buttonSE("openC");
		// Only an inactive panel is set up, so a repeated press while it is open adds no second
		// clone or second polling loop.
		if(!CollectionPanelWrap.activeSelf){
			// Set before StartView, because its first batch clears the flag when 20 tiles already
			// exhaust the log; setting it afterwards would undo that and keep polling past the
			// end.
			onCoroutine = true;
			StartView();
			StartCoroutine(CheckScrollBottomCorotine());
			CollectionPanelWrap.SetActive(true);
		}
	}

	public void PushCollectionCloseButton(){
		GetComponent<MainManager>().audioManager.buttonSE("closeC");
		// Resetting to 0 makes the next open build a new content clone and start reading from the
		// first job again.
		Midstream = 0;
		onCoroutine = false;
		// A reopen starts its own polling, so the old one must not wake up beside it.
		StopAllCoroutines();
		if(CollectionPanelWrap.activeSelf){
			// The delegate is null if the panel was never opened, so it is checked before the
			// call.
			if(destoryPanelCallBackMethod != null){
				destoryPanelCallBackMethod();
			}
			CollectionPanelWrap.SetActive(false);
		}
	}



	/// <summary>
	/// Polls every frame while the panel is open and appends job panels once the content has been
	/// scrolled to within 10 units of its bottom (anchoredPosition.y close to the content height
	/// less the viewport height).
	/// The first check waits one second after opening.
	/// </summary>
	IEnumerator CheckScrollBottomCorotine(){
		yield return new WaitForSeconds(1f);
		while(onCoroutine){ 
			yield return null;
			// Example: content height 3000 and viewport height 800 give 2200, so the test passes
			// once anchoredPosition.y is above 2190. The delegate is read every frame, so the
			// check follows whichever clone is current.
			if(returnPanelObjCallBackMethod().GetComponent<RectTransform>().sizeDelta.y - jobPanelViewport.GetComponent<RectTransform>().rect.height < returnPanelObjCallBackMethod().GetComponent<RectTransform>().anchoredPosition.y + 10){
				// When fewer than 40 entries remain, only the remainder is requested and polling
				// is switched off, because this is the last batch.
				if(Midstream + 40 > DataManager.LoadData.AlreadyJobLog.Length){
					onCoroutine = false;
					JobTrophyPanelViewReview(DataManager.LoadData.AlreadyJobLog.Length - Midstream);
				}else{
					JobTrophyPanelViewReview(40);
				}
			}
		}
	}

	/// <summary>
	/// Prepares the panel for display: binds to a content clone, sizes the fixed blocks to the
	/// screen, writes the bonus and completion texts, lays out special trophies and adds the first
	/// 20 job tiles.
	/// </summary>
	void StartView(){
		// A new clone is made only while Midstream is 0, which the close handler restores;
		// otherwise the existing clone and its bound fields are reused.
		if(Midstream == 0){
			GameObject jobPanelContentIns = Instantiate(jobPanelContent);
			jobPanelContentIns.transform.SetParent(jobPanelViewport.transform, false);
			// The ScrollRect must scroll the new clone, or the bottom check in the coroutine would
			// measure an object that is not moving.
			CollectionPanelWrap.GetComponent<ScrollRect>().content = jobPanelContentIns.GetComponent<RectTransform>();
			specialTrophyPanel = jobPanelContentIns.transform.Find("SpecialTrophyPanel").GetComponent<LayoutElement>();
			panelTitle = jobPanelContentIns.transform.Find("TitlePanel").GetComponent<LayoutElement>();
			effectTextParent = jobPanelContentIns.transform.Find("EffectPanel").GetComponent<LayoutElement>();
			BabyRarelityUpText = jobPanelContentIns.transform.Find("EffectPanel/RareText").GetComponent<Text>();
			StorongNewGameUpTetxt = jobPanelContentIns.transform.Find("EffectPanel/NewGameText").GetComponent<Text>();
			specialCompleteTextParent = jobPanelContentIns.transform.Find("SpecialTrophyPanel/Image/TrophyCompleteTextPanel").GetComponent<LayoutElement>();
			specialCompleteText = jobPanelContentIns.transform.Find("SpecialTrophyPanel/Image/TrophyCompleteTextPanel/Text").GetComponent<Text>();
			jobCompleteTextParent = jobPanelContentIns.transform.Find("JobCompleteTextPanel").GetComponent<LayoutElement>();
			jobCompleteText = jobPanelContentIns.transform.Find("JobCompleteTextPanel/Text").GetComponent<Text>();
			// Both closures capture this clone, so later batches are appended to it and closing
			// destroys exactly it.
			returnPanelObjCallBackMethod = delegate() {
				return jobPanelContentIns;
			};
			destoryPanelCallBackMethod = delegate() {
				Destroy(jobPanelContentIns);
			};
		}
		// Heights scale with the screen; with a height of 1920 the title gets round(255.36) = 255
		// and each text strip gets round(109.44) = 109.
		panelTitle.minHeight = Mathf.RoundToInt(Screen.height * 0.133f);
		effectTextParent.minHeight = Mathf.RoundToInt(Screen.height * 0.057f);
		specialCompleteTextParent.minHeight = Mathf.RoundToInt(Screen.height * 0.057f);
		jobCompleteTextParent.minHeight = Mathf.RoundToInt(Screen.height * 0.057f);

		// Shows the accumulated bonus percentages with one decimal place.
		BabyRarelityUpText.text = "レア赤ちゃん出現確率+" + DataManager.LoadData4.BabyRarelityUp.ToString("F1") + "%";
		StorongNewGameUpTetxt.text = "人生巻き戻し発生確率+" + DataManager.LoadData4.StorongNewGameUp.ToString("F1") + "%";
		// Completion is earned count over slot count; 12 of 49 gives 1200 / 49 = 24.49, shown as
		// "complete 24.5%". The float cast keeps the fraction.
		specialCompleteText.text = "complete " + ((float)(DataManager.LoadData4.AchievementSpecialCount * 100) / DataManager.LoadData4.SpecialTrophy.Length).ToString("F1") + "%";
		jobCompleteText.text = "complete " + ((float)(DataManager.LoadData4.AchievementJobCount * 100) / DataManager.LoadData.AlreadyJobLog.Length).ToString("F1") + "%";

		// The special block cannot size itself, so its minimum height is 30 plus the completion
		// strip plus the summed row heights, e.g. 30 + 109 + 768 for two rows on a 1920-high
		// screen.
		specialTrophyPanel.minHeight = 30 + specialCompleteTextParent.minHeight + SpecialTrophyPanelView();
		// Only 20 job tiles are built at open; the coroutine adds the rest in batches of 40 as the
		// user scrolls.
		JobTrophyPanelViewReview(20);
	}

	/// <summary>
	/// Lays out one tile per earned special trophy inside the block's "Image" child and returns the
	/// total height of the rows it created.
	/// </summary>
	int SpecialTrophyPanelView(){
		int rowHeightSum = 0;
 		GameObject jobPanelMask = specialTrophyPanel.transform.Find("Image").gameObject;
 		SqliteDatabase sqlDB = new SqliteDatabase("GameFour2.db");
		//今回のSQLコマンド
		string sqlQuery = string.Format("SELECT name, iconNo, iconColor, effectNo, effectVal FROM SpecialTrophy WHERE 1 LIMIT {0};", DataManager.LoadData4.SpecialTrophy.Length);
		// The query returns at most one row per trophy slot; row ii is paired with
		// SpecialTrophy[ii], so table order must match slot order.
		DataTable dataTable = sqlDB.ExecuteQuery(sqlQuery);
		int column=0; GameObject panelRow = null;
		int fontsize = Mathf.RoundToInt(Screen.height * 0.03f);
		// Integer division: a 1920-high screen gives 384-unit rows.
		int rowHeight = Screen.height/5;
		for(int ii = 0; ii < DataManager.LoadData4.SpecialTrophy.Length; ii++){
			// The column wraps before the skip test, and unearned slots do not advance it, so
			// earned tiles pack left to right with no gaps.
			if(column == 4){column=0;}//4項目を1列に想定
			if(DataManager.LoadData4.SpecialTrophy[ii] == 0){continue;}
			GameObject trophyPanel = CreateTrophyPanel(dataTable,ii, fontsize);
			if(column==0){
 				panelRow = Instantiate(jobPanelRow);
				panelRow.transform.SetParent(jobPanelMask.transform, false);
				panelRow.GetComponent<LayoutElement>().minHeight = rowHeight;
				// Counted only when a row is created, so 6 earned trophies make 2 rows and return
				// 2 × rowHeight.
				rowHeightSum += rowHeight;
			}
			trophyPanel.transform.SetParent(panelRow.transform, false);
			// Each tile anchors to one quarter of the row width, with a small top and bottom
			// margin.
			switch(column){
				case 0: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.25f, 0.99f);break;
				case 1: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.25f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.99f);break;
				case 2: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.75f, 0.99f);break;
				case 3: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.75f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.99f);break;
			}
			column++;
		}
		return rowHeightSum;
	}

	//指定した要素分をパネル化して追加
	void JobTrophyPanelViewReview(int NeedCount=40){
		// Appends up to NeedCount earned job tiles starting at log index Midstream, then advances
		// Midstream past every index it scanned.
		SqliteDatabase sqlDB = new SqliteDatabase("GameFour2.db");
		//今回のSQLコマンド
		string sqlQuery = string.Format("SELECT name, iconNo, iconColor, effectNo, effectVal FROM Job WHERE id >= {0} LIMIT {1};", Midstream, DataManager.LoadData.AlreadyJobLog.Length);
		// Row ii is paired with AlreadyJobLog[ii + Midstream], which assumes Job ids match log
		// indexes one to one, starting from Midstream.
		DataTable dataTable = sqlDB.ExecuteQuery(sqlQuery);
		// Every call starts a new row, so a row left partly filled by the previous batch stays
		// partly filled.
		int column=0; GameObject panelRow = null;
		int fontsize = Mathf.RoundToInt(Screen.height * 0.03f);
		int rowHeight = Screen.height/5;
		for(int ii = 0; ii < NeedCount; ii++){//必要分読み込むまで進める
			// Stops at the end of the log even when the quota is not yet met.
			if(ii >= DataManager.LoadData.AlreadyJobLog.Length - Midstream){break;}
			//一行4項目想定
			if(column == 4){column=0;}
			// Raising NeedCount makes unearned entries not count toward the quota; e.g. a request
			// for 20 with 5 unearned entries among the first 25 scans 25 indexes and builds 20
			// tiles.
			if(DataManager.LoadData.AlreadyJobLog[ii+Midstream] == 0){NeedCount++;continue;}//見つけたものを作製しないChoose配列内0なら対象外NeedCount調整
			GameObject trophyPanel = CreateTrophyPanel(dataTable,ii, fontsize);
			if(column==0){
 				panelRow = Instantiate(jobPanelRow);
				// Rows go under the current clone returned by the delegate, not under the prefab.
				panelRow.transform.SetParent(returnPanelObjCallBackMethod().transform, false);
				panelRow.GetComponent<LayoutElement>().minHeight = rowHeight;
			}
			trophyPanel.transform.SetParent(panelRow.transform, false);
			switch(column){
				case 0: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.25f, 0.99f);break;
				case 1: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.25f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.99f);break;
				case 2: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(0.75f, 0.99f);break;
				case 3: 
					trophyPanel.GetComponent<RectTransform>().anchorMin = new Vector2(0.75f,0.01f); trophyPanel.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.99f);break;
			}
			column++;
		}
		// NeedCount now equals the number of indexes scanned, so Midstream lands just past them
		// (25 in the example above). After a break it overshoots the log length.
		Midstream += NeedCount;//必要分読込済み位置記録
		// Reaching or passing the log length means nothing is left to add, so polling stops.
		if(Midstream >= DataManager.LoadData.AlreadyJobLog.Length){
			onCoroutine = false;
		}
	}

	/// <summary>
	/// Maps an effect value to a panel sprite index from 1 to 5: up to 1 gives 1, 2–9 gives 2,
	/// 10–30 gives 3, 31–99 gives 4, and 100 or more gives 5. For example, 25 gives 3. Index 0 is
	/// never returned.
	/// </summary>
	public static int SwitchJobPanelImage(int val){
		if(val <= 1){return 1;}
		if(val < 10){return 2;}
		if(val <= 30){return 3;}
		if(val < 100){return 4;}
		return 5;
	}

	/// <summary>
	/// Each slot is tested on its own and only while still 0, so one call can unlock several
	/// trophies and never repeats one. Slot 0 is not tested, and SpecialTrophy needs at least 49
	/// entries and JobLog at least 3.
	/// </summary>
	public static void TrophyCheck(long score){
		// Slots 1–3 follow thresholds on the running TotalWorldPlus.
		if(DataManager.LoadData4.SpecialTrophy[1] == 0 && DataManager.LoadData.TotalWorldPlus >= 100000000){DataManager.LoadData4.SpecialTrophy[1] = 1; AddSpecialTrophyState("1");}
		if(DataManager.LoadData4.SpecialTrophy[2] == 0 && DataManager.LoadData.TotalWorldPlus >= 1000000000000){DataManager.LoadData4.SpecialTrophy[2] = 1; AddSpecialTrophyState("2");}
		if(DataManager.LoadData4.SpecialTrophy[3] == 0 && DataManager.LoadData.TotalWorldPlus >= 10000000000000000){DataManager.LoadData4.SpecialTrophy[3] = 1; AddSpecialTrophyState("3");}
		// Slots 4–13 step the score threshold up by a factor of ten each, from 10^7 to 10^16.
		if(DataManager.LoadData4.SpecialTrophy[4] == 0 && score >= 10000000){DataManager.LoadData4.SpecialTrophy[4] = 1; AddSpecialTrophyState("4");}
		if(DataManager.LoadData4.SpecialTrophy[5] == 0 && score >= 100000000){DataManager.LoadData4.SpecialTrophy[5] = 1; AddSpecialTrophyState("5");}
		if(DataManager.LoadData4.SpecialTrophy[6] == 0 && score >= 1000000000){DataManager.LoadData4.SpecialTrophy[6] = 1; AddSpecialTrophyState("6");}
		if(DataManager.LoadData4.SpecialTrophy[7] == 0 && score >= 10000000000){DataManager.LoadData4.SpecialTrophy[7] = 1; AddSpecialTrophyState("7");}
		if(DataManager.LoadData4.SpecialTrophy[8] == 0 && score >= 100000000000){DataManager.LoadData4.SpecialTrophy[8] = 1; AddSpecialTrophyState("8");}
		if(DataManager.LoadData4.SpecialTrophy[9] == 0 && score >= 1000000000000){DataManager.LoadData4.SpecialTrophy[9] = 1; AddSpecialTrophyState("9");}
		if(DataManager.LoadData4.SpecialTrophy[10] == 0 && score >= 10000000000000){DataManager.LoadData4.SpecialTrophy[10] = 1; AddSpecialTrophyState("10");}
		if(DataManager.LoadData4.SpecialTrophy[11] == 0 && score >= 100000000000000){DataManager.LoadData4.SpecialTrophy[11] = 1; AddSpecialTrophyState("11");}
		if(DataManager.LoadData4.SpecialTrophy[12] == 0 && score >= 1000000000000000){DataManager.LoadData4.SpecialTrophy[12] = 1; AddSpecialTrophyState("12");}
		if(DataManager.LoadData4.SpecialTrophy[13] == 0 && score >= 10000000000000000){DataManager.LoadData4.SpecialTrophy[13] = 1; AddSpecialTrophyState("13");}
		// Slots 14–19 follow the earned job count in steps of 100.
		if(DataManager.LoadData4.SpecialTrophy[14] == 0 && DataManager.LoadData4.AchievementJobCount >= 100){DataManager.LoadData4.SpecialTrophy[14] = 1; AddSpecialTrophyState("14");}
		if(DataManager.LoadData4.SpecialTrophy[15] == 0 && DataManager.LoadData4.AchievementJobCount >= 200){DataManager.LoadData4.SpecialTrophy[15] = 1; AddSpecialTrophyState("15");}
		if(DataManager.LoadData4.SpecialTrophy[16] == 0 && DataManager.LoadData4.AchievementJobCount >= 300){DataManager.LoadData4.SpecialTrophy[16] = 1; AddSpecialTrophyState("16");}
		if(DataManager.LoadData4.SpecialTrophy[17] == 0 && DataManager.LoadData4.AchievementJobCount >= 400){DataManager.LoadData4.SpecialTrophy[17] = 1; AddSpecialTrophyState("17");}
		if(DataManager.LoadData4.SpecialTrophy[18] == 0 && DataManager.LoadData4.AchievementJobCount >= 500){DataManager.LoadData4.SpecialTrophy[18] = 1; AddSpecialTrophyState("18");}
		if(DataManager.LoadData4.SpecialTrophy[19] == 0 && DataManager.LoadData4.AchievementJobCount >= 600){DataManager.LoadData4.SpecialTrophy[19] = 1; AddSpecialTrophyState("19");}
		// Slots 20–24 follow strongNewGameCount from 1 to 5.
		if(DataManager.LoadData4.SpecialTrophy[20] == 0 && CurrentState.strongNewGameCount >= 1){DataManager.LoadData4.SpecialTrophy[20] = 1; AddSpecialTrophyState("20");}
		if(DataManager.LoadData4.SpecialTrophy[21] == 0 && CurrentState.strongNewGameCount >= 2){DataManager.LoadData4.SpecialTrophy[21] = 1; AddSpecialTrophyState("21");}
		if(DataManager.LoadData4.SpecialTrophy[22] == 0 && CurrentState.strongNewGameCount >= 3){DataManager.LoadData4.SpecialTrophy[22] = 1; AddSpecialTrophyState("22");}
		if(DataManager.LoadData4.SpecialTrophy[23] == 0 && CurrentState.strongNewGameCount >= 4){DataManager.LoadData4.SpecialTrophy[23] = 1; AddSpecialTrophyState("23");}
		if(DataManager.LoadData4.SpecialTrophy[24] == 0 && CurrentState.strongNewGameCount >= 5){DataManager.LoadData4.SpecialTrophy[24] = 1; AddSpecialTrophyState("24");}
		// Slots 25–31 each match one exact spirit string; the comparison is case-sensitive.
		if(DataManager.LoadData4.SpecialTrophy[25] == 0 && CurrentState.spirit == "Neko"){DataManager.LoadData4.SpecialTrophy[25] = 1; AddSpecialTrophyState("25");}
		if(DataManager.LoadData4.SpecialTrophy[26] == 0 && CurrentState.spirit == "Ribon"){DataManager.LoadData4.SpecialTrophy[26] = 1; AddSpecialTrophyState("26");}
		if(DataManager.LoadData4.SpecialTrophy[27] == 0 && CurrentState.spirit == "Gao"){DataManager.LoadData4.SpecialTrophy[27] = 1; AddSpecialTrophyState("27");}
		if(DataManager.LoadData4.SpecialTrophy[28] == 0 && CurrentState.spirit == "Kuma"){DataManager.LoadData4.SpecialTrophy[28] = 1; AddSpecialTrophyState("28");}
		if(DataManager.LoadData4.SpecialTrophy[29] == 0 && CurrentState.spirit == "Nezumi"){DataManager.LoadData4.SpecialTrophy[29] = 1; AddSpecialTrophyState("29");}
		if(DataManager.LoadData4.SpecialTrophy[30] == 0 && CurrentState.spirit == "Demon"){DataManager.LoadData4.SpecialTrophy[30] = 1; AddSpecialTrophyState("30");}
		if(DataManager.LoadData4.SpecialTrophy[31] == 0 && CurrentState.spirit == "God"){DataManager.LoadData4.SpecialTrophy[31] = 1; AddSpecialTrophyState("31");}
		// Slots 32–36 reward a low score; the checks nest, so a score of 50 unlocks 32, 33 and 34
		// in the same call.
		if(DataManager.LoadData4.SpecialTrophy[32] == 0 && score <= 500){DataManager.LoadData4.SpecialTrophy[32] = 1; AddSpecialTrophyState("32");}
		if(DataManager.LoadData4.SpecialTrophy[33] == 0 && score <= 100){DataManager.LoadData4.SpecialTrophy[33] = 1; AddSpecialTrophyState("33");}
		if(DataManager.LoadData4.SpecialTrophy[34] == 0 && score <= 50){DataManager.LoadData4.SpecialTrophy[34] = 1; AddSpecialTrophyState("34");}
		if(DataManager.LoadData4.SpecialTrophy[35] == 0 && score <= 20){DataManager.LoadData4.SpecialTrophy[35] = 1; AddSpecialTrophyState("35");}
		if(DataManager.LoadData4.SpecialTrophy[36] == 0 && score <= 10){DataManager.LoadData4.SpecialTrophy[36] = 1; AddSpecialTrophyState("36");}
		// Slots 37–41 need one specific current job combined with one specific previous-job value.
		if(DataManager.LoadData4.SpecialTrophy[37] == 0 && CurrentState.currentJobID == 0  && CurrentState.currentPreJob == 3){DataManager.LoadData4.SpecialTrophy[37] = 1; AddSpecialTrophyState("37");}
		if(DataManager.LoadData4.SpecialTrophy[38] == 0 && CurrentState.currentJobID == 1  && CurrentState.currentPreJob == 3){DataManager.LoadData4.SpecialTrophy[38] = 1; AddSpecialTrophyState("38");}
		if(DataManager.LoadData4.SpecialTrophy[39] == 0 && CurrentState.currentJobID == 3  && CurrentState.currentPreJob == 3){DataManager.LoadData4.SpecialTrophy[39] = 1; AddSpecialTrophyState("39");}
		if(DataManager.LoadData4.SpecialTrophy[40] == 0 && CurrentState.currentJobID == 174  && CurrentState.currentPreJob == 1){DataManager.LoadData4.SpecialTrophy[40] = 1; AddSpecialTrophyState("40");}
		if(DataManager.LoadData4.SpecialTrophy[41] == 0 && CurrentState.currentJobID == 499  && CurrentState.currentPreJob == 3){DataManager.LoadData4.SpecialTrophy[41] = 1; AddSpecialTrophyState("41");}
		// Slots 42–45 need the current job to match JobLog[1], either exactly or within a small
		// group of ids.
		if(DataManager.LoadData4.SpecialTrophy[42] == 0 && CurrentState.currentJobID == 999  && DataManager.LoadData4.JobLog[1] == 999){DataManager.LoadData4.SpecialTrophy[42] = 1; AddSpecialTrophyState("42");}
		if(DataManager.LoadData4.SpecialTrophy[43] == 0){if(CurrentState.currentJobID == 290 || CurrentState.currentJobID == 291 ||CurrentState.currentJobID == 292){if(DataManager.LoadData4.JobLog[1] == 290 || DataManager.LoadData4.JobLog[1] == 291 ||DataManager.LoadData4.JobLog[1] == 292){DataManager.LoadData4.SpecialTrophy[43] = 1; AddSpecialTrophyState("43");}}}
		if(DataManager.LoadData4.SpecialTrophy[44] == 0){if(CurrentState.currentJobID == 490 || CurrentState.currentJobID == 491){if(DataManager.LoadData4.JobLog[1] == 490 || DataManager.LoadData4.JobLog[1] == 491){DataManager.LoadData4.SpecialTrophy[44] = 1; AddSpecialTrophyState("44");}}}
		if(DataManager.LoadData4.SpecialTrophy[45] == 0 && CurrentState.currentJobID == 503 && DataManager.LoadData4.JobLog[1] == 503){DataManager.LoadData4.SpecialTrophy[45] = 1; AddSpecialTrophyState("45");}
		// Slots 46–48 escalate for job 524: holding it now, then also in JobLog[1], then also in
		// JobLog[2].
		if(DataManager.LoadData4.SpecialTrophy[46] == 0 && CurrentState.currentJobID == 524){DataManager.LoadData4.SpecialTrophy[46] = 1; AddSpecialTrophyState("46");}
		if(DataManager.LoadData4.SpecialTrophy[47] == 0 && CurrentState.currentJobID == 524  && DataManager.LoadData4.JobLog[1] == 524){DataManager.LoadData4.SpecialTrophy[47] = 1; AddSpecialTrophyState("47");}
		if(DataManager.LoadData4.SpecialTrophy[48] == 0 && CurrentState.currentJobID == 524  && DataManager.LoadData4.JobLog[1] == 524 && DataManager.LoadData4.JobLog[2] == 524){DataManager.LoadData4.SpecialTrophy[48] = 1; AddSpecialTrophyState("48");}
	}

	/// <summary>
	/// Queues a newly unlocked trophy as the pair {"Special", number}, creating the shared list on
	/// first use.
	/// </summary>
	static void AddSpecialTrophyState(string no){
		if(CurrentState.trophyStock == null){
			List<string[]> ls = new List<string[]>();
			ls.Add(new string[] {"Special", no});
			CurrentState.trophyStock = ls;
		}else{
			CurrentState.trophyStock.Add(new string[] {"Special", no});
		}
	}
	
	/// <summary>
	/// Builds one unparented tile from row i: a background chosen by effect value, a name, an
	/// effect label, and an icon circle. With onResult it also adds the effect to the saved bonus
	/// totals.
	/// </summary>
	public GameObject CreateTrophyPanel(DataTable dataTable,int i, int fontSize, bool onResult=false){
		string jName = (string)dataTable[i]["name"];
		GameObject foundedJobPanel = Instantiate(jobPanel);
		// The casts unbox, so these columns must come back as int values; an effectVal of 25
		// selects panel sprite 3.
		int panelImageNo = SwitchJobPanelImage((int)dataTable[i]["effectVal"]);
		foundedJobPanel.transform.Find("Image").GetComponent<Image>().sprite = jobPanelImage[panelImageNo];
		Text jobNameText = foundedJobPanel.transform.Find("Image/Text").GetComponent<Text>();
		jobNameText.text = jName;
		jobNameText.fontSize = fontSize;
		Text opportunityText = foundedJobPanel.transform.Find("Image/BottomText").GetComponent<Text>();
		// effectNo 1 is the rarity bonus, and every other value is treated as the loop bonus. The
		// stored value is tenths of a percent, so 25 is shown as "2.5%".
		if((int)dataTable[i]["effectNo"] == 1){
			opportunityText.text = "レア率+" + ((int)dataTable[i]["effectVal"]/10f).ToString("F1") + "%";
			// Only the onResult path changes saved data, so building tiles in the collection view
			// adds no bonus.
			if(onResult){
				DataManager.LoadData4.BabyRarelityUp += ((int)dataTable[i]["effectVal"]/10f);
			}
		}else{
			opportunityText.text = "ループ率+" + ((int)dataTable[i]["effectVal"]/10f).ToString("F1") + "%";
			if(onResult){
				DataManager.LoadData4.StorongNewGameUp += ((int)dataTable[i]["effectVal"]/10f);
			}
		}
		opportunityText.fontSize = fontSize;
		GameObject foundedJobCircle = Instantiate(jobPanelCircle);
		// The circle is parented without keeping its world position, so it takes the tile's local
		// layout.
		foundedJobCircle.transform.SetParent(foundedJobPanel.transform, false);
		// iconNo and iconColor index the sprite arrays directly, so each must be below the number
		// of sprites loaded from its folder.
		foundedJobCircle.transform.Find("Image").GetComponent<Image>().sprite = jobIconImage[(int)dataTable[i]["iconNo"]];
		foundedJobCircle.GetComponent<Image>().sprite = jobCircleImage[(int)dataTable[i]["iconColor"]];
		// The caller must parent the tile; until then it sits at the scene root.
		return foundedJobPanel;
	}
}
