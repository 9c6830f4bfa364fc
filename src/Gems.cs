/*
 * Adds one saved gem whenever this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gems : MonoBehaviour
{
    private void OnDestroy()
    {
        PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1);
        PlayerPrefs.Save();
    }
}
