namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where data is read from: the local cache or the network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Zero is the default, so an unset source reads the cache first.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
}
