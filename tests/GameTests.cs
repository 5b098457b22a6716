using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static DataManager Data => SingletonMono<DataManager>.I;
    static GameManager Game => SingletonMono<GameManager>.I;
    static string Current => ViewManager.current.gameObject.name;
    static string ActiveScene => SceneManager.GetActiveScene().name;
    static T View<T>(string name) where T : View => (T)ViewManager.views[name];

    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AndroidJavaClass.calls.Clear();
        Scene.Build();
    }

    static void Act(params string[] lines)
    {
        foreach (string line in lines) Scene.Act(line);
    }

    [Fact]
    public void StartOpensTheMenu()
    {
        var menu = View<MenuView>("MenuView");
        Assert.Equal("MainScene", ActiveScene);
        Assert.Equal("MenuView", Current);
        Assert.StartsWith("Version: ", menu.LBL_VERSION.text);
        Assert.True(menu.OBJ_DAILY_LOGIN_NOTE.activeSelf);
        Assert.Equal("CAN CLAIM", menu.LBL_DAILY_LOGIN_TIME.text);
    }

    [Fact]
    public void DailyLoginPaysOnceADayAndCountsDown()
    {
        var menu = View<MenuView>("MenuView");
        Act("OnDailyLoginReward");
        Assert.Equal((DateTime.Today - DateTime.MinValue).Days, Data.saveData.dayLogin);
        Assert.Equal(10, Data.zeni);
        Assert.True(ViewManager.views["DailyLoginDialog"].gameObject.activeSelf);
        Assert.False(menu.OBJ_DAILY_LOGIN_NOTE.activeSelf);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", menu.LBL_DAILY_LOGIN_TIME.text);

        Act("OnDailyLoginReward");
        Assert.Equal(10, Data.zeni);
        double before = TimeSpan.Parse(menu.LBL_DAILY_LOGIN_TIME.text).TotalSeconds;
        Act("wait 3");
        Assert.InRange(before - TimeSpan.Parse(menu.LBL_DAILY_LOGIN_TIME.text).TotalSeconds, 2, 4);
    }

    [Fact]
    public void DailyTaskIsClaimedOnlyWhenFinished()
    {
        Data.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_VERSUS_COUNT, 3);
        Data.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_TOURNAMENT_COUNT, 1);
        Scene.Build();
        var menu = View<MenuView>("MenuView");
        DailyTaskItem[] tasks = menu.OBJ_DAILY_TASK_PANEL.dailyTaskList;
        Assert.Equal("PROGRESS: 1/2", tasks[2].LBL_TASK_PROGRESS.text);
        Assert.True(menu.OBJ_DAILY_TASK_NOTE.activeSelf);

        Act("OnDailyMission", "wait 1", "claim 1");
        Assert.Equal(-210, menu.OBJ_DAILY_TASK_PANEL.GetComponent<RectTransform>().anchoredPosition.x);
        Assert.False(menu.OBJ_DAILY_TASK_NOTE.activeSelf);
        Assert.Equal(10, Data.zeni);
        Assert.Equal("CLAIMED", tasks[1].LBL_CLAIM.text);
        Assert.False(tasks[1].BTN_CLAIM.interactable);
        Assert.Equal("PROGRESS: 1/3", tasks[0].LBL_TASK_PROGRESS.text);

        tasks[1].BTN_CLAIM.onClick.Invoke();
        tasks[2].BTN_CLAIM.onClick.Invoke();
        Assert.Equal(10, Data.zeni);
        Assert.False(Data.GetDailyMission((int)DailyMissionIndex.WIN_PLAY_TOURNAMENT_COUNT).isClaimed);
    }

    [Fact]
    public void MenuButtonsOpenTheirViewsAndBackReturns()
    {
        Act("OnStartGame");
        Assert.Equal("SelectModeView", Current);
        Act("OnBack", "OnShop");
        Assert.Equal("ShopView", Current);
        Act("OnBack", "OnHowToPlay");
        Assert.Equal("TutorialView", Current);
        Assert.False(SingletonMono<GlobalGUI>.I.loadUIView.gameObject.activeSelf);
        Act("OnClose");
        Assert.Equal("MenuView", Current);
        Act("OnSetting");
        Assert.Equal("SettingView", Current);
    }

    [Fact]
    public void EscapeOnTheMenuQuits()
    {
        Act("OnShop", "escape");
        Assert.Empty(AndroidJavaClass.calls);
        Act("OnBack", "escape");
        Assert.Contains("oQuit", AndroidJavaClass.calls);
    }

    [Fact]
    public void SelectModeShowsTheModeAndKeepsTheDifficulty()
    {
        var select = View<SelectModeView>("SelectModeView");
        Act("OnStartGame", "OnSelectMode 1");
        Assert.Equal("TOURNAMENT MODE", select.LBL_MODE_NAME.text);
        Assert.Equal(ConfigDataManager.configGameMode.GetRecord(1).rule, select.LBL_RULE.text);
        Assert.Equal("x 30", select.LBL_REWARD.text);
        Act("OnSelectMode 2");
        Assert.Equal("x???", select.LBL_REWARD.text);
        foreach (string difficulty in new[] { "MEDIUM", "HARD", "EASY", "MEDIUM" })
        {
            Act("OnDifficultChange");
            Assert.Equal("DIFFICULTY: " + difficulty, select.LBL_DIFFICULT.text);
        }

        Scene.Build();
        Act("OnStartGame", "OnSelectMode 2", "OnGo");
        Assert.Equal("ArcadeView", Current);
        Assert.Equal(GameMode.SURVIVAL, Game.gameMode);
        Assert.Equal(GameDifficult.MEDIUM, Game.gameDifficult);
        Act("open SelectModeView", "OnSelectMode 0", "OnGo");
        Assert.Equal("VersusView", Current);
        Act("open SelectModeView", "OnBack");
        Assert.Equal("MenuView", Current);
    }

    [Fact]
    public void ShopPaysForAnAdOnlyOnline()
    {
        var shop = View<IAPShopView>("ShopView");
        Act("OnShop", "OnBuy199");
        Assert.Equal(new[] { "oShowAd OnBuy199" }, AndroidJavaClass.calls);
        Assert.Equal(50, Data.zeni);
        Assert.Equal("x50", shop.LBL_ZENIE.text);

        Application.internetReachability = NetworkReachability.NotReachable;
        Act("OnBuyAds");
        Assert.Equal("oToastNoti No Internet!", AndroidJavaClass.calls[^1]);
        Assert.Equal(50, Data.zeni);
    }

    [Fact]
    public void PrepareFightShowsBothFightersThenEntersTheBattle()
    {
        var prepare = View<PrepareFightView>("PrepareFightView");
        Act("set player 1", "set npc 2", "open PrepareFightView");
        Assert.Equal("fighter_2", prepare.p1Image.sprite.name);
        Assert.Equal("fighter_3", prepare.p2Image.sprite.name);
        Act("wait 3");
        Assert.Equal("PrepareFightView", Current);
        Assert.Equal(-250, prepare.p2Image.GetComponent<RectTransform>().anchoredPosition.x);
        Act("wait 1");
        Assert.Equal("EmptyView", Current);
        Assert.Equal("BattleScene", ActiveScene);
    }

    [Fact]
    public void PauseStopsTimeUntilResumeOrExit()
    {
        Act("open PauseView");
        Assert.Equal(0, Time.timeScale);
        Assert.True(SingletonMono<InGameManager>.I.isPause);
        Act("OnHelp", "OnClose");
        Assert.Equal("PauseView", Current);
        Act("OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(SingletonMono<InGameManager>.I.isPause);
        Assert.Equal("EmptyView", Current);

        Act("set isWin true", "open PauseView", "OnExit");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.isWin);
        Assert.Equal("MenuView", Current);
    }

    [Fact]
    public void WinRewardIsDoubledOnlyByAWatchedAdAndClaimed()
    {
        var reward = View<RewardView>("RewardView");
        Act("set isWin true", "set isPerfectWin true", "open RewardView");
        Assert.Equal("YOU WIN", reward.LBL_TITLE.text);
        Assert.Equal("x10", reward.LBL_REWARD.text);
        Assert.Equal("x5", reward.LBL_BONUS.text);
        Assert.Contains("oShowAd ShowAds", AndroidJavaClass.calls);

        Act("OnClaimAds");
        Assert.Equal("onShowBanner", AndroidJavaClass.calls[^1]);
        Assert.Equal("x10", reward.LBL_REWARD.text);
        Assert.True(reward.BTN_CLAIM_ADS.activeSelf);

        typeof(RewardView).GetMethod("OnAdsLoadFinish", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(reward, new object[] { true });
        Assert.False(reward.BTN_CLAIM_ADS.activeSelf);
        Act("OnClaim");
        Assert.Equal(30, Data.zeni);
        Assert.Equal("MenuView", Current);
        Assert.Equal("MainScene", ActiveScene);
        Assert.Equal(1, Data.GetDailyMission((int)DailyMissionIndex.WIN_PLAY_VERSUS_COUNT).number);
        Assert.Equal(1, Data.GetDailyMission((int)DailyMissionIndex.CLAIM_REWARD_ADS).number);
    }

    [Fact]
    public void SurvivalRunPaysAndALossOffersReplay()
    {
        var reward = View<RewardView>("RewardView");
        Act("set gameMode SURVIVAL", "set winCount 3", "set totalBonus 2.5", "open RewardView");
        Assert.Equal("RESULT", reward.LBL_TITLE.text);
        Assert.Equal("x15", reward.LBL_REWARD.text);
        Assert.Equal("x2", reward.LBL_BONUS.text);
        Assert.True(reward.BTN_CLAIM.activeSelf);

        Act("set gameMode TOURNAMENT", "open RewardView");
        Assert.Equal("DEFEAT", reward.LBL_TITLE.text);
        Assert.False(reward.BTN_CLAIM.activeSelf);
        Assert.True(reward.BTN_REPLAY.activeSelf);
        Act("OnReplay");
        Assert.Equal("PrepareFightView", Current);
        Assert.Equal(0, Game.winCount);
        Assert.Contains("oAgainGame", AndroidJavaClass.calls);
        Assert.Equal(1, Data.GetDailyMission((int)DailyMissionIndex.WIN_PLAY_SURVIVAL_COUNT).number);
    }

    [Fact]
    public void RewardFollowsModeDifficultyAndResult()
    {
        Act("set gameDifficult HARD", "set gameMode TOURNAMENT");
        Assert.Equal(0, Game.GetZenieReward());
        Act("set isWin true");
        Assert.Equal(60, Game.GetZenieReward());
        Act("set gameMode SURVIVAL", "set isWin false", "set winCount 2");
        Assert.Equal(20, Game.GetZenieReward());
    }

    [Fact]
    public void NewDayResetsTasksAndAdClaims()
    {
        Data.UpdateDailyMission((int)DailyMissionIndex.WIN_PLAY_VERSUS_COUNT, 3);
        Data.saveData.rewardVideoView = 5;
        Act("set isWin true", "open RewardView");
        Assert.False(View<RewardView>("RewardView").BTN_CLAIM_ADS.activeSelf);

        Data.saveData.dayReset = "2000-01-01";
        Act("open MenuView");
        Assert.Equal(0, Data.saveData.rewardVideoView);
        Assert.Equal(0, Data.GetDailyMission((int)DailyMissionIndex.WIN_PLAY_VERSUS_COUNT).number);
    }
}
