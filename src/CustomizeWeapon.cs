/*
 * Drives the weapon selection screen from saved preferences: the chosen weapon index (0 acorn, 1
 * bowling ball, 2 sniper bullet) and an "Unlocked" string that gains a weapon name per purchase.
 * UpdateFields redraws highlights, description and lock overlays from those preferences each
 * frame, so SelectWeapon and UnlockWeapon only write them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomizeWeapon : MonoBehaviour
{
    public Text description;
    public GameObject acorn;
    public GameObject bowling;
    public GameObject bowlingLock;
    public GameObject sniper;
    public GameObject sniperLock;
    /// <summary>
    /// Gem price shared by both lockable weapons; editable in the Inspector.
    /// </summary>
    public int cost = 50;

    private void Awake()
    {
        UpdateFields();
    }

    /// <summary>
    /// Redrawn each frame, so saved-weapon changes from any source appear without an explicit
    /// refresh.
    /// </summary>
    private void Update()
    {
        UpdateFields();

    }

    /// <summary>
    /// Indices outside 0 to 2 write nothing but still trigger a save.
    /// </summary>
    public void SelectWeapon(int weapon)
    {
        switch (weapon)
        {
            case (0):
                PlayerPrefs.SetInt("Weapon", 0);
                break;
            case (1):
                PlayerPrefs.SetInt("Weapon", 1);
                break;
            case (2):
                PlayerPrefs.SetInt("Weapon", 2);
                break;
        }
        PlayerPrefs.Save();
    }

    void UpdateFields()
    {
        // All three buttons are first reset to white so only the selected one stays yellow.
        acorn.GetComponent<Image>().color = Color.white;
        bowling.GetComponent<Image>().color = Color.white;
        sniper.GetComponent<Image>().color = Color.white;

        switch (PlayerPrefs.GetInt("Weapon"))
        {
            case (0):
                acorn.GetComponent<Image>().color = Color.yellow;
                description.text = "Weapon: Acorn\n\nA small, versitile, bouncy acorn. Perfect for fighting alien invaders.";
                break;
            case (1):
                bowling.GetComponent<Image>().color = Color.yellow;
                description.text = "Weapon: Bowling Ball\n\nA large, heavy bowling ball. It's difficult to miss enemies with a projectile this large.";
                break;
            case (2):
                sniper.GetComponent<Image>().color = Color.yellow;
                description.text = "Weapon: Sniper Bullet\n\nAn aerodynamic bullet that can pierce multiple enemies at once without losing momentum.";
                break;
            // An unexpected saved index, such as 5, is shown as the acorn.
            default:
                acorn.GetComponent<Image>().color = Color.yellow;
                description.text = "Weapon: Acorn\n\nA small, versitile, bouncy acorn. Perfect for fighting alien invaders.";
                break;
        }
        // Unlocks are matched by substring, so a saved "BowlingSniper" unlocks both; a lock
        // overlay hides once its name is present.
        if (PlayerPrefs.GetString("Unlocked").Contains("Sniper"))
        {
            sniperLock.SetActive(false);
        }
        else
        {
            sniperLock.SetActive(true);
        }
        if (PlayerPrefs.GetString("Unlocked").Contains("Bowling"))
        {
            bowlingLock.SetActive(false);
        }
        else
        {
            bowlingLock.SetActive(true);
        }
    }

    /// <summary>
    /// Only 1 and 2 are purchasable. With 60 gems and cost 50, the balance drops to 10, the weapon
    /// is selected and its name appended to Unlocked; with 40 gems nothing changes.
    /// </summary>
    public void UnlockWeapon(int weapon)
    {
        switch (weapon)
        {
            case (1):
                if (PlayerPrefs.GetInt("Gems") >= cost)
                {
                    PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - cost);
                    bowlingLock.SetActive(false);
                    SelectWeapon(1);
                    PlayerPrefs.SetString("Unlocked", PlayerPrefs.GetString("Unlocked") + "Bowling");
                }
                break;
            case (2):
                if (PlayerPrefs.GetInt("Gems") >= cost)
                {
                    PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") - cost);
                    sniperLock.SetActive(false);
                    SelectWeapon(2);
                    PlayerPrefs.SetString("Unlocked", PlayerPrefs.GetString("Unlocked") + "Sniper");
                }
                break;
        }
    }
}
