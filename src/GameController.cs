/*
 * Runs the gameplay HUD: shows the saved cash, shows the open-chest button while a ChestBox is
 * registered and opens that box on click, and answers the loot box screen's open event with a
 * video offer or a no-video panel. Awake sets the static instance that other scripts call and
 * wires the button; OnEnable and OnDisable attach and detach the static event handler.
 */
using LootBox;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay HUD: the cash, the chest the player stands at, the loot box screen and the mission's end.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController instance;
    public PlayerWeapons playerWeapons;

    [SerializeField]
    private Text txt_Cash;
    [SerializeField]
    private Button btn_OpenChest;
    [SerializeField]
    private GameObject panel_NotEnoughCash;
    [SerializeField]
    private GameObject panel_MissionComplete;
    [SerializeField]
    private LootBoxScreen lootBoxScreen;

    private ChestBox currentChestBox;

    void Awake()
    {
        // The last controller to wake becomes the instance.
        instance = this;
        btn_OpenChest.onClick.AddListener(() =>
        {
            // currentChestBox is read at click time, not when the listener is added; the callback
            // passed in hides the button.
            currentChestBox.OpenBox(() => btn_OpenChest.gameObject.SetActive(false));
        });
    }

    void OnEnable()
    {
        // The event is static, so the handler is removed in OnDisable to keep a disabled
        // controller from being called.
        LootBoxScreen.OpenBoxButton += OnOpenLootBox;
    }

    void OnDisable()
    {
        LootBoxScreen.OpenBoxButton -= OnOpenLootBox;
    }

    void Start()
    {
        InitCashInHand();
    }

    public void InitCashInHand()
    {
        // The text is set at Start and on each later call, so a change to the cash shows only
        // after this runs again.
        txt_Cash.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey).ToString();
    }

    public void RegisterChestBox(ChestBox box)
    {
        currentChestBox = box;
        btn_OpenChest.gameObject.SetActive(true);
    }

    public void UnRegisterChestBox(ChestBox box)
    {
        currentChestBox = null;
        btn_OpenChest.gameObject.SetActive(false);
    }

    public void NotEnoughCash()
    {
        panel_NotEnoughCash.SetActive(true);
    }

    public void setMissionCompleted()
    {
        panel_MissionComplete.SetActive(true);
    }

    /// <summary>
    /// Offers a rewarded video for the loot box, or says that none is ready.
    /// </summary>
    void OnOpenLootBox()
    {
        lootBoxScreen.InitScreen();
        if (IntegrationManager.Instance.IsRewardedVideoReady)
        {
            lootBoxScreen.InitWatchVideoPanel(true, () => IntegrationManager.Instance.ShowRewardedVideo(lootBoxScreen.VideoCompleted));
        }
        else
        {
            lootBoxScreen.InitNoVideoPanel(true);
        }
    }
}
