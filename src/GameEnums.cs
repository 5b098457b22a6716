public enum ViewIndex
{
    MenuView,
    SelectModeView,
    ShopView,
    TutorialView,
    SettingView,
    HelpView,
    EmptyView,
    ArcadeView,
    VersusView,
    PrepareFightView,
    PauseView,
    RewardView,
}

public enum DialogIndex
{
    DailyLoginDialog,
}

public enum SceneIndex
{
    MainScene,
    BattleScene,
}

public enum MenuSoundIndex
{
    CLICK,
    BACK,
    CHOOSE,
}

public enum MusicIndex
{
    MAIN,
    ARCADE,
    PREPARE,
}

public enum GameMode
{
    VERSUS,
    TOURNAMENT,
    SURVIVAL,
}

public enum GameDifficult
{
    EASY,
    MEDIUM,
    HARD,
}

public enum DailyMissionIndex
{
    DAILY_LOGIN,
    WIN_PLAY_VERSUS_COUNT,
    WIN_PLAY_TOURNAMENT_COUNT,
    WIN_PLAY_SURVIVAL_COUNT,
    CLAIM_REWARD_ADS,
}
