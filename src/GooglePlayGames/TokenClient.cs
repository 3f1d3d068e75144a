namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using System;

    /// <summary>
    /// Responsible for synthesizing tokens during the authentication process.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Gets the email address associated with the currently logged in account, or
        /// null if not yet available.
        /// </summary>
        /// <returns>The Email.</returns>
        string GetEmail();
        /// <summary>
        /// Overload for when the synchronous GetEmail would still return null; the status code
        /// separates success from failure.
        /// </summary>
        void GetEmail(System.Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Gets the access token.
        /// </summary>
        /// <returns>The access token.</returns>
        string GetAccessToken();

        /// <summary>
        /// Gets the id token.
        /// </summary>
        /// <remarks>This call may require an asynchronous network call, so it cannot return the
        /// token directly. Instead, the token will be provided through the callback.</remarks>
        /// <returns>The id token.</returns>
        /// <param name="serverClientId">Server client identifier.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Provide a rationale to use when resolving an exception during authentication.  If
        /// resolving is required, this rationale will be shown to the users before an Intent
        /// with consent UX is shown.  If this is not set on Android, the app's package name
        /// will be used instead.
        /// </summary>
        /// <param name="rationale">Rationale.</param>
        void SetRationale(string rationale);
    }
}
