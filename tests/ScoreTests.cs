/*
 * Checks that the final-scores panel shows the score and best score as nine-digit fields and adds
 * a record line when the score beats the best. It also checks that saving a new best twice sends
 * it to the leaderboard only once. The board and panel are linked before the first step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : Scene
{
    [Fact]
    public void AHigherScoreIsARecordSavedAndReportedOnce()
    {
        Add<Leaderboard>();
        var board = Add<ScoreBoard>();
        board.gameObject.AddComponent<Text>();
        var panel = Add<Text>();
        var finalScores = panel.gameObject.AddComponent<FinalScores>();
        finalScores.scoreBoard = board.gameObject;

        // A first play starts the best at 0, and a tie changes nothing.
        Engine.Step(.05f);
        Assert.True(PlayerPrefs.HasKey("Highest"));
        // Both values are zero-padded to nine digits, so 0 shows as 000000000 and 1234 as
        // 000001234.
        Assert.Equal("Score:   000000000\nHighest: 000000000", panel.text);
        finalScores.UpdateHighScore();
        Assert.Empty(Social.reported);

        board.totalScore = 1234;
        Engine.Step(.05f);
        Assert.Equal("Score:   000001234\nHighest: 000000000\nNew Record!", panel.text);
        finalScores.UpdateHighScore();
        finalScores.UpdateHighScore();
        Engine.Step(.05f);
        Assert.Equal("Score:   000001234\nHighest: 000001234", panel.text);
        Assert.Equal(new long[] { 1234 }, Social.reported["YOUR_LEADERBOARD_ID"]);
    }
}
