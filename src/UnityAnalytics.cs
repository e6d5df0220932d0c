/*
 * Sends custom Unity Analytics events for match results, chosen play modes, chosen teams and shown
 * ads. Each method builds a one-entry parameter dictionary and sends it under a fixed event name.
 * Several methods share an event name and differ only in the parameter value. GameOver is split
 * into win or lose, PlayMode into quickmatch or tournament, and ShowAd by ad type.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

public static class UnityAnalytics
{
    public static void GameWinEvent()
    {
        string name = "GameOver";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            {"gameover", "win" }
        };

        Analytics.CustomEvent(name, parameters);
    }

    public static void GameLoseEvent()
    {
        string name = "GameOver";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            {"gameover", "lose" }
        };

        Analytics.CustomEvent(name, parameters);
    }

    public static void PlayQuickMatchEvent()
    {
        string name = "PlayMode";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            {"playmode", "quickmatch" }
        };

        Analytics.CustomEvent(name, parameters);
    }

    public static void PlayTournamentEvent()
    {
        string name = "PlayMode";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            {"playmode", "tournament" }
        };

        Analytics.CustomEvent(name, parameters);
    }

    /// <summary>
    /// Passes the caller's team name through unchanged as the country parameter.
    /// </summary>
    public static void QuickMatchTeam(string teamName)
    {
        string name = "QuickMatchTeam";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "country", teamName }
        };

        Analytics.CustomEvent(name, parameters);
    }

    /// <summary>
    /// teamNames is sent as a single string, so any joining of the two team names is done by the
    /// caller.
    /// </summary>
    public static void QuickMatchTeamVSTeam(string teamNames)
    {
        string name = "QuickMatchTeamVSTeam";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "countryVScountry", teamNames }
        };

        Analytics.CustomEvent(name, parameters);
    }

    /// <summary>
    /// Uses the same parameter key as QuickMatchTeam under a separate event name, so tournament
    /// picks are counted apart from quick-match picks.
    /// </summary>
    public static void TournamentTeam(string teamName)
    {
        string name = "TournamentTeam";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "country", teamName }
        };

        Analytics.CustomEvent(name, parameters);
    }

    public static void TournamentTeamVSTeam(string teamNames)
    {
        string name = "TournamentTeamVSTeam";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "countryVScountry", teamNames }
        };

        Analytics.CustomEvent(name, parameters);
    }

    public static void ShowAdUnityVid()
    {
        string name = "ShowAd";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "AdType", "Unity-Vid" }
        };

        Analytics.CustomEvent(name, parameters);
    }
    /// <summary>
    /// Logged under the same ShowAd event as ShowAdUnityVid and told apart only by the AdType
    /// value.
    /// </summary>
    public static void ShowAdAdmobInt()
    {
        string name = "ShowAd";
        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "AdType", "Admob-Int" }
        };

        Analytics.CustomEvent(name, parameters);
    }
}
