/*
 * A loot box that grants one kind of reward, chosen per box by its serialized gift type. Start
 * fixes the reward key and amount once through InitBox. While the box is unopened, the player
 * entering its trigger registers it with LootBoxScreen, and leaving unregisters it. The screen
 * later calls GiveGiftToUser, which marks the box opened, plays the opening animation, applies the
 * reward and closes the screen.
 */
using UnityEngine;

namespace LootBox


{   [System.Serializable]
    public class GameCurrency
    {
        public string gameCurrencyKey;
        public int min_CurrenyLimit;
        public int max_CurrencyLimit;

    }
    [System.Serializable]
    public class GameWeapon
    {
        public string gameWeaponKey;
        public int weaponIndex;



    }
    [System.Serializable]
    public class GameGrenade
    {
        public string gameGrenadeKey;
        public int min_GrenadeLimit;
        public int max_GrenadeLimit;

    }
    /// <summary>
    /// Holds settings for every kind of gift, but only the entry matching the box's gift type is
    /// read.
    /// </summary>
    [System.Serializable]
    public class GameGifts
    {

        public GameCurrency digitalCurrency;
        public GameWeapon weapon;
        public GameGrenade grenade;
        public PlayerHealth health;
    }

    [System.Serializable]
    public class PlayerHealth
    {
        public string playerHealthKey;
        public int min_LimitHealth;
        public int max_LimitHealth;
    }
    public class LootBoxController : MonoBehaviour
    {

        public GameGifts gifts;



        private string giftKey;
        private int giftValue;

        private bool isOpened;

        [SerializeField]
        private GiftType gift;
        [SerializeField]
        private Sprite spr_gift;

        [SerializeField]
        private Animator anim_Box;

        [SerializeField]
        private LootBoxScreen looBoxScreen;



        void Awake()
        {
        }

        void Start()
        {
            InitBox();
        }

        public GiftType GetGiftType()
        {
            return gift;
        }


        void InitBox()
        {
            switch (GetGiftType())
            {
                case GiftType.DigitalCurrency:
                    // Random.Range with ints excludes the maximum, so limits of 10 and 50 give an
                    // amount from 10 to 49. The weapon case uses a fixed index instead of a roll.
                    SetGiftAttributes(gifts.digitalCurrency.gameCurrencyKey, Random.Range(gifts.digitalCurrency.min_CurrenyLimit, gifts.digitalCurrency.max_CurrencyLimit));
                    break;
                case GiftType.GameWeapon:
                    SetGiftAttributes(gifts.weapon.gameWeaponKey, gifts.weapon.weaponIndex);
                    break;
                case GiftType.GameGrenade:
                    SetGiftAttributes(gifts.grenade.gameGrenadeKey, Random.Range(gifts.grenade.min_GrenadeLimit, gifts.grenade.max_GrenadeLimit));
                    break;
                case GiftType.Health:
                    SetGiftAttributes(gifts.health.playerHealthKey, Random.Range(gifts.health.min_LimitHealth, gifts.health.max_LimitHealth));
                    break;
            };

        }

        void SetGiftAttributes(string key, int val)
        {
            giftKey = key;
            giftValue = val;
        }

        public void GiveGiftToUser()
        {


            isOpened = true;
            PlayOpenBoxAnimation();
            switch (GetGiftType())
            {
                case GiftType.DigitalCurrency:

                    // The rolled amount is passed with the gift's own key. The grenade case and
                    // the full-health case use the same call.
                    GameConfiguration.SetVariableIntegerGameKeyValue(giftKey, giftValue);
                    break;
                case GiftType.GameWeapon:
                    FPSPlayer player = FindObjectOfType<FPSPlayer>();
                    // giftValue is used directly as a 0-based index into weaponOrder, and the
                    // player then switches to that weapon.
                    player.PlayerWeaponsComponent.weaponOrder[giftValue].GetComponent<WeaponBehavior>().haveWeapon = true;
                    StartCoroutine(player.PlayerWeaponsComponent.SelectWeapon(giftValue, false, false));
                    break;
                case GiftType.GameGrenade:
                    GameConfiguration.SetVariableIntegerGameKeyValue(giftKey, giftValue);
                    break;
                case GiftType.Health:
                    FPSPlayer player1 = FindObjectOfType<FPSPlayer>();
                    // Health is capped at 100, so 90 hit points plus a gift of 25 becomes 100. At
                    // 100 or more, the amount goes to the cash key instead.
                    if (player1.hitPoints < 100)
                    {
                        player1.hitPoints += giftValue;
                        if (player1.hitPoints > 100)
                            player1.hitPoints = 100;
                    }
                    else
                    {
                        GameConfiguration.SetVariableIntegerGameKeyValue(GameConfiguration.gameCashKey, giftValue);
                    }

                    break;
            };

            // Closing the screen also clears its button listeners, so the collect button cannot
            // grant this gift a second time.
            FindObjectOfType<LootBoxScreen>().OnCancel();
        }
        void PlayOpenBoxAnimation()
        {
            anim_Box.enabled = true;
            // A ParticleSystem must exist on this object or a child. It is hidden once the box
            // opens.
            transform.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
            // Unity still sends trigger messages to disabled scripts, so it is isOpened, not
            // disabling the component, that stops the box from registering again.
            this.enabled = false;
        }

        public bool GetBoxStatus()
        {
            return isOpened;
        }

        void OnTriggerEnter(Collider col)
        {
            if (col.tag.Equals("Player") && !GetBoxStatus())
            {
                looBoxScreen.RegisterThisLootBox(this);

            }
        }

        void OnTriggerExit(Collider col)
        {
            if (col.tag.Equals("Player"))
            {
                looBoxScreen.UnRegisterThisLootBox(this);
            }
        }

        public Sprite GetGiftSpr()
        {
            return spr_gift;
        }
    }
}
