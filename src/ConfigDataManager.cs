using System;
using UnityEngine;

public static class ConfigDataManager
{
    public static ConfigData<ConfigDailyMissionRecord> configDailyMission = Load<ConfigData<ConfigDailyMissionRecord>>("DailyMission");
    public static ConfigData<ConfigFighterRecord> configFighter = Load<ConfigData<ConfigFighterRecord>>("Fighter");
    public static ConfigGameMode configGameMode = Load<ConfigGameMode>("GameMode");

    static T Load<T>(string name)
    {
        return JsonUtility.FromJson<T>(Resources.Load<TextAsset>("Config/" + name).text);
    }
}

[Serializable]
public class ConfigData<T>
{
    public T[] records;
}

[Serializable]
public class ConfigGameMode : ConfigData<ConfigGameModeRecord>
{
    public ConfigGameModeRecord GetRecord(int id)
    {
        return Array.Find(records, record => record.id == id);
    }
}

[Serializable]
public class ConfigDailyMissionRecord
{
    public int id;
    public string desciption;
    public int target;
    public int reward;
}

[Serializable]
public class ConfigFighterRecord
{
    public string image;
}

[Serializable]
public class ConfigGameModeRecord
{
    public int id;
    public string name;
    public string trainer_img;
    public string rule;
    public int reward;
}
