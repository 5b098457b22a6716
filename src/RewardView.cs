/*
 * End-of-match result screen. Setup reads the win state, mode and reward from GameManager, fills
 * the reward and bonus labels, chooses which buttons show, and adds one to the daily mission
 * counter for the mode played. Claim adds reward plus bonus to the zeni balance and returns to the
 * menu scene; replay resets the match according to the mode and reloads the scene. The ad-claim
 * button is hidden once saveData.rewardVideoView reaches 5, and OnAdsLoadFinish doubles both
 * amounts when an ad finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardView : View
{
    public Text LBL_TITLE;
    public Text LBL_ZENIE;
    public Text LBL_REWARD;
    public Text LBL_BONUS;
    public GameObject BTN_CLAIM;
    public GameObject BTN_CLAIM_ADS;

    public GameObject BTN_MAIN_MENU;
    public GameObject BTN_REPLAY;

    /// <summary>
    /// These are held between Setup and OnClaim, so the claimed total matches what the labels show.
    /// </summary>
    int reward;
    int bonus;

    public override void Setup(ViewParams viewParams)
    {
        SingletonMono<InGameGUI>.I.HideAll();
        LBL_ZENIE.text = string.Format("x{0}", SingletonMono<DataManager>.I.zeni);
        if (SingletonMono<GameManager>.I.isWin)
        {
            LBL_TITLE.text = "YOU WIN";
            if (SingletonMono<GameManager>.I.isPerfectWin)
            {
                // Perfect wins carry a flat bonus of 5; other wins get none.
                bonus = 5;
            }
            else
            {
                bonus = 0;
            }
            reward = SingletonMono<GameManager>.I.GetZenieReward();

            LBL_REWARD.text = string.Format("x{0}", reward);
            LBL_BONUS.text = string.Format("x{0}", bonus);
            BTN_MAIN_MENU.SetActive(false);
            BTN_REPLAY.SetActive(false);
            BTN_CLAIM.SetActive(true);
            BTN_CLAIM_ADS.SetActive(true);
            if (SingletonMono<DataManager>.I.saveData.rewardVideoView >= 5)
            {
                BTN_CLAIM_ADS.SetActive(false);
            }
        }
        else
        {
            // totalBonus is cast to int, which drops any fraction: 7.8 becomes 7.
            bonus = (int)SingletonMono<GameManager>.I.totalBonus;
            reward = SingletonMono<GameManager>.I.GetZenieReward();
            // A survival loss that still earned a reward pays out as a result. Any other loss, or
            // a survival run that earned 0, is a defeat with nothing to claim.
            if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL && reward != 0)
            {
                LBL_TITLE.text = "RESULT";
                LBL_REWARD.text = string.Format("x{0}", reward);
                LBL_BONUS.text = string.Format("x{0}", bonus);
                BTN_CLAIM.SetActive(true);
                BTN_CLAIM_ADS.SetActive(true);
                BTN_MAIN_MENU.SetActive(false);
                BTN_REPLAY.SetActive(false);
                if (SingletonMono<DataManager>.I.saveData.rewardVideoView >= 5)
                {
                    BTN_CLAIM_ADS.SetActive(false);
                }
            }
            else
            {
                LBL_TITLE.text = "DEFEAT";
                LBL_REWARD.text = "x0";
                LBL_BONUS.text = "x0";
                BTN_CLAIM.SetActive(false);
                BTN_CLAIM_ADS.SetActive(false);
                BTN_MAIN_MENU.SetActive(true);
                BTN_REPLAY.SetActive(true);
            }
        }
        //Update Daily Mission
        if (SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS)
        {
            // The mode counter advances on every result, win or defeat, each time Setup runs.
            SingletonMono<DataManager>.I.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_VERSUS_COUNT, 1);
        }
        else if (SingletonMono<GameManager>.I.gameMode == GameMode.TOURNAMENT)
        {
            SingletonMono<DataManager>.I.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_TOURNAMENT_COUNT, 1);
        }
        else if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL)
        {
            SingletonMono<DataManager>.I.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_SURVIVAL_COUNT, 1);
        }
    }

    public override void WalkedIn()
    {
        SingletonMono<AdsManager>.I.ShowAds();
        base.WalkedIn();
    }

    public void OnClaim()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        // Example: a reward of 10 and a bonus of 5 credit 15 zeni.
        int totalZeni = reward + bonus;
        SingletonMono<DataManager>.I.AddZeni(totalZeni);
        SingletonMono<GameManager>.I.ClearToMenu();
        SingletonMono<InGameManager>.I.ChangeScene();
    }
    public void OnClaimAds()
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
        UnityPlayer.CallStatic("onShowBanner");
    }
    public void OnMainMenu()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GameManager>.I.ClearToMenu();
        SingletonMono<InGameManager>.I.ChangeScene();
    }
    public void OnReplay()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        // Versus matches reset through their own path; every other mode starts a new match.
        if (SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS)
        {
            SingletonMono<GameManager>.I.ResetVersusMatch();
        }
        else
        {
            SingletonMono<GameManager>.I.ResetNewMatch();
        }

        SingletonMono<InGameManager>.I.ChangeScene();
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
        UnityPlayer.CallStatic("oAgainGame");
    }

    void OnAdsLoadFinish(bool isFinished)
    {
        if (isFinished)
        {
            // Doubles what is claimed later: 10 and 5 become 20 and 10, and the labels show the
            // new amounts at once.
            reward = reward * 2;
            bonus = bonus * 2;
            LBL_REWARD.text = string.Format("x{0}", reward);
            LBL_BONUS.text = string.Format("x{0}", bonus);
            BTN_CLAIM_ADS.SetActive(false);
			// Counts this view toward the cap of 5 that Setup checks.
			SingletonMono<DataManager>.I.saveData.rewardVideoView++;
            SingletonMono<DataManager>.I.UpdateDailyMission((int)DailyMissionIndex.CLAIM_REWARD_ADS, 1);
        }
    }
}
