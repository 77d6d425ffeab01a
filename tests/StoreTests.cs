/*
 * Walks the weapon store from the main menu by clicking named buttons in order, since each click
 * runs a frame and later names exist only once the earlier panel is open. Results are read from
 * label and button text, from PlayerPrefs (cash, the selected primary and secondary slots, and a
 * "Purchased" string keyed by weapon name), and from which panels are shown. PurchasesPaid
 * switches in-app buys between failing and succeeding, and cash is seeded straight into
 * PlayerPrefs before clicks that spend it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void BrowsingFollowsTheCategoryAndWrapsAround()
    {
        Click("Play", "TapToChangeWeapon", "PrimaryWeapon", "AssaultWeapon");
        Assert.Equal("AK47", TextOf("WeaponName"));
        Assert.False(Shown("SniperPanel"));
        // The assault list cycles through two weapons: Next goes from AK47 to M4A1 and back to
        // AK47, and Previous from AK47 wraps to M4A1.
        Click("NextWeapon");
        Assert.Equal(new[] { "M4A1", ": 50%", ": 30", ": 55%", ": 70%" }, new[] { "WeaponName", "Scope", "Clip", "Damage", "Stability" }.Select(TextOf));
        Click("NextWeapon");
        Assert.Equal("AK47", TextOf("WeaponName"));
        Click("PrivousWeapon");
        Assert.Equal("M4A1", TextOf("WeaponName"));
        Click("SniperWeapon");
        Assert.Equal("Dragunov", TextOf("WeaponName"));
        // With Dragunov shown, Next can't be clicked.
        Assert.False(GameObject.Find("NextWeapon").GetComponent<Button>().interactable);
        Click("SecondaryWeapon");
        Assert.False(Shown("PrimaryPanel"));
        Assert.Equal("Knife", TextOf("WeaponName"));
        // Previous from the first pistol lands on Deagle.
        Click("PistolWeapon", "PrivousWeapon");
        Assert.Equal("Deagle", TextOf("WeaponName"));
    }

    [Fact]
    public void SelectingAFreeWeaponEquipsItInItsOwnSlot()
    {
        Click("Play", "TapToChangeWeapon", "SecondaryWeapon");
        Assert.Equal("Select", TextOf("SelectWeapon"));
        // Selecting the first secondary saves 1 to the secondary slot and leaves the primary slot
        // at 0.
        Click("SelectWeapon");
        Assert.Equal(1, Saved(GameConfiguration.selectedSecondaryWeapon));
        Assert.Equal(0, Saved(GameConfiguration.selectedWeapon));
        Assert.Equal("Equipped", TextOf("SelectWeapon"));
        Assert.False(GameObject.Find("SelectWeapon").GetComponent<Button>().interactable);
    }

    [Fact]
    public void BuyingAWeaponTakesItsPriceOrOffersItInApp()
    {
        Click("Play", "TapToChangeWeapon", "PrimaryWeapon", "AssaultWeapon", "NextWeapon");
        // A locked weapon's button shows its price of 2000 on a second line.
        Assert.Equal("Buy\n2000", TextOf("SelectWeapon"));
        Click("SelectWeapon");
        Assert.Equal("$0.99", TextOf("Price"));
        // While unpaid, the in-app buy saves nothing for M4A1 and shows NoCash.
        Click("BuyInApp");
        Assert.Equal("", PlayerPrefs.GetString("M4A1"));
        Assert.True(Shown("NoCash"));
        IntegrationManager.Instance.PurchasesPaid = true;
        Click("BuyInApp");
        Assert.Equal("Purchased", PlayerPrefs.GetString("M4A1"));
        Assert.Equal(1, Saved(GameConfiguration.selectedWeapon));
        Assert.False(Shown("NoCash"));
        // A paid in-app buy of the second pistol equips it in the secondary slot as 2, while the
        // primary stays 1.
        Click("SecondaryWeapon", "PistolWeapon", "NextWeapon", "SelectWeapon", "BuyInApp");
        Assert.Equal(2, Saved(GameConfiguration.selectedSecondaryWeapon));
        Assert.Equal(1, Saved(GameConfiguration.selectedWeapon));

        // With 2000 cash, selecting Dragunov buys it directly, leaving 2000 - 1500 = 500.
        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, 2000);
        Click("PrimaryWeapon", "SniperWeapon", "SelectWeapon");
        Assert.Equal(500, Saved(GameConfiguration.gameCashKey));
        Assert.Equal("Purchased", PlayerPrefs.GetString("Dragunov"));
        Assert.Equal(2, Saved(GameConfiguration.selectedWeapon));
        Assert.Equal("Equipped", TextOf("SelectWeapon"));
        Click("BackFromWeaponSelection", "Back");
        // The menu's Dollars label shows the 500 left.
        Assert.Equal("500", TextOf("Dollars"));
    }

    [Fact]
    public void UnlockAllOncePaidLetsEveryWeaponBeSelected()
    {
        // UnlockAll while unpaid leaves M4A1 unbought.
        Click("Play", "Back", "UnlockAll", "Yes");
        Assert.Equal("", PlayerPrefs.GetString("M4A1"));
        IntegrationManager.Instance.PurchasesPaid = true;
        // After a paid UnlockAll, the priced M4A1, Dragunov and second pistol all show Select.
        Click("UnlockAll", "Yes", "Play", "TapToChangeWeapon", "PrimaryWeapon", "AssaultWeapon", "NextWeapon");
        Assert.Equal("Select", TextOf("SelectWeapon"));
        Click("SniperWeapon");
        Assert.Equal("Select", TextOf("SelectWeapon"));
        Click("SecondaryWeapon", "PistolWeapon", "NextWeapon");
        Assert.Equal("Select", TextOf("SelectWeapon"));
    }

    [Fact]
    public void GrenadesCostCashOrAVideo()
    {
        // With 300 cash, one grenade costs all of it; the next buy shows NoCash without the in-app
        // button.
        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, 300);
        Click("Play", "BuyGrenade");
        Assert.Equal(0, Saved(GameConfiguration.gameCashKey));
        Assert.Equal("1", TextOf("Grenades"));
        Click("BuyGrenade");
        Assert.True(Shown("NoCash"));
        Assert.False(Shown("BuyInApp"));
        // Watching a video after closing NoCash raises grenade ammo from 1 to 4.
        Click("CloseNoCash", "WatchVideo", "Yes");
        Assert.Equal(4, Saved(GameConfiguration.grenadeAmo));
        Assert.Equal("4", TextOf("Grenades"));
    }

    [Fact]
    public void BackShowsTheMenuAndStartLoadsGameplay()
    {
        Click("Play", "Back");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("GunSelection"));
        Click("Play", "Start");
        Assert.True(Shown("Loading"));
        // One tenth of a second of host time is enough for gameplay to load.
        Host.Run(0.1f);
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void TheDKeyClearsTheSavedDataInADevelopmentBuildOnly()
    {
        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, 500);
        Click("Play");
        // The D key does nothing while Debug.isDebugBuild stays false as SceneTest sets it. Once
        // it is true, the same key clears the saved cash from 500 to 0.
        Host.Press(KeyCode.D);
        Host.Frame();
        Assert.Equal(500, Saved(GameConfiguration.gameCashKey));
        Debug.isDebugBuild = true;
        Host.Press(KeyCode.D);
        Host.Frame();
        Assert.Equal(0, Saved(GameConfiguration.gameCashKey));
    }
}
