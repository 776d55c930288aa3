/*
 * Holds the game's global mutable state as public static fields of one static class, readable and
 * writable from anywhere with no instance to create or pass around. The fields keep their initial
 * values until some caller assigns them, and every assignment is seen at once by every other
 * reader. Most fields are int counters starting at 0 or strings starting empty. Others are the
 * default name, a fixed digit string, a flag set to true and indexes that start at -1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class CurrentState
{
	public static int Pedigree = 0;

	public static int Sports = 0;

	public static int Music = 0;

	public static int Illust = 0;

	public static int Literature = 0;

	public static int Machine = 0;

	public static int Communication = 0;

	public static int Education = 0;

	public static int Medicine = 0;

	public static int Entertainment = 0;

	public static int Nature = 0;

	public static int Craftsman = 0;

	public static int Physical = 0;

	public static int Servant = 0;

	public static int Brain = 0;

	public static int Food = 0;

	public static int Creator = 0;

	public static int ForeignCo = 0;

	public static int Aesthetics = 0;

	public static int Business = 0;

	public static int Mathematics = 0;

	public static int Law = 0;

	public static int Individual = 0;

	public static int Curiosity = 0;

	public static int Fantasy = 0;

	public static string spirit = "normal";

	public static string spiritNo = "0";

	/// <summary>
	/// Three inner arrays, each holding one empty string, so indexing [0..2][0] works before any
	/// real text is assigned.
	/// </summary>
	public static string[][] startBabyText = new string[][]
	{
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			string.Empty
		},
		new string[]
		{
			string.Empty
		}
	};

	public static string name = "tarou";

	public static string statusHash = "1235012445801235000123500153400000135000000";

	public static bool specialName = false;

	public static int specialJobId = 0;

	public static int specialSentencePattern = 0;

	public static string[] specialNameStatus = new string[]
	{
		string.Empty,
		string.Empty,
		string.Empty
	};

	public static string specialNameTalk = string.Empty;

	public static float strongNewGameProbability = 0f;

	public static int strongNewGameCount = 0;

	/// <summary>
	/// Null until assigned, so readers must assign or check it before adding to or iterating it.
	/// </summary>
	public static List<string[]> trophyStock = null;

	public static int currentLv = 0;

	/// <summary>
	/// Five slots, each null until a caller writes it.
	/// </summary>
	public static string[] addStatus = new string[5];

	public static string resultText = string.Empty;

	/// <summary>
	/// Starts at -1 rather than 0, as does currentPreJob below.
	/// </summary>
	public static int currentJobID = -1;

	public static int currentPreJob = -1;

	public static string currentJob = string.Empty;

	public static string currentPreJobGood = string.Empty;

	public static string currentPreJobBad = string.Empty;

	public static string currentLife = string.Empty;

	public static string currentSatori = string.Empty;

	public static string smallCommentOnStaging = string.Empty;

	public static int babyRankUp = 0;

	public static int babyRankSp = 0;

	public static int babyFixRare = 0;

	public static float babyLight = 0f;

	public static bool enableTwitterBonus = true;
}
