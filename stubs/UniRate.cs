// Stand-in for UniRate: no store page; a rating attempt fires OnUserAttemptToRate.
public class UniRate
{
	public delegate void OnUserAttemptToRateDelegate();
	public event OnUserAttemptToRateDelegate OnUserAttemptToRate;
	static UniRate instance;
	public static UniRate Instance { get { return instance ?? (instance = new UniRate()); } }
	public void RateIfNetworkAvailable() { OnUserAttemptToRate?.Invoke(); }
	public void PromptIfNetworkAvailable() { OnUserAttemptToRate?.Invoke(); }
}
