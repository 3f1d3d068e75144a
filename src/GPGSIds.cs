#if UNITY_ANDROID || UNITY_IPHONE

public static class GPGSIds
{


    public const string achievement_top_1 = "YOUR_ACHIEVEMENT_TOP_1_ID";
    public const string achievement_top_2 = "YOUR_ACHIEVEMENT_TOP_2_ID";
    public const string achievement_top_3 = "YOUR_ACHIEVEMENT_TOP_3_ID";
    public const string achievement_top_4 = "YOUR_ACHIEVEMENT_TOP_4_ID";
    public const string achievement_top_5 = "YOUR_ACHIEVEMENT_TOP_5_ID";
    public const string leaderboard_topper = "YOUR_LEADERBOARD_TOPPER_ID";
}
#endif
