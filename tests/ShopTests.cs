/*
 * Tests the weapon shop against stored prefs: gems, unlocked weapons and the selected weapon
 * index. Each test sets prefs and calls the shop's methods, then steps the engine so the shop
 * redraws. It then checks the highlights, locks and description. The last two tests cover clearing
 * saved data and collecting a gem.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
    readonly CustomizeWeapon shop;

    public ShopTests()
    {
        shop = Add<CustomizeWeapon>();
        shop.description = Add<Text>();
        shop.acorn = Add<Image>().gameObject;
        shop.bowling = Add<Image>().gameObject;
        shop.sniper = Add<Image>().gameObject;
        shop.bowlingLock = new GameObject();
        shop.sniperLock = new GameObject();
    }

    /// <summary>
    /// The selected weapon's image is tinted yellow and the others white, so the colour shows which
    /// one is chosen.
    /// </summary>
    Color Highlight(GameObject weapon) => weapon.GetComponent<Image>().color;

    [Fact]
    public void UnlockSpendsGemsThenUnlocksAndSelects()
    {
        PlayerPrefs.SetInt("Gems", 60);
        Engine.Step(.05f);
        Assert.Equal(Color.yellow, Highlight(shop.acorn));
        Assert.True(shop.bowlingLock.activeSelf);

        // The call goes by name through SendMessage. The 60 gems drop to 10, so unlocking the
        // bowling ball costs 50, and it becomes the selected weapon.
        shop.gameObject.SendMessage("UnlockWeapon", 1);
        Engine.Step(.05f);
        Assert.Equal(10, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(Color.yellow, Highlight(shop.bowling));
        Assert.Equal(Color.white, Highlight(shop.acorn));
        Assert.StartsWith("Weapon: Bowling Ball", shop.description.text);
        Assert.False(shop.bowlingLock.activeSelf);
        Assert.True(shop.sniperLock.activeSelf);
    }

    [Fact]
    public void TooFewGemsOrAnUnknownWeaponChangeNothing()
    {
        // 49 is one short of that 50, so UnlockWeapon(1) must leave the gems and the bowling lock
        // as they were.
        PlayerPrefs.SetInt("Gems", 49);
        PlayerPrefs.SetInt("Weapon", 2);
        PlayerPrefs.SetString("Unlocked", "Sniper");
        shop.UnlockWeapon(1);
        // Index 3 names no weapon, so the stored choice 2, the sniper, stays selected.
        shop.SelectWeapon(3);
        Engine.Step(.05f);
        Assert.Equal(49, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(Color.yellow, Highlight(shop.sniper));
        Assert.StartsWith("Weapon: Sniper Bullet", shop.description.text);
        Assert.True(shop.bowlingLock.activeSelf);
        Assert.False(shop.sniperLock.activeSelf);

        // An unknown stored choice shows as the acorn.
        PlayerPrefs.SetInt("Weapon", 7);
        Engine.Step(.05f);
        Assert.Equal(Color.yellow, Highlight(shop.acorn));
    }

    [Fact]
    public void ClearDataWipesProgressAndGoesBackToTheAcorn()
    {
        PlayerPrefs.SetInt("Highest", 500);
        PlayerPrefs.SetInt("Gems", 20);
        PlayerPrefs.SetString("Unlocked", "Sniper");
        PlayerPrefs.SetInt("Weapon", 2);
        // The asserts require the score, gems and unlock list to be gone, and the acorn to show as
        // selected.
        Add<ClearData>().ClearPrefs();
        Engine.Step(.05f);
        Assert.False(PlayerPrefs.HasKey("Highest") || PlayerPrefs.HasKey("Gems") || PlayerPrefs.HasKey("Unlocked"));
        Assert.Equal(Color.yellow, Highlight(shop.acorn));
        Assert.True(shop.sniperLock.activeSelf);
    }

    [Fact]
    public void ADestroyedGemIsCountedSavedAndShownInFourDigits()
    {
        var board = Add<Text>();
        board.gameObject.AddComponent<GemBoard>();
        var gem = Add<Gems>("Gem");
        PlayerPrefs.SetInt("Gems", 6);
        Engine.Step(.05f);
        Object.Destroy(gem.gameObject);
        // The check reads the saved prefs file, so the count must go from 6 to 7 and be written to
        // disk. The board then shows it padded to four digits as 0007.
        Run(.1f);
        Assert.Contains("Gems\tint\t7", System.IO.File.ReadAllText("PlayerPrefs.txt"));
        Assert.Equal("0007", board.text);
    }
}
