/*
 * Keeps the last awakened instance in a static and reports scores to one Social leaderboard.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
    public static Leaderboard instance;

    void Awake()
    {
        instance = this;
    }

    public void OnAddScoreToLeaderBoard(int score)
    {
        Social.ReportScore(score, GPGSIds.leaderboard_king_of_sling_leaderboard, success => { });
    }
}
