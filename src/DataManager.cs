using System;
using System.IO;
using UnityEngine;

public class DataManager : SingletonMono<DataManager>
{
    const int LOGIN_REWARD = 10;

    public SaveData saveData;

    public int zeni
    {
        get { return saveData.zeni; }
    }

    string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    protected override void Awake()
    {
        base.Awake();
        saveData = File.Exists(SavePath) ? JsonUtility.FromJson<SaveData>(File.ReadAllText(SavePath)) : new SaveData();
    }

    public void SaveGameData()
    {
        File.WriteAllText(SavePath, JsonUtility.ToJson(saveData));
    }

    public void AddZeni(int value)
    {
        saveData.zeni += value;
        SaveGameData();
    }

    public DailyTaskData GetDailyMission(int id)
    {
        DailyTaskData task = saveData.dailyTasks.Find(t => t.id == id);
        if (task == null)
        {
            task = new DailyTaskData { id = id };
            saveData.dailyTasks.Add(task);
        }
        return task;
    }

    public void UpdateDailyMission(int id, int value)
    {
        GetDailyMission(id).number += value;
        SaveGameData();
    }

    public void ClaimedDailyMission(int id)
    {
        GetDailyMission(id).isClaimed = true;
        SaveGameData();
    }

    public void CheckResetNewDay()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (saveData.dayReset != today)
        {
            saveData.dailyTasks.Clear();
            saveData.rewardVideoView = 0;
            saveData.dayReset = today;
            SaveGameData();
        }
    }

    public void UpdateLoginReward(int day)
    {
        saveData.dayLogin = day;
        AddZeni(LOGIN_REWARD);
    }
}
