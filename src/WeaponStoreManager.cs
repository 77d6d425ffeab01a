/*
 * Runs the weapon store screen. Awake wires the buttons, then Start restores the last browsed
 * category from GameConfiguration, shows the grenade count and gathers the weapon lists. Category
 * choices are saved as strings, and InitWeaponStoreManager turns them into three flags;
 * InitSelectedWeaponArray uses those flags to pick the array being browsed. currentWeapon and
 * weaponIndex follow the arrow buttons, and InitWeaponAttributes redraws stats and the select
 * button from them and from the stored equipped indices. Purchases spend cash, or fall back to the
 * no-cash panel and the in-app flow, and mark the weapon name "Purchased".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponStoreManager : MonoBehaviour
{
    /// <summary>
    /// Inspector-built tree of WeaponItem arrays, split into assault, sniper, pistol and knife
    /// lists. Each browse list is taken directly from here.
    /// </summary>
    [SerializeField] WeaponType weapons;
    /// <summary>
    /// Indexed directly by the stored selectedWeapon value in InitWeaponSprite.
    /// </summary>
    [SerializeField] Sprite[] weaponSprites;

    [Header("Buttons")]
    [SerializeField] Button btn_Back;
    [SerializeField] Button btn_Start;
    [SerializeField] Button btn_NextWeapon;
    [SerializeField] Button btn_PrivousWeapon;
    [SerializeField] Button btn_SelectWeapon;
    [SerializeField] Button btn_BuyGrenade;
    [SerializeField] Button btn_WatchVideo;
    [SerializeField] Button btn_TapToChangeWeapon;
    [SerializeField] Button btn_PrimaryWeapon;
    [SerializeField] Button btn_SecondaryWeapon;
    [SerializeField] Button btn_AssaultWeapon;
    [SerializeField] Button btn_SniperWeapon;
    [SerializeField] Button btn_PistolWeapon;
    [SerializeField] Button btn_KnifeWeapon;
    [SerializeField] Button btn_BackFromWeaponSelection;

    [Header("Panels")]
    [SerializeField] CanvasGroup panel_MainWeaponStore;
    [SerializeField] CanvasGroup panel_WeaponSelection;

    [Header("Sprites")]
    [SerializeField] Sprite spr_SelectedButton;
    [SerializeField] Sprite spr_UnSelectedButton;
    [SerializeField] Image img_SelectedWeapon;

    [Header("WeaponInfo")]
    [SerializeField] Text txt_weaponName;
    [SerializeField] Text txt_weaponScope;
    [SerializeField] Text txt_weaponClip;
    [SerializeField] Text txt_weaponDamage;
    [SerializeField] Text txt_weaponStability;
    [SerializeField] Text txt_grenadeQuanity;

    [Header("GameObjects")]
    [SerializeField] GameObject btn_BuyWeaponParent;
    [SerializeField] GameObject panel_NoCash;
    [SerializeField] GameObject panel_PrimaryWeapons;
    [SerializeField] GameObject panel_SecondaryWeapons;
    [SerializeField] GameObject panel_AssaultWeapon;
    [SerializeField] GameObject panel_SniperWeapons;
    [SerializeField] GameObject panel_KnifeWeapon;
    [SerializeField] GameObject panel_PistolWeapons;
    [SerializeField] GameObject panel_InfoWeapon;

    /// <summary>
    /// The array being browsed, assigned only by InitSelectedWeaponArray. It is null until then, so
    /// the arrow handlers and InitWeaponAttributes need that call to have run first.
    /// </summary>
    WeaponItem[] currentlySelectedWeapons;
    WeaponItem currentWeapon;
    List<WeaponItem> allWeapons = new List<WeaponItem>();

    /// <summary>
    /// Position within currentlySelectedWeapons, not the weapon's own GetWeaponIndex value.
    /// </summary>
    int weaponIndex;
    /// <summary>
    /// Set by InitWeaponStoreManager from stored strings. Together with isAssaultWeaponSelected and
    /// isPistolsWeaponSelected, these choose the browse array and which slot a selection or
    /// purchase writes.
    /// </summary>
    bool isPrimaryWeaponSelected;
    bool isAssaultWeaponSelected;
    bool isPistolsWeaponSelected;
    /// <summary>
    /// Cash cost of one grenade in OnBuyGrenade.
    /// </summary>
    int grenadePrice = 300;
    
    /// <summary>
    /// Listeners are added once here and never removed. Every handler reads state that Start and
    /// InitWeaponStoreManager set up.
    /// </summary>
    void Awake()
    {
        btn_Back.onClick.AddListener(OnBack);
        btn_Start.onClick.AddListener(OnStart);
        btn_NextWeapon.onClick.AddListener(OnNextWeapon);
        btn_PrivousWeapon.onClick.AddListener(OnPreviousWeapon);
        btn_SelectWeapon.onClick.AddListener(OnSelectWeapon);
        btn_BuyGrenade.onClick.AddListener(OnBuyGrenade);
        btn_WatchVideo.onClick.AddListener(OnWatchVideo);
        btn_TapToChangeWeapon.onClick.AddListener(OnTapToChangeWeapon);
        btn_PrimaryWeapon.onClick.AddListener(OnPrimaryWeapon);
        btn_SecondaryWeapon.onClick.AddListener(OnSecondaryWeapon);
        btn_AssaultWeapon.onClick.AddListener(OnAssaultWeapon);
        btn_SniperWeapon.onClick.AddListener(OnSniperWeapon);
        btn_PistolWeapon.onClick.AddListener(OnPistolWeapon);
        btn_KnifeWeapon.onClick.AddListener(OnKnifeWeapon);
        btn_BackFromWeaponSelection.onClick.AddListener(OnBackFromWeaponSelection);
    }

    /// <summary>
    /// Restores the last browsed category first. If the selection panel is not at full alpha, the
    /// browse array is not built until OnTapToChangeWeapon runs.
    /// </summary>
    void Start()
    {
        InitWeaponStoreManager();
        txt_grenadeQuanity.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.grenadeAmo).ToString();
        InitAllWeapons();
    }

    /// <summary>
    /// Collects assault, sniper and pistol items into allWeapons for UnLockAllWeapons. Knives are
    /// not added, so that method leaves them untouched.
    /// </summary>
    void InitAllWeapons()
    {
        foreach (var item in weapons.primaryWeapon.assaultWeapons)
        {
            allWeapons.Add(item);
        }
        foreach (var item in weapons.primaryWeapon.sniperWeapons)
        {
            allWeapons.Add(item);
        }

        foreach (var item in weapons.secondaryWeapon.pistols)
        {
            allWeapons.Add(item);
        }
    }

    void Update()
    {
        // Pressing D in a development build clears every PlayerPrefs key, which resets cash,
        // purchases and selections.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
    }

    /// <summary>
    /// Steps forward with wraparound: with three weapons, index 2 goes to 3 and back to 0. It then
    /// hides every item, shows the new one and redraws its stats. An empty array does nothing.
    /// </summary>
    void OnNextWeapon()
    {
        if (currentlySelectedWeapons.Length > 0)
        {
            weaponIndex++;
            if (weaponIndex >= currentlySelectedWeapons.Length)
            {
                weaponIndex = 0;
            }
            foreach (var item in currentlySelectedWeapons)
            {
                item.gameObject.SetActive(false);
            }

            currentlySelectedWeapons[weaponIndex].gameObject.SetActive(true);
            currentWeapon = currentlySelectedWeapons[weaponIndex];
            InitWeaponAttributes();
        }
    }
    /// <summary>
    /// Mirror of OnNextWeapon: with three weapons, index 0 becomes -1 and wraps to 2.
    /// </summary>
    void OnPreviousWeapon()
    {
        if (currentlySelectedWeapons.Length > 0)
        {
            weaponIndex--;
            if (weaponIndex < 0)
            {
                weaponIndex = currentlySelectedWeapons.Length - 1;
            }

            foreach (var item in currentlySelectedWeapons)
            {
                item.gameObject.SetActive(false);
            }

            currentlySelectedWeapons[weaponIndex].gameObject.SetActive(true);
            currentWeapon = currentlySelectedWeapons[weaponIndex];
            InitWeaponAttributes();
        }
    }

    /// <summary>
    /// Hands navigation back to the MainMenuController found in the scene. If none exists,
    /// FindObjectOfType returns null and this call throws.
    /// </summary>
    void OnBack()
    {
        FindObjectOfType<MainMenuController>().backeFromGunSelection();
    }

    /// <summary>
    /// The logs only echo the two stored equipped indices before moving on.
    /// </summary>
    void OnStart()
    {
        Debug.Log("secondary : " + GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon));
        Debug.Log("primary : " + GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedWeapon));
        FindObjectOfType<MainMenuController>().nextFromGunSelection();
    }

    /// <summary>
    /// Stores the current weapon's GetWeaponIndex as the equipped primary or secondary, depending
    /// on which slot is being browsed. A purchaseable weapon whose name key is not "Purchased" goes
    /// to OnBuyWeapon instead, which equips it only if the cash covers the price.
    /// </summary>
    void OnSelectWeapon()
    {
        if (isPrimaryWeaponSelected)
        { 
            if (currentWeapon.IsWeaponPurchaseable())
            {
                if (GameConfiguration.GetStringGameKeyValue(currentWeapon.GetWeaponName()).Equals("Purchased"))
                {
                    GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedWeapon, currentWeapon.GetWeaponIndex());
                    InitWeaponAttributes();
                }
                else
                {
                    OnBuyWeapon();
                }
            }
            else
            {
                GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedWeapon, currentWeapon.GetWeaponIndex());
                InitWeaponAttributes();
            }
        }
        else // for secondary
        {
            if (currentWeapon.IsWeaponPurchaseable())
            {
                if (GameConfiguration.GetStringGameKeyValue(currentWeapon.GetWeaponName()).Equals("Purchased"))
                {
                    GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon, currentWeapon.GetWeaponIndex());
                    InitWeaponAttributes();
                }
                else
                {
                    OnBuyWeapon();
                }
            }
            else
            {
                GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon, currentWeapon.GetWeaponIndex());
                InitWeaponAttributes();
            }
        }



        Debug.Log("secondary : " + GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon));
        Debug.Log("primary : " + GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedWeapon));
    }

    /// <summary>
    /// Charges cash for the current weapon. Example: price 500 with 800 coins stores 300, marks the
    /// name "Purchased", updates the menu's cash display and equips it in the browsed slot. With
    /// 400 coins nothing is spent, and the no-cash panel opens with the weapon's in-app price.
    /// </summary>
    void OnBuyWeapon()
    {
        int price = currentWeapon.GetWeaponPrice();
        int currentCoins = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey);
        if (price <= currentCoins)
        {
            currentCoins = currentCoins - price;
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, currentCoins);
            GameConfiguration.SetStringGameKeyValue(currentWeapon.GetWeaponName(), "Purchased");
            FindObjectOfType<MainMenuController>().updateDollarsText();
            FindObjectOfType<MainMenuController>().showSpendCurrencyParticles();

            if (isPrimaryWeaponSelected)
            {
                GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedWeapon, currentWeapon.GetWeaponIndex());
            }
            else
            {
                GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon, currentWeapon.GetWeaponIndex());
            }
            InitWeaponAttributes();
        }
        else
        {
            DislayCoinsMessage(currentWeapon.GetInAppPrice(), true); // with In-App purchase 
        }
    }

    /// <summary>
    /// Same cash check using the fixed grenadePrice. For example, 250 coins is short of 300, so the
    /// no-cash panel opens with an empty price and the flag false.
    /// </summary>
    void OnBuyGrenade()
    {
        int currentCoins = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey);
        if (grenadePrice <= currentCoins)
        {
            currentCoins = currentCoins - grenadePrice;
            GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, currentCoins);
            // Adds 1 to the stored grenade count.
            GameConfiguration.SetVariableIntegerGameKeyValue(GameConfiguration.grenadeAmo, 1);
            FindObjectOfType<MainMenuController>().updateDollarsText();
            FindObjectOfType<MainMenuController>().showSpendCurrencyParticles();
            txt_grenadeQuanity.text = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.grenadeAmo).ToString();
        }
        else
        {
            DislayCoinsMessage(string.Empty,false);
        }
    }

    /// <summary>
    /// MainMenuPopUp receives AfterWatchAd as its callback. The grenades themselves arrive only
    /// through AddGrenade.
    /// </summary>
    void OnWatchVideo()
    {
        MainMenuPopUp.instance.WatchVideo(AfterWatchAd);
    }

    /// <summary>
    /// The reward is granted when IntegrationManager invokes AddGrenade, not here. This method only
    /// requests the video and then closes out the popup.
    /// </summary>
    void AfterWatchAd()
    {
        IntegrationManager.Instance.ShowRewardedVideo(AddGrenade);
        MainMenuPopUp.instance.NegativeButtonCallBack();
    }

    /// <summary>
    /// Grants three grenades by reading the stored count and writing the sum back, so 2 becomes 5.
    /// OnBuyGrenade instead adds through SetVariableIntegerGameKeyValue.
    /// </summary>
    public void AddGrenade()
    {
        int loot = 3;
        int availableCount = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.grenadeAmo);
        FindObjectOfType<MainMenuController>().showSpendCurrencyParticles();
        availableCount = availableCount + loot;
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.grenadeAmo, availableCount);
        txt_grenadeQuanity.text = availableCount.ToString();
    }

    /// <summary>
    /// Swaps panels by setting CanvasGroup alpha and raycast blocking rather than activating
    /// objects. InitWeaponStoreManager treats the selection panel as open only when its alpha is
    /// exactly 1.
    /// </summary>
    void OnTapToChangeWeapon()
    {
        panel_MainWeaponStore.alpha = 0f;
        panel_MainWeaponStore.blocksRaycasts = false;

        panel_WeaponSelection.alpha = 1f;
        panel_WeaponSelection.blocksRaycasts = true;

        InitSelectedWeaponArray();
    }

    /// <summary>
    /// Saves the choice and rebuilds only when it differs from the stored value, so a repeat tap
    /// does not reset the browse index to 0. The other five category handlers follow the same
    /// pattern with their own keys and strings.
    /// </summary>
    void OnPrimaryWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey).Equals("PrimaryWeapon"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey, "PrimaryWeapon");
            InitWeaponStoreManager();
        }
    }

    void OnSecondaryWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey).Equals("SecondaryWeapon"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey, "SecondaryWeapon");
            InitWeaponStoreManager();
        }
    }

    /// <summary>
    /// InitWeaponStoreManager tests for the stored value "Assault"; any other value there is
    /// treated as sniper.
    /// </summary>
    void OnAssaultWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastPrimaryWeaponKey).Equals("Assault"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastPrimaryWeaponKey, "Assault");
            InitWeaponStoreManager();
        }
    }

    void OnSniperWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastPrimaryWeaponKey).Equals("Sniper"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastPrimaryWeaponKey, "Sniper");
            InitWeaponStoreManager();
        }
    }

    /// <summary>
    /// Any stored value other than "Pistol" is treated as knife by InitWeaponStoreManager.
    /// </summary>
    void OnPistolWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastSecondaryWeaponKey).Equals("Pistol"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastSecondaryWeaponKey, "Pistol");
            InitWeaponStoreManager();
        }
    }

    void OnKnifeWeapon()
    {
        if (!GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastSecondaryWeaponKey).Equals("Knife"))
        {
            GameConfiguration.SetStringGameKeyValue(GameConfiguration.selectedLastSecondaryWeaponKey, "Knife");
            InitWeaponStoreManager();
        }
    }

    /// <summary>
    /// Hides the assault, sniper and pistol sub-panels and restores the main store panel. It then
    /// redraws the main panel's image from the stored primary selection.
    /// </summary>
    void OnBackFromWeaponSelection()
    {
        // clear values 
        panel_AssaultWeapon.SetActive(false);
        panel_SniperWeapons.SetActive(false);
        panel_PistolWeapons.SetActive(false);

        // set canvas state
        panel_WeaponSelection.alpha = 0f;
        panel_WeaponSelection.blocksRaycasts = false;

        panel_MainWeaponStore.alpha = 1f;
        panel_MainWeaponStore.blocksRaycasts = true;

        InitWeaponSprite();
    }

    /// <summary>
    /// Turns the stored category strings into the three flags and disables the button of the
    /// current choice so it reads as selected. If the stored type matches neither "PrimaryWeapon"
    /// nor "SecondaryWeapon", no flag or button changes, so isPrimaryWeaponSelected keeps its
    /// earlier value, which is false on first use. The browse array and stats are rebuilt only
    /// while the selection panel is shown, but the main panel's image is always refreshed.
    /// </summary>
    void InitWeaponStoreManager() // base method 
    {
        if (GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey).Equals("PrimaryWeapon"))
        {
            isPrimaryWeaponSelected = true;
            btn_PrimaryWeapon.interactable = false;
            btn_SecondaryWeapon.interactable = true;

            if (GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastPrimaryWeaponKey).Equals("Assault"))
            {
                isAssaultWeaponSelected = true;
                btn_AssaultWeapon.interactable = false;
                btn_SniperWeapon.interactable = true;
            }
            else
            {
                isAssaultWeaponSelected = false;
                btn_AssaultWeapon.interactable = true;
                btn_SniperWeapon.interactable = false;
            }
        }
        else if (GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey).Equals("SecondaryWeapon"))
        {
            isPrimaryWeaponSelected = false;
            btn_PrimaryWeapon.interactable = true;
            btn_SecondaryWeapon.interactable = false;

            if (GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastSecondaryWeaponKey).Equals("Pistol"))
            {
                isPistolsWeaponSelected = true;
                btn_PistolWeapon.interactable = false;
                btn_KnifeWeapon.interactable = true;
            }
            else
            {
                isPistolsWeaponSelected = false;
                btn_KnifeWeapon.interactable = false;
                btn_PistolWeapon.interactable = true;
            }
        }

        // Uses exact float equality with 1, so a panel at any other alpha counts as closed.
        if (panel_WeaponSelection.alpha.Equals(1f))
        {
            InitSelectedWeaponArray();
            InitWeaponAttributes();
        }

        InitWeaponSprite();
    }

    /// <summary>
    /// Shows the equipped primary's sprite. The stored index must lie within weaponSprites, or the
    /// lookup throws IndexOutOfRangeException.
    /// </summary>
    void InitWeaponSprite()
    {
        int index = GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedWeapon);
        img_SelectedWeapon.sprite = weaponSprites[index];
    }

    /// <summary>
    /// Picks the array for the current flags, shows only its sub-panel and hides all its items. It
    /// then resets weaponIndex to 0 and shows the first item. An empty array hides the info panel
    /// and leaves currentWeapon unchanged.
    /// </summary>
    void InitSelectedWeaponArray()
    {
        if (isPrimaryWeaponSelected)
        {
            panel_PrimaryWeapons.SetActive(true);
            panel_SecondaryWeapons.SetActive(false);
            if (isAssaultWeaponSelected)
            {
                currentlySelectedWeapons = weapons.primaryWeapon.assaultWeapons;
                panel_AssaultWeapon.SetActive(true);
                panel_SniperWeapons.SetActive(false);
            }
            else
            {
                currentlySelectedWeapons = weapons.primaryWeapon.sniperWeapons;
                panel_AssaultWeapon.SetActive(false);
                panel_SniperWeapons.SetActive(true);
            }
        }
        else
        {
            panel_PrimaryWeapons.SetActive(false);
            panel_SecondaryWeapons.SetActive(true);
            if (isPistolsWeaponSelected)
            {
                currentlySelectedWeapons = weapons.secondaryWeapon.pistols;
                panel_PistolWeapons.SetActive(true);
                panel_KnifeWeapon.SetActive(false);
            }
            else
            {
                currentlySelectedWeapons = weapons.secondaryWeapon.knifes;
                panel_PistolWeapons.SetActive(false);
                panel_KnifeWeapon.SetActive(true);
            }
        }

        foreach (WeaponItem item in currentlySelectedWeapons)
        {
            item.gameObject.SetActive(false);
        }

        weaponIndex = 0;
        if (!currentlySelectedWeapons.Length.Equals(0))
        {
            panel_InfoWeapon.SetActive(true);
            currentlySelectedWeapons[0].gameObject.SetActive(true);
            currentWeapon = currentlySelectedWeapons[0];
            InitWeaponAttributes();
        }
        else
        {
            panel_InfoWeapon.SetActive(false);
        }
    }

    void SwapeWeaponTypeButtonSprites(string type)
    {
        if (type.Equals("Primary"))
        {
            btn_PrimaryWeapon.image.sprite = spr_SelectedButton;
            btn_SecondaryWeapon.image.sprite = spr_UnSelectedButton;
        }
        else
        {
            btn_PrimaryWeapon.image.sprite = spr_UnSelectedButton;
            btn_SecondaryWeapon.image.sprite = spr_SelectedButton;
        }
    }

    void SwapePrimaryWeaponButtonSprites(string type)
    {
        if (type.Equals("Assault"))
        {
            btn_AssaultWeapon.image.sprite = spr_SelectedButton;
            btn_SniperWeapon.image.sprite = spr_UnSelectedButton;
        }
        else
        {
            btn_AssaultWeapon.image.sprite = spr_UnSelectedButton;
            btn_SniperWeapon.image.sprite = spr_SelectedButton;
        }
    }

    void SwapeSecondaryWeaponButtonSprites(string type)
    {
        if (type.Equals("Pistol"))
        {
            btn_PistolWeapon.image.sprite = spr_SelectedButton;
            btn_KnifeWeapon.image.sprite = spr_UnSelectedButton;
        }
        else
        {
            btn_PistolWeapon.image.sprite = spr_UnSelectedButton;
            btn_KnifeWeapon.image.sprite = spr_SelectedButton;
        }
    }

    /// <summary>
    /// Fills the stat texts from currentWeapon; scope, damage and stability get a percent sign, but
    /// clip size does not. The button is disabled and labelled "Equipped" when the stored index for
    /// the browsed slot equals the weapon's GetWeaponIndex (for example, stored 2 and weapon 2).
    /// Otherwise it is enabled and labelled "Select".
    /// </summary>
    void InitWeaponAttributes()
    {
        if (currentWeapon)
        {
            txt_weaponName.text = currentWeapon.GetWeaponName();
            txt_weaponScope.text = ": " + currentWeapon.GetWeaponScope() + "%"; ;
            txt_weaponClip.text = ": " + currentWeapon.GetWeaponClipSize();
            txt_weaponDamage.text = ": "+currentWeapon.GetWeaponDamage() +"%";
            txt_weaponStability.text = ": " + currentWeapon.GetWeaponStability() + "%"; ;

            if (isPrimaryWeaponSelected)
            {
                if (GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedWeapon).Equals(currentWeapon.GetWeaponIndex()))
                {
                    btn_SelectWeapon.interactable = false;
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = "Equipped";
                }
                else
                {                    
                    btn_SelectWeapon.interactable = true;
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = "Select";
                }
            }
            else
            {
                if (GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedSecondaryWeapon).Equals(currentWeapon.GetWeaponIndex()))
                {
                    btn_SelectWeapon.interactable = false;
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = "Equipped";
                }
                else
                {                   
                    btn_SelectWeapon.interactable = true;
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = "Select";
                }
            }

            // Overrides the label set above. A bought weapon shows "Select", or "Equipped" when it
            // is equipped, and an unbought one shows "Buy" with its cash price.
            if (currentWeapon.IsWeaponPurchaseable())
            {
                if (GameConfiguration.GetStringGameKeyValue(currentWeapon.GetWeaponName()).Equals("Purchased"))
                {
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = btn_SelectWeapon.interactable ? "Select" : "Equipped";
                }
                else
                {
                    btn_SelectWeapon.transform.GetComponentInChildren<Text>().text = "Buy\n" + currentWeapon.GetWeaponPrice();
                }
            }

        }

        // cycle buttons
        if (currentlySelectedWeapons.Length > 1)
        {
            // Cycling needs at least two weapons; with one or none, both arrows are disabled. This
            // check runs even when currentWeapon is null.
            btn_NextWeapon.interactable = true;
            btn_PrivousWeapon.interactable = true;
        }
        else
        {
            btn_NextWeapon.interactable = false;
            btn_PrivousWeapon.interactable = false;
        }
    }

    #region Purchase
    /// <summary>
    /// Starts an in-app purchase for the current weapon's SKU. The callback lambda reads
    /// currentWeapon when it runs, not when DoInApp is called.
    /// </summary>
    public void DoInApp()
    {
        IntegrationManager.Instance.PurchaseProduct(currentWeapon.GetWeaponSKU(), () => { WeaponPurchased(currentWeapon.GetWeaponSKU()); });
    }

    /// <summary>
    /// Passes the price text and flag to NoCahPanel before activating the panel. Weapons send their
    /// in-app price with true; grenades send an empty string with false.
    /// </summary>
    void DislayCoinsMessage(string price,bool value)
    {
        panel_NoCash.GetComponent<NoCahPanel>().SetWeaponPrice(price,value);
        panel_NoCash.SetActive(true);
    }

    /// <summary>
    /// Ignores any SKU other than the current weapon's. On a match it marks the name "Purchased",
    /// equips the weapon and redraws. FindObjectOfType returns only active objects, so closing the
    /// panel expects it to still be open.
    /// </summary>
    public void WeaponPurchased(string sku)
    {
        if (sku.Equals(currentWeapon.GetWeaponSKU()))
        {
            GameConfiguration.SetStringGameKeyValue(currentWeapon.GetWeaponName(), "Purchased");
            // Equips it in whichever slot is being browsed, as OnBuyWeapon does.
            GameConfiguration.SetIntegerGameKeyValue(isPrimaryWeaponSelected ? GameConfiguration.selectedWeapon : GameConfiguration.selectedSecondaryWeapon, currentWeapon.GetWeaponIndex());
            InitWeaponAttributes();
            FindObjectOfType<NoCahPanel>().gameObject.SetActive(false);
        }
    }
    #endregion

    #region Extra Functions
    /// <summary>
    /// Marks every weapon in allWeapons "Purchased" under its name. This depends on Start having
    /// already filled that list.
    /// </summary>
    public void UnLockAllWeapons()
    {
        foreach (WeaponItem item in allWeapons)
        {
            item.UnlockWeapon();
        }
    }
    #endregion

    #region WeaponInit
    /// <summary>
    /// Serializable so Unity shows and saves these nested arrays in the inspector for the weapons
    /// field.
    /// </summary>
    [System.Serializable]private class WeaponType
    {
        public PrimaryWeapon primaryWeapon;
        public SecondaryWeapon secondaryWeapon;
    }
    [System.Serializable] private class PrimaryWeapon
    {
        public WeaponItem[] assaultWeapons;
        public WeaponItem[] sniperWeapons;
    }
    [System.Serializable] private class SecondaryWeapon
    {
        /// <summary>
        /// Knives are browsed from this array but are not added to allWeapons.
        /// </summary>
        public WeaponItem[] knifes;
        public WeaponItem[] pistols;
    }
    #endregion
}
