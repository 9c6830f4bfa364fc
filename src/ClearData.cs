/*
 * Resets saved progress: high score, gems and unlocks are erased and the weapon reverts to index
 * 0.
 */
using UnityEngine;

public class ClearData : MonoBehaviour
{
    public void ClearPrefs()
    {
        PlayerPrefs.DeleteKey("Highest");
        PlayerPrefs.DeleteKey("Gems");
        PlayerPrefs.DeleteKey("Unlocked");

        // Reset Weapon
        PlayerPrefs.SetInt("Weapon", 0);
        PlayerPrefs.Save();
    }
}
