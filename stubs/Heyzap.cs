// Stand-in for the Heyzap ads SDK: an ad is available after Fetch; Show reports a rewarded video
// as watched to the end and an interstitial as shown.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start(string publisherId, int options) { }
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);
		static AdDisplayListener listener;
		static bool fetched;
		public static void Fetch() { fetched = true; }
		public static bool IsAvailable() { return fetched; }
		public static void SetDisplayListener(AdDisplayListener l) { listener = l; }
		public static void Show()
		{
			if (!fetched) return;
			fetched = false;
			listener?.Invoke("show", "");
			listener?.Invoke("incentivized_result_complete", "");
		}
	}

	public static class HZInterstitialAd
	{
		public static int shown;
		static bool fetched;
		public static void Fetch() { fetched = true; }
		public static void Show() { if (fetched) { fetched = false; shown++; } }
	}
}
