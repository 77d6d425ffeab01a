/*
 * The panel that drives opening a loot box. A box in range registers itself, which shows the open
 * button, and that button only raises the static OpenBoxButton event. Callers then show either the
 * watch-video panel, wired to their video action, or the no-video panel. VideoCompleted switches
 * to the collect panel, showing the current box's sprite and using its GiveGiftToUser as the
 * reward. Cancel and OK clear the per-box button listeners and hide the panels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LootBox
{
    public class LootBoxScreen : MonoBehaviour
    {

        [SerializeField]
        private Button btn_OpenBox;
        [SerializeField]
        private Button btn_WatchVideo;

        [SerializeField]
        private Button btn_Cancel;

        [SerializeField]
        private Button btn_CollectReward;
        [SerializeField]
        private Button btn_OK;
        [SerializeField]
        private Image img_Prize;

        [SerializeField]
        private GameObject pnl_WatchVideo;
        [SerializeField]
        private GameObject pnl_CollectReward;
        [SerializeField]
        private GameObject pnl_NoVideo;

        /// <summary>
        /// Set by the box in range and cleared when it leaves or when OK is pressed. VideoCompleted
        /// does nothing while it is null.
        /// </summary>
        private LootBoxController currentLootBox;

        public static event System.Action OpenBoxButton;

        void Awake()
        {
            btn_OpenBox.onClick.AddListener(OnOpenBox);
            btn_Cancel.onClick.AddListener(OnCancel);
            btn_OK.onClick.AddListener(OnOK);
        }

        void OnOpenBox()
        {

            // The null check lets the open button be pressed safely when nothing has subscribed to
            // the event.
            if (OpenBoxButton != null)
                OpenBoxButton();
        }

        void OnOK()
        {
            RemoveListeners();
            currentLootBox = null;
            GameConfiguration.SetGameObjectStatus(pnl_NoVideo, false);
            GameConfiguration.SetGameObjectStatus(btn_Cancel.gameObject, true);

            SetScreens(false);
        }

        public void InitScreen()
        {
            GameConfiguration.SetGameObjectStatus(this.gameObject, true);
        }

        public void InitWatchVideoPanel(bool val, System.Action video)
        {
            if (val)
            {
                GameConfiguration.SetGameObjectStatus(pnl_WatchVideo, val);

                // AddListener stacks handlers, so each call adds another one until OnCancel or
                // RemoveListeners clears them.
                btn_WatchVideo.onClick.AddListener(() => video());
            }

            // The open button stays hidden while a panel is up and appears again only when a box
            // registers.
            GameConfiguration.SetGameObjectStatus(btn_OpenBox.gameObject, false);
            SetScreens(true);
        }

        public void InitNoVideoPanel(bool val)
        {
            if (val)
            {
                // Cancel is hidden so the no-video panel can only be closed with OK, which shows it again.
                GameConfiguration.SetGameObjectStatus(btn_Cancel.gameObject, false);
                GameConfiguration.SetGameObjectStatus(pnl_NoVideo, val);
            }
            GameConfiguration.SetGameObjectStatus(btn_OpenBox.gameObject, false);
            SetScreens(true);
        }

        public void InitCollectRewardPanel(bool val, Sprite spr, System.Action reward)
        {
            if (val)
            {
                img_Prize.sprite = spr;
                btn_CollectReward.onClick.AddListener(() => reward());
                GameConfiguration.SetGameObjectStatus(pnl_WatchVideo, false);
                GameConfiguration.SetGameObjectStatus(pnl_CollectReward, val);
            }
        }

        public void OnCancel()
        {
            btn_WatchVideo.onClick.RemoveAllListeners();
            btn_CollectReward.onClick.RemoveAllListeners();
            GameConfiguration.SetGameObjectStatus(pnl_WatchVideo, false);
            GameConfiguration.SetGameObjectStatus(pnl_CollectReward, false);
            // Deactivates the whole screen, and InitScreen turns it back on. currentLootBox is
            // left unchanged.
            GameConfiguration.SetGameObjectStatus(this.gameObject, false);
        }

        public void RemoveListeners()
        {
            btn_CollectReward.onClick.RemoveAllListeners();
            btn_WatchVideo.onClick.RemoveAllListeners();
        }

        public void RegisterThisLootBox(LootBoxController box)
        {
            btn_OpenBox.gameObject.SetActive(true);
            currentLootBox = box;
        }

        public void UnRegisterThisLootBox(LootBoxController box)
        {
            // The box argument is ignored, so any box leaving clears the current one, even if
            // another box is still in range.
            btn_OpenBox.gameObject.SetActive(false);
            currentLootBox = null;
        }

        public void VideoCompleted()
        {
            if (currentLootBox)
                InitCollectRewardPanel(true, currentLootBox.GetGiftSpr(), currentLootBox.GiveGiftToUser);
        }
        void SetScreens(bool val)
        {
            // Expects a first child that itself has a first child. Both are shown or hidden
            // together.
            GameConfiguration.SetGameObjectStatus(this.transform.GetChild(0).gameObject, val);
            GameConfiguration.SetGameObjectStatus(this.transform.GetChild(0).GetChild(0).gameObject, val);
        }
    }
}
