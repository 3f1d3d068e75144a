// Stands in for the outside SDK types that src's vendor files (GoogleMobileAds, GooglePlayGames,
// Com.Google.Android.Gms, OneSignalPlatform) name in their signatures but do not declare.
// Bare declarations: src reaches no member of them. Each name lives in one namespace only.
// GoogleMobileAds.Api.AdRequest is in GoogleMobileAds.cs, beside the interstitial that loads it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
	}

	public enum ResponseStatus
	{
	}

	public class PlayerStats
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class GoogleApiClient
	{
	}

	// No `where R : Result`: Result is declared in src, which this assembly cannot see.
	public class PendingResult<R>
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats
	{
	}

	public class Stats_LoadPlayerStatsResultObject
	{
	}
}

public class OneSignal
{
	public enum LOG_LEVEL
	{
	}
}
