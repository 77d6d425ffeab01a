/*
 * Runs the main menu: shows the saved cash, adds a reward to it after a rewarded video, and
 * switches between the menu, the gun selection and the loading screen, which starts the Gameplay
 * load.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: shows the cash, pays for watched videos and moves between the menu, the gun selection
/// and the loading screen.
/// </summary>
public class MainMenuController : MonoBehaviour
{
    [SerializeField]
    private Text txt_Dollars;
    [SerializeField]
    private GameObject spendCurrencyParticles;
    [SerializeField]
    private int videoReward;

    [SerializeField]
    private GameObject panel_GunSelection;
    [SerializeField]
    private GameObject panel_Menu;
    [SerializeField]
    private GameObject panel_Loading;

    void Start()
    {
        updateDollarsText();
    }

    public void updateDollarsText()
    {
        txt_Dollars.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey).ToString();
    }

    public void showSpendCurrencyParticles()
    {
        spendCurrencyParticles.SetActive(true);
    }

    public void watchVideoOnClick()
    {
        IntegrationManager.Instance.ShowRewardedVideo(() =>
        {
            // With videoReward at 1000, as the scene sets it, a cash of 0 becomes 1000 before the
            // text is refreshed.
            GameConfiguration.SetVariableIntegerGameKeyValue(GameConfiguration.gameCashKey, videoReward);
            updateDollarsText();
        });
    }

    public void backeFromGunSelection()
    {
        panel_GunSelection.SetActive(false);
        panel_Menu.SetActive(true);
    }

    public void nextFromGunSelection()
    {
        // The panel is shown first, then its Loading component is asked to load Gameplay by name.
        panel_Loading.SetActive(true);
        panel_Loading.GetComponent<Loading>().LoadScene("Gameplay");
    }
}
