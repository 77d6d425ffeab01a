/*
 * Drives the main menu by clicking buttons by name, one frame per click. Effects are read from
 * label text, saved PlayerPrefs values, console output captured by Printed, and the host's quit
 * flag. The loading test follows the fill bar and checks that the scene changes only on the frame
 * after the bar reaches 0.9.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuDialogsDoWhatTheirYesSays()
    {
        Click("WatchVideo", "Yes");
        Assert.Equal("1000", TextOf("Dollars"));
        // Printed only returns what the click writes to the console, so opening a link is checked
        // by its logged OpenURL line.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.sample.shooter", Printed(() => Click("RateUs", "Yes")));
        Assert.Contains("OpenURL https://sites.google.com/", Printed(() => Click("PrivacyPolicy", "Yes")));
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev", Printed(() => Click("MoreGames", "Yes")));
        Assert.DoesNotContain("OpenURL", Printed(() => Click("MoreGames", "No")));
        Assert.Contains("remove_ads", Printed(() => Click("RemoveAds", "Yes")));
        Assert.False(Shown("Dialog"));
        // PurchasesPaid starts false from the SceneTest constructor, so this buy leaves the key at
        // 0, and the same click after paying saves 1.
        Click("BuyZombiesMode");
        Assert.Equal(0, Saved(GameConfiguration.zombiesModeKey));
        IntegrationManager.Instance.PurchasesPaid = true;
        Click("BuyZombiesMode");
        Assert.Equal(1, Saved(GameConfiguration.zombiesModeKey));
        Click("ZombiesMode");
        // Once the mode is owned, its dialog has no Yes, only No to close it.
        Assert.False(Shown("Yes"));
        Click("No");
        Assert.False(Shown("Dialog"));
        Click("Exit", "Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void LoadingByNameOrIndexFillsTheBarAndChangesSceneAtNinetyPercent()
    {
        Click("Play", "Start");
        Image filler = GameObject.Find("Filler").GetComponent<Image>();
        Assert.Equal(0.25f, filler.fillAmount);
        // In 0.06 seconds of host time the bar goes from 0.25 to 0.9, yet Player only appears one
        // frame later.
        Host.Run(0.06f);
        Assert.Equal(0.9f, filler.fillAmount);
        Assert.False(Shown("Player"));
        Host.Frame();
        Assert.True(Shown("Player"));

        Load("MainMenu");
        Click("Play", "Start");
        Loading loading = GameObject.Find("Loading").GetComponent<Loading>();
        // Loading by index also sets ShowAds.
        loading.LoadScene(1);
        Assert.True(loading.ShowAds);
        Host.Run(0.1f);
        Assert.True(Shown("Player"));
    }
}
