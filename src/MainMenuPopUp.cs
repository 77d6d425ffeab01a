/*
 * A single reusable confirmation dialog for the main menu. Start hides the dialog, keeps the first
 * instance in the static field and gives both buttons a default close handler. Each public entry
 * point fills in the heading, text and button labels through SetPopUpDetails and supplies a
 * positive action. Most entry points close the dialog after running that action. A null action
 * falls back to just closing the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPopUp : MonoBehaviour
{
    [SerializeField]
    private Text headingText, instructionText;
    [SerializeField]
    private Button positiveButton, negativeButton;
    [SerializeField]
    private GameObject Dialog;

    /// <summary>
    /// Holds the first instance that started; later instances do not replace it.
    /// </summary>
    public static MainMenuPopUp instance;

    private void Start()
    {
        // The dialog is hidden first so it never shows until a SetPopUpDetails call enables it.
        if (Dialog.activeSelf) { Dialog.SetActive(false); };
        if (instance)
        {
            // Only this component is destroyed, not its GameObject.
            Destroy(this);
        }
        else
        {
            instance = this;

        }

        positiveButton.onClick.AddListener(() =>
        {
            PositiveButtonCallBack();
        });
        negativeButton.onClick.AddListener(() =>
        {
            NegativeButtonCallBack();
        });
    }


    public void SetPopUpDetails(string popUpName, string heading, string positiveButtonText, string negativeButtonText, string instruction, System.Action positiveCall, System.Action negativeCall)
    {

        // Earlier positive handlers are cleared first, so one click runs only this popup's
        // positive action.
        ResetPopup();
        // The GameObject is renamed after the popup, so its name in the hierarchy reflects the
        // last popup shown.
        this.gameObject.name = popUpName;
        headingText.text = heading;
        instructionText.text = instruction;
        // Each button needs a Text component on itself or a child to hold its label.
        positiveButton.GetComponentInChildren<Text>().text = positiveButtonText;
        negativeButton.GetComponentInChildren<Text>().text = negativeButtonText;

        if (positiveCall != null)
        {
            positiveButton.onClick.AddListener(() =>
            {
                positiveCall();

            });
        }
        else
        {
            positiveButton.onClick.AddListener(() =>
            {
                PositiveButtonCallBack();
            });
        }
        if (negativeCall != null)
        {
            negativeButton.onClick.AddListener(() =>
            {
                negativeCall();
            });
        }
        else
        {
            negativeButton.onClick.AddListener(() =>
            {
                NegativeButtonCallBack();
            });
        }

        //enable dialog
        Dialog.SetActive(true);



    }


    void PositiveButtonCallBack()
    {
        // Only hides the dialog. The listeners set for this popup stay attached until the next
        // ResetPopup.
        Dialog.SetActive(false);
    }

    public void NegativeButtonCallBack()
    {

        Dialog.SetActive(false);
    }
    /// <summary>
    /// Clears the positive button's listeners and shows it again after ZombiesMode hid it. Negative
    /// listeners from Start and from earlier popups stay attached and all run on each click.
    /// </summary>
    public void ResetPopup()
    {
        positiveButton.onClick.RemoveAllListeners();
        positiveButton.gameObject.SetActive(true);
    }

    public void RemoveAds(System.Action positiveCall)
    {
        // The overloads that take an Action run it and then close the dialog. The parameterless
        // ones do their own work, such as the ad-removal purchase here or opening a web page.
        SetPopUpDetails("Remove Ads", "Remove Ads", "Yes", "No", "Do you want to purchase Ads free version ?" , () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void RemoveAds()
    {
        SetPopUpDetails("Remove Ads", "Remove Ads", "Yes", "No", "Do you want to purchase Ads free version ?", () =>
        {
            IntegrationManager.Instance.RemoveAds();
            Dialog.SetActive(false);
        }, null);
    }

    public void UnlockAll(System.Action positiveCall)
    {
        SetPopUpDetails("Unlock All", "Unlock All", "Yes", "No", "Do you want to Unlock all levels and characters ?", () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void PrivcyPolicy(System.Action positiveCall)
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void PrivcyPolicy()
    {
        SetPopUpDetails("Privacy Policy", "Privacy Policy", "Yes", "No", "Do you want to review our Privcy Policy ?", () =>
        {
            // Opens a fixed privacy-policy web page before closing the dialog.
            Application.OpenURL("https://sites.google.com/view/sample-studio/home");
            Dialog.SetActive(false);
        }, null);
    }
    public void MoreGames(System.Action positiveCall)
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void MoreGames()
    {
        SetPopUpDetails("More Games", "More Games", "Yes", "No", "Do you want to try more games from our store ?", () =>
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
            Dialog.SetActive(false);
        }, null);
    }

    public void Rateus(System.Action positiveCall)
    {
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", () =>
        {

            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void Rateus()
    {
        SetPopUpDetails("Rate Us", "Rate Us", "Yes", "No", " Share your valuable feedback with us ?", () =>
        {
            // Builds the store link from the app's own identifier, so it points at this app's
            // listing.
            Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
            Dialog.SetActive(false);
        }, null);
    }

    public void Exit(System.Action positiveCall)
    {
        SetPopUpDetails("Exit", "Exit", "Yes", "No", " Sure! you want to quit ?", () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void WatchVideo(System.Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "Watch ad to get extra cash to Unlock all levels and characters ?", () =>
        {
           
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void DoubleReward( System.Action positiveCall)
    {
        SetPopUpDetails("Double Reward", "Double Reward", "Yes", "No", "You want to watch ad to double your reward ?", () =>
        {
          
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    public void FreeGrenades(System.Action positiveCall)
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "You want to watch ad to get free Grenades ?", () =>
        {
            
            positiveCall();
            Dialog.SetActive(false);
        }, null);
    }

    #region ZOMBIES

    public void ZombiesMode()
    {
        // Both actions are null, so both buttons only close the dialog. The positive button is
        // then hidden, which leaves a notice with just the negative button.
        SetPopUpDetails("Sorry", "Sorry", "OK", "No", "This mode is locked! \n You have to complete atleast 5 levels of Survival mode to unlock this mode. ", null, null);
        positiveButton.gameObject.SetActive(false);
    }

    public void PurchaseMode()
    {
        // Starts the purchase directly, without showing a dialog. The callback unlocks the mode
        // and closes the dialog if it is open.
        IntegrationManager.Instance.PurchaseProduct("zombie_mode", () =>
        {
            OnPurchased("zombie_mode");
            Dialog.SetActive(false);
        });
    }

    void OnPurchased(string sku)
    {
        if (sku.Equals("zombie_mode"))
        {
            // Stores 1 under the zombies-mode key to mark the mode as bought; any other product id
            // is ignored.
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.zombiesModeKey, 1);
        }
    }


    #endregion

    public void WatchVideo()
    {
        SetPopUpDetails("Watch Ad", "Watch Ad", "Yes", "No", "Watch ad to get extra cash to Unlock all levels and characters ?", () =>
        {
           
            // Here the dialog closes first, and then the menu controller found in the scene starts
            // the video.
            Dialog.SetActive(false);
            FindObjectOfType<MainMenuController>().watchVideoOnClick();
        }, null);
    }
}
