// Stands in for Unity Ads (UnityEngine.Advertisements, the Advertisement.Show(zoneId, options) API).
// Shows nothing: it records the zone asked for and hands the callback Advertisement.result,
// which the host or a test sets (Failed unless set).
using System;
using System.Collections.Generic;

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
		// One entry per Show, the zone id as given (null for the default zone).
		public static readonly List<string> shownZones = new List<string>();

		public static void Show(string zoneId, ShowOptions options)
		{
			shownZones.Add(zoneId);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
