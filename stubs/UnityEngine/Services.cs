// Stand-in for the Unity engine's assertions (UnityEngine.Assertions) and for the Unity Ads service (UnityEngine.Advertisements): an ad is only reported.
namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static void IsTrue(bool condition) { if (!condition) throw new System.Exception("Assertion failed"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>The host's side: whether the service has an ad to show.</summary>
		public static bool ready = true;
		public static bool IsReady() { return ready; }
		public static void Show() { Engine.Report("ad shown"); }
	}
}
