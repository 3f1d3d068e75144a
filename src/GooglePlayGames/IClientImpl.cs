namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.Native;
    using GooglePlayGames.Native.PInvoke;
    using UnityEngine.SocialPlatforms;

    // Since the platform-specific implementations do not share an inheritance hierarchy, we use an
    // interface to unify the calls from the main PlayGamesPlatform into the platform-specific
    // implementation. Most of the wrapped methods don't take parameters and have a void return type,
    // as they are simply pass through calls. Those methods that violate this convention are
    // documented as to why.
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        /// <summary>
        /// Asynchronous: the status code and stats arrive in the callback, not as a return value.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);
    }
}
