// Stand-in for the Facebook SDK (Facebook.Unity): Init completes at once; no account.
namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { IsInitialized = true; onInitComplete?.Invoke(); }
		public static void ActivateApp() { }
	}
}
