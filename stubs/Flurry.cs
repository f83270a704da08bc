// Stand-in for the Flurry analytics plug-in: LogEvent logs the event instead of sending it.
namespace Analytics;

public class Flurry {
	public static Flurry Instance = new ();
	public void LogEvent (string eventName) => UnityEngine.Debug.Log ("Flurry " + eventName);
}
