/*
 * Keeps what InitializeScenarios is given in public fields. It stores the callers' array
 * references, not copies, so a change made through either side is seen by both.
 */
using UnityEngine;

/// <summary>
/// 人生の演出：SentenceManagerから渡されたシナリオを保持する
/// </summary>
public class StagingManager : MonoBehaviour
{
	public string[] sentenceBox;

	public string[][][] stagingInfoBox;

	public string[][][] stagingStatusBox;

	public string babyName;

	public bool isAbObviationStatus;

	public void InitializeScenarios(string[] sentenceBox, string[][][] stagingInfoBox, string[][][] stagingStatusBox, string name, bool isAbObviationStatus)
	{
		this.sentenceBox = sentenceBox;
		this.stagingInfoBox = stagingInfoBox;
		this.stagingStatusBox = stagingStatusBox;
		this.babyName = name;
		this.isAbObviationStatus = isAbObviationStatus;
	}
}
