/*
 * Builds the two scenes in code: each builder makes objects with the Make, Add, Label and Btn
 * helpers, adds the game's scripts and fills their fields with Host.Set, naming even private
 * fields as strings. Register puts MainMenu and then Gameplay on Host's build list. Host.Load runs
 * a builder while its building flag is set and only afterwards wakes the active roots, so scripts
 * have their fields filled before Awake and OnEnable, and anything under an inactive object is not
 * woken by the load. A misspelled field name makes Host.Set throw.
 */
using System;
using System.Linq;
using LootBox;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes in build order, built in code as Unity's scene files would hold them: the objects
/// that the scripts use, their serialized fields, and the buttons wired as in the inspector.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Both materials live for the whole run; Gameplay gives Desert to the terrorist's renderers,
    /// and Program.Argument finds either by name.
    /// </summary>
    public static readonly Material[] Materials = { new Material { name = "Desert" }, new Material { name = "Urban" } };

    /// <summary>
    /// The build list and the player settings.
    /// </summary>
    public static void Register()
    {
        Application.identifier = "com.sample.shooter";
        // The order of these calls is the build order: MainMenu is index 0 and Gameplay index 1,
        // and LoadScene takes the first scene with a matching name.
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Gameplay", Gameplay);
    }

    static void MainMenu()
    {
        GameObject canvas = Make("Canvas");
        MainMenuController controller = canvas.AddComponent<MainMenuController>();
        GameObject menu = Make("Menu", canvas);
        // GunSelection, NoCash and Loading start inactive, so the load wakes none of their
        // scripts, the store on GunSelection included; Play's listener is what shows GunSelection.
        GameObject gunSelection = Make("GunSelection", canvas, false);
        GameObject noCash = Make("NoCash", canvas, false);
        GameObject loadingPanel = Make("Loading", canvas, false);
        GameObject popUpObject = Make("PopUp", canvas);
        MainMenuPopUp popUp = popUpObject.AddComponent<MainMenuPopUp>();
        WeaponStoreManager store = gunSelection.AddComponent<WeaponStoreManager>();

        // Names and values alternate; each string must match a MainMenuController field exactly.
        // videoReward 1000 is the cash that watchVideoOnClick adds per watched video.
        Host.Set(controller, "txt_Dollars", Label("Dollars", menu), "spendCurrencyParticles", Make("SpendParticles", canvas, false),
            "videoReward", 1000, "panel_GunSelection", gunSelection, "panel_Menu", menu, "panel_Loading", loadingPanel);
        Btn("Play", menu, () => { menu.SetActive(false); gunSelection.SetActive(true); });
        Btn("WatchVideo", menu, popUp.WatchVideo);
        Btn("RemoveAds", menu, popUp.RemoveAds);
        Btn("PrivacyPolicy", menu, popUp.PrivcyPolicy);
        Btn("MoreGames", menu, popUp.MoreGames);
        Btn("RateUs", menu, popUp.Rateus);
        Btn("ZombiesMode", menu, popUp.ZombiesMode);
        Btn("BuyZombiesMode", menu, popUp.PurchaseMode);
        // The purchase of unlock_all starts only from the callback handed to the pop-up, and the
        // store unlocks all weapons only if IntegrationManager reports the purchase paid.
        Btn("UnlockAll", menu, () => popUp.UnlockAll(() => IntegrationManager.Instance.PurchaseProduct("unlock_all", store.UnLockAllWeapons)));
        // Application.Quit sets Host.HasQuit, which ends Program's input loop.
        Btn("Exit", menu, () => popUp.Exit(Application.Quit));

        GameObject dialog = Make("Dialog", popUpObject);
        // The dialog's Yes and No buttons get no listener here, only a child Text holding their
        // label.
        Host.Set(popUp, "headingText", Label("Heading", dialog), "instructionText", Label("Instruction", dialog),
            "positiveButton", Btn("Yes", dialog, null, "Yes"), "negativeButton", Btn("No", dialog, null, "No"), "Dialog", dialog);

        Image filler = Add<Image>("Filler", loadingPanel);
        // The filler starts empty; Show lists its fill while it is not 1.
        filler.fillAmount = 0;
        Host.Set(loadingPanel.AddComponent<Loading>(), "LoadingFiller", filler);

        // btn_BuyInApp is stored as the button's GameObject because NoCahPanel shows or hides it
        // with SetActive; clicking it calls the store's DoInApp.
        Host.Set(noCash.AddComponent<NoCahPanel>(), "txt_Price", Label("Price", noCash), "btn_BuyInApp", Btn("BuyInApp", noCash, store.DoInApp, "Buy").gameObject);
        Btn("CloseNoCash", noCash, () => noCash.SetActive(false));

        CanvasGroup mainStore = Add<CanvasGroup>("MainWeaponStore", gunSelection);
        CanvasGroup selection = Add<CanvasGroup>("WeaponSelection", gunSelection);
        // With alpha 0 and blocksRaycasts off, the WeaponSelection group is hidden and every
        // button under it refuses Host.Click until blocksRaycasts is turned back on.
        selection.alpha = 0;
        selection.blocksRaycasts = false;
        foreach (string name in new[] { "Back", "Start", "BuyGrenade", "WatchVideo", "TapToChangeWeapon" })
        {
            // The field name is btn_ plus the button name, so Back fills btn_Back; none of these
            // buttons gets a listener here.
            Host.Set(store, "btn_" + name, Btn(name, mainStore.gameObject));
        }
        // PrivousWeapon is spelled as the store's field is, since Host.Set finds fields by exact
        // name.
        foreach (string name in new[] { "PrimaryWeapon", "SecondaryWeapon", "AssaultWeapon", "SniperWeapon", "PistolWeapon", "KnifeWeapon", "NextWeapon", "PrivousWeapon", "BackFromWeaponSelection" })
        {
            Host.Set(store, "btn_" + name, Btn(name, selection.gameObject));
        }
        GameObject primary = Make("PrimaryPanel", selection.gameObject), secondary = Make("SecondaryPanel", selection.gameObject);
        GameObject assault = Make("AssaultPanel", primary), sniper = Make("SniperPanel", primary);
        GameObject pistol = Make("PistolPanel", secondary), knife = Make("KnifePanel", secondary);
        GameObject info = Make("InfoPanel", selection.gameObject);
        // A dotted name such as weapons.primaryWeapon.assaultWeapons walks into the store's nested
        // weapons object, creating each missing level, and sets the array at the end. Each Weapon
        // call also parents its item under a category panel, so AK47 and M4A1 sit under
        // AssaultPanel inside PrimaryPanel.
        Host.Set(store, "btn_SelectWeapon", Btn("SelectWeapon", selection.gameObject, null, "Select"),
            "weaponSprites", new[] { Art("AK47"), Art("M4A1"), Art("Dragunov") },
            "panel_MainWeaponStore", mainStore, "panel_WeaponSelection", selection,
            "spr_SelectedButton", Art("Selected"), "spr_UnSelectedButton", Art("UnSelected"),
            "img_SelectedWeapon", Add<Image>("EquippedWeapon", mainStore.gameObject), "txt_grenadeQuanity", Label("Grenades", mainStore.gameObject),
            "txt_weaponName", Label("WeaponName", info), "txt_weaponScope", Label("Scope", info), "txt_weaponClip", Label("Clip", info),
            "txt_weaponDamage", Label("Damage", info), "txt_weaponStability", Label("Stability", info),
            "btn_BuyWeaponParent", Make("BuyWeapon", selection.gameObject), "panel_NoCash", noCash,
            "panel_PrimaryWeapons", primary, "panel_SecondaryWeapons", secondary, "panel_AssaultWeapon", assault, "panel_SniperWeapons", sniper,
            "panel_KnifeWeapon", knife, "panel_PistolWeapons", pistol, "panel_InfoWeapon", info,
            "weapons.primaryWeapon.assaultWeapons", new[] { Weapon(assault, "AK47", 0, "40 30 60 50"), Weapon(assault, "M4A1", 1, "50 30 55 70", 2000, "m4a1", "$0.99") },
            "weapons.primaryWeapon.sniperWeapons", new[] { Weapon(sniper, "Dragunov", 2, "90 10 95 40", 1500) },
            "weapons.secondaryWeapon.pistols", new[] { Weapon(pistol, "Glock", 0, "10 17 25 80"), Weapon(pistol, "Deagle", 2, "15 7 45 60", 800, "deagle", "$0.49") },
            "weapons.secondaryWeapon.knifes", new[] { Weapon(knife, "Knife", 1, "0 0 35 100") });
    }

    /// <summary>
    /// Builds the gameplay scene: the player and its weapons, the HUD and its controller, the chest
    /// and four loot boxes, the enemy waves, and the intro, camera, fade and map objects.
    /// </summary>
    static void Gameplay()
    {
        GameObject player = Make("Player");
        // The name Player matters as well as the tag: Program's enter and leave look the player up
        // by that name and pass its Collider.
        player.tag = "Player";
        player.AddComponent<Collider>();
        PlayerWeapons playerWeapons = player.AddComponent<PlayerWeapons>();
        Host.Set(player.AddComponent<FPSPlayer>(), "hitPoints", 100f, "PlayerWeaponsComponent", playerWeapons);
        // Four WeaponBehavior children in switching order; only the Pistol at index 0 is active
        // and owned, so PlayerWeapons.SelectWeapon shows another one only once its haveWeapon is
        // set.
        Host.Set(playerWeapons, "weaponOrder", new[] { "Pistol", "Shotgun", "Rifle", "Sniper" }.Select((name, i) =>
        {
            WeaponBehavior weapon = Add<WeaponBehavior>(name, player, i == 0);
            Host.Set(weapon, "haveWeapon", i == 0);
            return weapon.gameObject;
        }).ToArray());

        GameObject hud = Make("HUD");
        GameObject screenObject = Make("LootBoxScreen");
        LootBoxScreen screen = screenObject.AddComponent<LootBoxScreen>();
        // The chest button starts hidden; GameController.RegisterChestBox shows it and
        // UnRegisterChestBox hides it again.
        Host.Set(Make("GameController").AddComponent<GameController>(), "playerWeapons", playerWeapons, "txt_Cash", Label("Cash", hud),
            "btn_OpenChest", Hidden(Btn("OpenChest", hud)), "panel_NotEnoughCash", Make("NotEnoughCash", hud, false),
            "panel_MissionComplete", Make("MissionComplete", hud, false), "lootBoxScreen", screen);

        GameObject window = Make("Window", screenObject, false);
        GameObject frame = Make("Frame", window);
        GameObject watch = Make("WatchVideo", frame, false), collect = Make("CollectReward", frame, false), noVideo = Make("NoVideo", frame, false);
        // btn_OpenBox sits hidden on the HUD rather than in the Window, and the Window and its
        // three panels start inactive.
        Host.Set(screen, "btn_OpenBox", Hidden(Btn("OpenBox", hud)), "btn_WatchVideo", Btn("WatchVideoButton", watch), "btn_Cancel", Btn("Cancel", watch),
            "btn_CollectReward", Btn("CollectRewardButton", collect), "btn_OK", Btn("OK", noVideo), "img_Prize", Add<Image>("Prize", collect),
            "pnl_WatchVideo", watch, "pnl_CollectReward", collect, "pnl_NoVideo", noVideo);

        GameObject chest = Make("Chest");
        // Opening costs 500; the three gifts hold weapon indexes 2, 3 and 4, named Gift2 to Gift4,
        // each with 30 ammo and an inactive mesh object under the chest.
        Host.Set(chest.AddComponent<ChestBox>(), "openPrice", 500, "animBox", Disabled(chest.AddComponent<Animator>()),
            "weapons", new[] { 2, 3, 4 }.Select(i => new WeaponGift { name = "Gift" + i, weaponIndex = i, weaponammo = 30, isAvailable = true, weaponMesh = Make("Mesh" + i, chest, false) }).ToArray());

        // One GameGifts object is shared by all four boxes: cash 100 to 500, grenades 1 to 4,
        // health 20 to 40, weapon index 2. The cash and grenade gifts use GameConfiguration's
        // keys, so they land in the same PlayerPrefs entries the rest of the game reads.
        GameGifts gifts = new GameGifts
        {
            digitalCurrency = new GameCurrency { gameCurrencyKey = GameConfiguration.gameCashKey, min_CurrenyLimit = 100, max_CurrencyLimit = 500 },
            weapon = new GameWeapon { gameWeaponKey = "Weapon", weaponIndex = 2 },
            grenade = new GameGrenade { gameGrenadeKey = GameConfiguration.grenadeAmo, min_GrenadeLimit = 1, max_GrenadeLimit = 4 },
            health = new PlayerHealth { playerHealthKey = "Health", min_LimitHealth = 20, max_LimitHealth = 40 }
        };
        foreach (GiftType gift in new[] { GiftType.DigitalCurrency, GiftType.GameWeapon, GiftType.GameGrenade, GiftType.Health })
        {
            // The box name is picked by the gift's numeric value minus one, so these four GiftType
            // values must be 1 to 4 in this order, DigitalCurrency as 1 giving CashBox.
            GameObject box = Make(new[] { "CashBox", "WeaponBox", "GrenadeBox", "HealthBox" }[(int)gift - 1]);
            Add<ParticleSystem>("Sparkle", box);
            // The sprite name is the enum name plus Prize, such as HealthPrize; looBoxScreen is
            // the controller's field name as spelled.
            Host.Set(box.AddComponent<LootBoxController>(), "gifts", gifts, "gift", gift, "spr_gift", Art(gift + "Prize"),
                "anim_Box", Disabled(box.AddComponent<Animator>()), "looBoxScreen", screen);
        }

        // Prefabs is an inactive root, so the boss and enemy templates under it are never woken or
        // updated by the load; NPCSpawner clones them.
        GameObject prefabs = Make("Prefabs", null, false);
        GameObject boss = Make("Boss", prefabs);
        boss.AddComponent<Animator>();
        GameObject waves = Make("WaveController");
        NPCSpawner spawnerA = Add<NPCSpawner>("SpawnerA", waves), spawnerB = Add<NPCSpawner>("SpawnerB", waves);
        // NPCSpawner.Spawn places its clones at these positions.
        spawnerA.transform.position = new Vector3(10, 0, 0);
        spawnerB.transform.position = new Vector3(-10, 0, 5);
        // Three animator controllers, Run0 to Run2, with speeds 0.8, 1 and 1.3; the Zombie and
        // Soldier templates carry an Animator because NPCSpawner sets one on each clone. Of the
        // two waves only the second has a boss.
        Host.Set(waves.AddComponent<MyWaveController>(),
            "controllers", new[] { 0.8f, 1f, 1.3f }.Select((speed, i) => new ControllerAttributes { controller = new RuntimeAnimatorController { name = "Run" + i }, speed = speed }).ToArray(),
            "enemies", new[] { "Zombie", "Soldier" }.Select(name => Add<Animator>(name, prefabs).gameObject).ToArray(),
            "spawners", new[] { spawnerA, spawnerB }, "txt_WaveIndex", Hidden(Label("WaveIndex", hud)),
            "enemyWaves", new[]
            {
                new WaveAttributes { waveName = "Wave 1", waveIndex = 0, waveEnemies = 3, waveStartTime = 1, minGenrateRate = 0.5f, maxGenrateRate = 1 },
                new WaveAttributes { waveName = "Wave 2", waveIndex = 1, waveEnemies = 2, isBossEnemyAvailable = true, bossEnemy = boss, waveStartTime = 2, minGenrateRate = 0.5f, maxGenrateRate = 1 }
            });

        GameObject intro = Make("Intro");
        Host.Set(intro.AddComponent<Animation_Controller>(), "Anim1", Make("Anim1", intro, false), "Gameplay", hud);
        GameObject cam1 = Make("Cam1");
        Host.Set(cam1.AddComponent<CAm1AnimScript>(), "Enemy", new[] { Make("Enemy1", cam1, false), Make("Enemy2", cam1, false) });
        GameObject cam4 = Make("Cam4");
        Host.Set(cam4.AddComponent<Cam4_Controller>(), "Player", Add<Animator>("Cam4Player", cam4).gameObject);
        Add<Image>("Fade", null).gameObject.AddComponent<Fade_InController>();
        Host.Set(Add<RotateBehaviour>("Spinner", null), "RotationAmount", new Vector3(0, 90, 0));
        GameObject terrorist = Make("Terrorist");
        Renderer body = Add<Renderer>("Body", terrorist), head = Add<Renderer>("Head", terrorist);
        // Both renderers share Materials[0], Desert, and terroristMaterial receives both of them
        // together in AllMat.
        body.material = head.material = Materials[0];
        Host.Set(terrorist.AddComponent<terroristMaterial>(), "AllMat", new[] { body, head });

        // The map is made with a RectTransform directly so its size can be set to 200 by 150; it
        // and its Arrow child are not deactivated.
        GameObject map = new GameObject("MiniMap", typeof(RectTransform));
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 150);
        map.AddComponent<Image>();
        map.AddComponent<InnerMap>();
        GameObject arrow = new GameObject("Arrow", typeof(RectTransform));
        arrow.transform.parent = map.transform;
        arrow.AddComponent<Image>();
        arrow.AddComponent<MapArrow>();
    }

    /// <summary>
    /// SetActive comes after parenting; a null parent makes a root, which Host.Roots lists and the
    /// next scene load destroys.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes the object and adds one T to it, returning the component for inline use in a Host.Set
    /// list.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent)
    {
        return Add<Text>(name, parent);
    }

    /// <summary>
    /// A button with an Image, its inspector listener if any, and a child Text if it has a label.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action onClick = null, string label = null)
    {
        // The Image is added first, then the Button on the same object.
        Button button = Add<Image>(name, parent).gameObject.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        if (label != null)
        {
            Label("Text", button.gameObject).text = label;
        }
        return button;
    }

    /// <summary>
    /// Deactivates the object but returns the component, so the call fits inside a Host.Set list.
    /// </summary>
    static T Hidden<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }

    /// <summary>
    /// Returns the animator switched off, for inline use in a Host.Set list.
    /// </summary>
    static Animator Disabled(Animator animator)
    {
        animator.enabled = false;
        return animator;
    }

    /// <summary>
    /// A sprite here carries only its name, which Show prints.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// A store weapon; stats are "scope clip damage stability", and a price above 0 makes it for sale.
    /// </summary>
    static WeaponItem Weapon(GameObject panel, string name, int index, string stats, int price = 0, string sku = "", string inAppPrice = "")
    {
        WeaponItem item = Add<WeaponItem>(name, panel);
        // The stats must be exactly four words split on single spaces, as in 40 30 60 50 for scope
        // 40, clip 30, damage 60 and stability 50; fewer words make stat[3] throw.
        string[] stat = stats.Split(' ');
        // A price above 0 sets isPurchaseable, as for Dragunov at 1500; the sku and in-app price
        // default to empty.
        Host.Set(item, "weaponName", name, "weaponIndex", index, "weaponScope", stat[0], "weaponClipSize", stat[1], "weaponDamage", stat[2],
            "weaponStability", stat[3], "isPurchaseable", price > 0, "weaponPrice", price, "weaponSKU", sku, "inAppPrice", inAppPrice);
        return item;
    }
}
