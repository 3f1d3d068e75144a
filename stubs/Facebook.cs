// Stands in for the Facebook SDK for Unity (Facebook.Unity.FB): Init, ShareLink, Mobile.AppInvite.
// Nothing is posted: it records each link shared and each app link sent as an invite.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public static class FB
	{
		public static readonly List<Uri> shared = new List<Uri>();
		public static readonly List<Uri> invited = new List<Uri>();

		public static bool IsInitialized { get; private set; }

		public static void Init()
		{
			IsInitialized = true;
		}

		public static void ShareLink(Uri contentURL)
		{
			shared.Add(contentURL);
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl)
			{
				invited.Add(appLinkUrl);
			}
		}
	}
}
