/*
 * Keeps main-screen state and two button actions. Start sets created. The balloon method shows a
 * random talk line, plays the "balloon" sound on a touch, and then calls the callback.
 * PushRewordPanel shows the panel Scene wired in.
 */
using UnityEngine;
using UnityEngine.UI;
using ConstBalloon;

/// <summary>
/// メイン画面の管理：他のマネージャーと同じオブジェクト "MainManager" に付ける
/// </summary>
public class MainManager : MonoBehaviour
{
	/// <summary>
	/// メイン画面が開始済みか：各パネルは "MainCameraWrap" を名前で探し直す
	/// </summary>
	public static bool created = false;

	public AudioManager audioManager;

	public Text balloonText;

	public GameObject rewordPanel;

	void Start()
	{
		created = true;
	}

	/// <summary>
	/// 吹き出しに会話を一つ表示し、タッチなら音を鳴らして、コールバックがあれば呼ぶ
	/// </summary>
	public void BalloonMethodWithCallBack(System.Action callBack, bool isTouch)
	{
		// Random.Range excludes its maximum, so any index from 0 to Length - 1 can be chosen.
		balloonText.text = StartDisplayTalk.Talk[Random.Range(0, StartDisplayTalk.Talk.Length)];
		if (isTouch)
		{
			audioManager.buttonSE("balloon");
		}
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// 報酬パネルを開く
	/// </summary>
	public void PushRewordPanel()
	{
		rewordPanel.SetActive(true);
	}
}
