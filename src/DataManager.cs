/// <summary>
/// プレイヤーの保存データ（起動中の値）
/// </summary>
namespace DataManager
{
	/// <summary>
	/// Other code reads and writes these fields directly. Player prints every public static field
	/// of this class and the two below, so a field added here appears in its output.
	/// </summary>
	public static class LoadData
	{
		/// <summary>
		/// 直近の赤ちゃん4人の記録：[0]はbabyImgの番号、[1]～[8]は8行の文章
		/// </summary>
		public static string[] LogInfo1 = NewRecord();

		/// <summary>
		/// LogInfo2 to LogInfo4 follow LogInfo1's layout. Each gets its own array from NewRecord.
		/// </summary>
		public static string[] LogInfo2 = NewRecord();

		public static string[] LogInfo3 = NewRecord();

		public static string[] LogInfo4 = NewRecord();

		/// <summary>
		/// 殿堂の記録4件：並びはLogInfoと同じ
		/// </summary>
		public static string[] TrophyInfo1 = NewRecord();

		/// <summary>
		/// TrophyInfo2 to TrophyInfo4 are separate arrays like TrophyInfo1, so writing to one
		/// leaves the others as they are.
		/// </summary>
		public static string[] TrophyInfo2 = NewRecord();

		public static string[] TrophyInfo3 = NewRecord();

		public static string[] TrophyInfo4 = NewRecord();

		/// <summary>
		/// 分野ごとに稼いだお金の合計（CurrentStateのステータスと同じ並び）
		/// </summary>
		public static long PedigreeWorld = 0;

		public static long SportsWorld = 0;

		public static long MusicWorld = 0;

		public static long IllustWorld = 0;

		public static long LiteratureWorld = 0;

		public static long MachineWorld = 0;

		public static long CommunicationWorld = 0;

		public static long EducationWorld = 0;

		public static long MedicineWorld = 0;

		public static long EntertainmentWorld = 0;

		public static long NatureWorld = 0;

		public static long CraftsmanWorld = 0;

		public static long PhysicalWorld = 0;

		public static long ServantWorld = 0;

		public static long BrainWorld = 0;

		public static long FoodWorld = 0;

		public static long CreatorWorld = 0;

		public static long ForeignCoWorld = 0;

		public static long AestheticsWorld = 0;

		public static long BusinessWorld = 0;

		public static long MathematicsWorld = 0;

		public static long LawWorld = 0;

		public static long IndividualWorld = 0;

		public static long CuriosityWorld = 0;

		public static long FantasyWorld = 0;

		public static long TotalWorldPlus = 0;

		public static long TargetMoney = 10000;

		public static float TotalWorldPercent = 0f;

		/// <summary>
		/// The saved data starts at section 1, not 0.
		/// </summary>
		public static int GameSection = 1;

		/// <summary>
		/// Jobテーブルの行ごとの記録：bad 1、normal 2、good 4 のビット
		/// </summary>
		public static int[] AlreadyJobLog = new int[525];

		/// <summary>
		/// Nine empty strings, a new array on every call, so no two record fields share storage.
		/// Player prints each element under its own key, from LogInfo1[0] to LogInfo1[8].
		/// </summary>
		static string[] NewRecord()
		{
			return new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
		}
	}

	/// <summary>
	/// Display settings; both default to 0. Player can set them before the start, so Start methods
	/// read the new values.
	/// </summary>
	public static class LoadData2
	{
		/// <summary>
		/// 0が最高画質、それ以外は軽量化
		/// </summary>
		public static int GameLightweightLv = 0;

		/// <summary>
		/// 0なら記憶の表示数を制限しない
		/// </summary>
		public static int CountMaxOfviewStatusText = 0;
	}

	/// <summary>
	/// Player prints SpecialTrophy and JobLog one element per key, e.g. LoadData4.JobLog[0].
	/// </summary>
	public static class LoadData4
	{
		public static float BabyRarelityUp = 0f;

		public static float StorongNewGameUp = 0f;

		public static int AchievementSpecialCount = 0;

		public static int AchievementJobCount = 0;

		/// <summary>
		/// スペシャルトロフィーの取得状況：番号1～48、[0]は使わない
		/// </summary>
		public static int[] SpecialTrophy = new int[49];

		/// <summary>
		/// 直近のゲームの職業ID：[0]が今回、[1]がその前（-1は記録なし）
		/// </summary>
		public static int[] JobLog = new int[] { -1, -1, -1 };
	}
}
