namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies a leaderboard collection.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// A leaderboard with no collection filter.  This is the collection that
        /// appears on leaderboard.google.com.
        /// </summary>
        Public = 1,

        /// <summary>
        /// A leaderboard that only contains scores from social networks.
        /// </summary>
        Social = 2,
    }

    /// <summary>
    /// Specifies a leaderboard time span.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Values start at 1, so an uninitialised 0 matches no time span.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    /// <summary>
    /// Describes whether to display TopScores or PlayerCentered results in a leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Also starts at 1; a default 0 is neither TopScores nor PlayerCentered.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2,
    }
}
