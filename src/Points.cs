/*
 * AwardPoints adds this object's points to the first active ScoreBoard's total.
 */
using UnityEngine;

public class Points : MonoBehaviour
{
    public int points;

    public void AwardPoints()
    {
        FindObjectOfType<ScoreBoard>().totalScore += points;
    }
}
