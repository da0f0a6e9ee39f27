// A plain stand-in for Unity's ad service, which can't be had here: there is no ad network. No ad is ever
// ready unless a test's own call readies one (Ready), with the result that its view gives.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		private static ShowResult? ready;

		public static void Ready(ShowResult result)
		{
			ready = result;
		}

		public static bool IsReady()
		{
			return ready != null;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = ready ?? ShowResult.Failed;
			ready = null;
			Console.WriteLine("ad shown: " + placementId + ", " + result);
			options.resultCallback(result);
		}
	}
}
