/*
 * Holds the string identifiers used for the trophy and XP leaderboards.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string leaderboard_trophy_leaderboard = "YOUR_TROPHY_LEADERBOARD_ID";
    public const string leaderboard_xp_leaderboard = "YOUR_XP_LEADERBOARD_ID";
}
