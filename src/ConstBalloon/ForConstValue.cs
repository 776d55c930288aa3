/*
 * Holds fixed app settings (title, version, store pages, market links and support mail) plus the
 * fight result phrases, all as static readonly fields in ConstBalloon.
 */
using UnityEngine;

namespace ConstBalloon
{
	
	public static class Game
	{
		public readonly static string APP_TITLE="いちばん良い名前をたのむ";
		public readonly static string APP_VER="2.1";
		public readonly static string APP_IOS_URL="https://itunes.apple.com/jp/app/idYOUR_APP_ID";
		public readonly static string APP_ARD_URL="https://play.google.com/store/apps/details?id=com.TelteBex.BestName";	
		/// <summary>
		/// These scheme-based links open the store app directly instead of a browser page.
		/// </summary>
		public readonly static string APP_IOS_MARKET_URL="itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
		public readonly static string APP_ARD_MARKET_URL="market://details?id=com.TelteBex.BestName";
		public readonly static string PRODUCT_MAIL="mailto:support@contact.example";
		
		
		
	}
	
	public static class Fight{
		/// <summary>
		/// Thirteen phrases, valid indices 0 to 12, ordered from the most intense effort to the
		/// weakest.
		/// </summary>
		public readonly static string[] TEXT={"死ぬ気で 頑張った！","命がけで 頑張った！", "目一杯 頑張った！","全力で 頑張った！","精一杯 頑張った！","そこそこ 頑張った","それなりに 頑張った","ある程度 頑張った","少し 頑張った","ちょこっと 頑張った","軽めに 頑張った","ぼんやり 頑張った","かろうじて 頑張った"};
	}
	
	
}
