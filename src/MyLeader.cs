#if UNITY_ANDROID || UNITY_IPHONE

public static class MyLeader
{
    public const string leaderboard_rash_racer = "YOUR_LEADERBOARD_RASH_RACER_ID";


}
#endif
