/*
 * Keeps one instance across scene loads and reports DataManager's currentStage as the score for
 * the board named by leaderboardId through Unity's Social API. The leaderboard opens only after
 * the report succeeds, so a failed report shows nothing.
 */
using UnityEngine;

/// <summary>
/// Posts the reached stage to the leaderboard and shows it.
/// </summary>
public class GPGSManager : MonoBehaviour
{
    private static GPGSManager instance;

    public static GPGSManager Instance
    {
        get
        {
            return instance;
        }
    }

    public string leaderboardId = "LEADERBOARD_ID_PLACEHOLDER";

    private void Awake()
    {
        if (GPGSManager.instance == null)
        {
            DontDestroyOnLoad(gameObject);

            GPGSManager.instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void PostRankScoreToLeaderBoard()
    {
        Social.ReportScore(DataManager.Instance.currentStage, leaderboardId, (bool success) =>
        {
            if (success)
            {
                Social.ShowLeaderboardUI();
            }
        });
    }
}
