using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play screen; shows the player's trophies and XP, the stats that the two leaderboards rank.
/// </summary>
public class PlayUIController : MonoBehaviour
{
    public static PlayUIController instance;

    public Text trophyText;
    public Text xpText;

    public PlayUIController()
    {
        instance = this;
    }

    void Start()
    {
        UpdateStatsUI();
    }

    public void UpdateStatsUI()
    {
        trophyText.text = PlayerPrefs.GetInt("TROPHY", 0).ToString();
        xpText.text = PlayerPrefs.GetInt("XP", 0).ToString();
    }
}
