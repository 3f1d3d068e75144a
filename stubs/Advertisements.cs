// Stands in for Unity Ads (UnityEngine.Advertisements, the Advertisement.Show(zoneId, options) API).
// Shows nothing: it hands the callback Advertisement.result,
// which the host or a test sets (Failed unless set).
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
		public static ShowResult result = ShowResult.Failed;

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
