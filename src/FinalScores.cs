/*
 * Shows the end score beside the stored best and saves a new best when UpdateHighScore is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalScores : MonoBehaviour
{
    public GameObject scoreBoard;
    public GameObject googlePlay;
    private int score;
    private int highest;

    private void Update()
    {
        string finalScore = scoreBoard.GetComponent<Text>().text;
        string finalHighScore = "000000000";

        // Check if player has played this game before
        if (!PlayerPrefs.HasKey("Highest"))
        {
            PlayerPrefs.SetInt("Highest", 0);
            PlayerPrefs.Save();
        }

        finalHighScore = PlayerPrefs.GetInt("Highest").ToString();
        // Padded to nine digits, so 4520 shows as 000004520.
        finalHighScore = finalHighScore.PadLeft(9, '0');

        GetComponent<Text>().text = "Score:   " + finalScore + "\nHighest: " + finalHighScore;
        // The record message appears while the total beats the saved best, before UpdateHighScore
        // stores it.
        if (scoreBoard.GetComponent<ScoreBoard>().totalScore > PlayerPrefs.GetInt("Highest")) {
            GetComponent<Text>().text += "\nNew Record!";
        }
    }

    public void UpdateHighScore()
    {
        print("when does this fire");
        // Only a strictly higher total is saved and sent to the leaderboard; ties are ignored.
        if (scoreBoard.GetComponent<ScoreBoard>().totalScore > PlayerPrefs.GetInt("Highest"))
        {
            PlayerPrefs.SetInt("Highest", scoreBoard.GetComponent<ScoreBoard>().totalScore);

            PlayerPrefs.Save();
            Leaderboard.instance.OnAddScoreToLeaderBoard(PlayerPrefs.GetInt("Highest"));
        }
    }
}
