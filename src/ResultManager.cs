/*
 * Writes yen amounts with the units 京, 兆, 億 and 万, largest first. Both methods depend on
 * unitValues and unitNames staying in the same descending order.
 */
using UnityEngine;

/// <summary>
/// 結果画面の管理（記録画面が使う金額表示のみ）
/// </summary>
public class ResultManager : MonoBehaviour
{
	static readonly long[] unitValues = { 10000000000000000, 1000000000000, 100000000, 10000 };

	static readonly string[] unitNames = { "京", "兆", "億", "万" };

	/// <summary>
	/// 京・兆・億・万の単位を付けた金額 例：123456789 → 1億2345万6789円
	/// </summary>
	public static string ConvertPopulationText(long val)
	{
		string text = string.Empty;
		for (int i = 0; i < unitValues.Length; i++)
		{
			if (val >= unitValues[i])
			{
				text += (val / unitValues[i]).ToString() + unitNames[i];
				val %= unitValues[i];
			}
		}
		// For 0 this gives "0円". An exact multiple such as 100000000 gives "1億円" with no trailing
		// 0. A negative amount passes no unit, e.g. "-5円".
		if (val != 0 || text.Length == 0)
		{
			text += val.ToString();
		}
		return text + "円";
	}

	/// <summary>
	/// 一番大きい単位だけの短い金額 例：123456789 → 1億円
	/// </summary>
	public static string ConvertPopulationText2(long val)
	{
		for (int i = 0; i < unitValues.Length; i++)
		{
			if (val >= unitValues[i])
			{
				return (val / unitValues[i]).ToString() + unitNames[i] + "円";
			}
		}
		return val.ToString() + "円";
	}
}
