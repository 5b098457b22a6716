using System;
using System.Collections.Generic;

[Serializable]
public class SaveData
{
    public int zeni;
    public bool isUnlockAds;
    public int dayLogin;
    public string dayReset;
    public int rewardVideoView;
    public GameDifficult gameDifficult;
    public List<DailyTaskData> dailyTasks = new List<DailyTaskData>();
}

[Serializable]
public class DailyTaskData
{
    public int id;
    public int number;
    public bool isClaimed;
}
