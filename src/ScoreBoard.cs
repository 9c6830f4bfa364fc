using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour
{
    public int totalScore;

    void Update()
    {
        // Shown as nine digits, like the best score on the final panel.
        GetComponent<Text>().text = totalScore.ToString().PadLeft(9, '0');
    }
}
