/*
 * Plays the Gameplay scene through the host and checks its loot boxes, chest, enemy waves,
 * cutscene, fade, spinner, material change and minimap, finding objects by their scene names. Each
 * test drives the scene through the helpers of SceneTest and then asserts on what is shown, on
 * saved PlayerPrefs values and on component state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a freshly loaded
    /// Gameplay scene.
    /// </summary>
    public GameplayTests()
    {
        Load("Gameplay");
    }

    static FPSPlayer Player
    {
        get { return GameObject.Find("Player").GetComponent<FPSPlayer>(); }
    }

    static void OpenBox(string box)
    {
        // Walks the whole rewarded flow, which is open, watch the video, then collect.
        Enter(box);
        Click("OpenBox", "WatchVideoButton", "CollectRewardButton");
    }

    [Fact]
    public void LootBoxesGiveTheirGiftAfterAWatchedVideo()
    {
        Enter("CashBox");
        Click("OpenBox", "WatchVideoButton");
        Assert.Equal("DigitalCurrencyPrize", GameObject.Find("Prize").GetComponent<Image>().sprite.name);
        Click("CollectRewardButton");
        // The cash box adds between 100 and 499 to a start of 0; this amount is kept so the health
        // box's own cash can be measured later.
        int cash = Saved(GameConfiguration.gameCashKey);
        Assert.InRange(cash, 100, 499);
        Assert.False(Shown("LootBoxScreen"));
        OpenBox("WeaponBox");
        Assert.True(Shown("Rifle"));
        Assert.False(Shown("Pistol"));
        OpenBox("GrenadeBox");
        Assert.InRange(Saved(GameConfiguration.grenadeAmo), 1, 3);
        OpenBox("HealthBox");
        Assert.Equal(100, Player.hitPoints);
        // The health box also pays cash: with 250 after the cash box, a total from 270 to 289
        // passes.
        Assert.InRange(Saved(GameConfiguration.gameCashKey) - cash, 20, 39);

        // Reloading gives a fresh player, so this checks that a hurt player at 90 is brought back
        // to 100.
        Load("Gameplay");
        Player.hitPoints = 90;
        OpenBox("HealthBox");
        Assert.Equal(100, Player.hitPoints);
    }

    [Fact]
    public void LootBoxGivesNothingWithoutAVideoOrOnceLeft()
    {
        IntegrationManager.Instance.IsRewardedVideoReady = false;
        Enter("CashBox");
        Click("OpenBox");
        Assert.True(Shown("NoVideo"));
        Click("OK");
        Assert.False(Shown("Window"));

        IntegrationManager.Instance.IsRewardedVideoReady = true;
        Enter("CashBox");
        Click("OpenBox");
        Assert.True(Shown("Cancel"));
        // Leaving the trigger before the video is watched must cancel the offer, so watching
        // afterwards gives no reward and cash stays 0.
        Send("CashBox", "OnTriggerExit", GameObject.Find("Player").GetComponent<Collider>());
        Click("WatchVideoButton");
        Assert.False(Shown("CollectReward"));
        Assert.Equal(0, Saved(GameConfiguration.gameCashKey));
    }

    [Fact]
    public void ChestTakesItsPriceAndGivesOneOfItsWeapons()
    {
        Enter("Chest");
        Click("OpenChest");
        Assert.True(Shown("NotEnoughCash"));
        Host.Run(5);
        Assert.True(Shown("Pistol"));

        // With 600 saved, the displayed cash of 100 shows that the chest costs 500.
        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, 600);
        Enter("Chest");
        Click("OpenChest");
        Assert.Equal("100", TextOf("Cash"));
        Assert.False(Shown("OpenChest"));
        Transform chest = GameObject.Find("Chest").transform;
        string lastShown = null;
        // Over 250 frames this records the name of the one mesh child shown in each frame; in
        // frames where none or several are shown, the previous name is kept.
        for (int frame = 0; frame < 250; frame++)
        {
            Host.Frame();
            GameObject mesh = Enumerable.Range(0, chest.childCount).Select(i => chest.GetChild(i).gameObject).SingleOrDefault(child => child.activeSelf);
            lastShown = mesh ? mesh.name : lastShown;
        }
        GameObject[] weapons = Player.PlayerWeaponsComponent.weaponOrder;
        GameObject given = weapons.Single(weapon => weapon.activeSelf);
        // Index 0 is never given by the chest; a weapon at index 2, for example, must match the
        // mesh named Mesh3.
        Assert.Contains(Array.IndexOf(weapons, given), new[] { 1, 2, 3 });
        Assert.True(given.GetComponent<WeaponBehavior>().haveWeapon);
        // The weapon whose mesh showed last is given, and that mesh is hidden.
        Assert.Equal("Mesh" + (Array.IndexOf(weapons, given) + 1), lastShown);
        Assert.False(Shown(lastShown));
    }

    [Fact]
    public void WavesSpawnAdvanceOnKillsAndEndWithTheBoss()
    {
        Assert.False(Shown("WaveIndex"));
        Host.Run(4);
        Assert.Equal("1", TextOf("WaveIndex"));
        // The first wave spawns three enemies as root clones, each at x of 10 or -10.
        GameObject[] enemies = Host.Roots().Where(go => go.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(3, enemies.Length);
        Assert.All(enemies, enemy => Assert.Equal(10, Math.Abs(enemy.transform.position.x)));
        // Three kills end wave 1, and after a little over two of play, wave 2 begins.
        for (int i = 0; i < 3; i++)
        {
            Send("WaveController", "EnemyDie", "Zombie");
        }
        Host.Run(2.1f);
        Assert.Equal("2", TextOf("WaveIndex"));
        // In wave 2 the boss appears after two zombie kills, and the mission is complete only once
        // the boss itself dies, not after a third zombie.
        Send("WaveController", "EnemyDie", "Zombie");
        Send("WaveController", "EnemyDie", "Zombie");
        Assert.True(Shown("Boss(Clone)"));
        Send("WaveController", "EnemyDie", "Zombie");
        Assert.False(Shown("MissionComplete"));
        Send("WaveController", "EnemyDie", "Boss");
        Assert.True(Shown("MissionComplete"));
    }

    [Fact]
    public void CutsceneShowsEnemiesSlidesAndJumps()
    {
        Assert.True(Shown("Anim1"));
        // The cutscene records in PlayerPrefs that it has been played.
        Assert.Equal("Played", PlayerPrefs.GetString("Animation"));
        Send("Cam1", "ActiveEnemy1", 1);
        Assert.True(Shown("Enemy2"));
        Assert.False(Shown("Enemy1"));
        Transform player = GameObject.Find("Cam4Player").transform;
        Send("Cam4", "SlideDown");
        Host.Run(0.98f);
        // The slide brings the player to y of -1.5, and after StopSlideDown further play leaves it
        // there.
        Assert.Equal(-1.5f, player.position.y, 3);
        Send("Cam4", "StopSlideDown");
        Host.Run(1);
        Assert.Equal(-1.5f, player.position.y, 3);
        Send("Cam4", "Jump");
        // Jumping detaches the player from its parent.
        Assert.Null(player.parent);
    }

    [Fact]
    public void FadeSpinnerAndMaterialChange()
    {
        Host.LoadScene("Gameplay");
        Host.Run(1);
        Image fade = GameObject.Find("Fade").GetComponent<Image>();
        Assert.InRange(fade.color.a, 0.7f, 0.99f);
        // The spinner's forward axis (0, 0, 1) now points along x, as a turn of 90 degrees about y
        // gives.
        Vector3 facing = GameObject.Find("Spinner").transform.rotation * new Vector3(0, 0, 1);
        Assert.Equal(1, facing.x, 3);
        Assert.Equal(0, facing.z, 3);
        // The fade's alpha is between 0.7 and 0.99 after 1 of play, and after 0.4 more it is fully
        // opaque black.
        Host.Run(0.4f);
        Assert.Equal(1, fade.color.a);
        Assert.Equal(0, fade.color.r);

        // Every renderer listed on the terrorist takes the material named Urban.
        Send("Terrorist", "MaterialChange", Scenes.Materials[1]);
        Assert.All(GameObject.Find("Terrorist").GetComponent<terroristMaterial>().AllMat, renderer => Assert.Equal("Urban", renderer.material.name));
    }

    [Fact]
    public void MinimapRadiusIsTheSmallerHalfSideAndTheArrowTurns()
    {
        GameObject map = GameObject.Find("MiniMap");
        // The radius is half the smaller side: 75 for the scene's map, and 50 once it is 100 by
        // 300.
        Assert.Equal(75, map.GetComponent<InnerMap>().getMapRadius());
        ((RectTransform)map.transform).sizeDelta = new Vector2(100, 300);
        Assert.Equal(50, map.GetComponent<InnerMap>().getMapRadius());
        Quaternion turn = Quaternion.Euler(0, 0, 45);
        GameObject.Find("Arrow").GetComponent<MapArrow>().rotate(turn);
        // The arrow takes exactly the given rotation; Assert.Equal compares the four fields of the
        // struct.
        Assert.Equal(turn, GameObject.Find("Arrow").transform.rotation);
    }
}
