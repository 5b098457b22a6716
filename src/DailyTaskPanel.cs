/*
 * Drives the slide-in daily mission panel. Each entry in dailyTaskList is paired by position with
 * the config mission record of the same index. That record wires the entry's text and claim
 * handler once, and the saved mission data redraws its progress and claim button. CheckDailyTask
 * must run before Open or Close, because it caches the RectTransform they tween and parks the
 * panel off-screen. Its return value tells the caller whether any mission is ready to claim, which
 * MenuView uses to show its badge.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyTaskPanel : MonoBehaviour
{
    public DailyTaskItem[] dailyTaskList;

    RectTransform _rectTrans;
    bool isSetup;
    float posY = -270;
    float hidePosX = 210;
    float showPosX = -210;
    float showTime = 0.3f;

  
    /// <summary>
    /// The panel is put back at the hidden x on every call, so a panel left open snaps shut when
    /// the menu is set up again.
    /// </summary>
    public bool CheckDailyTask()
    {
        _rectTrans = GetComponent<RectTransform>();
        _rectTrans.anchoredPosition = new Vector2(hidePosX, posY);
        if (!isSetup)
        {
            SetupDailyTaskList();
            isSetup = true;
        }
        
        return LoadDailyTaskData();
    }

    /// <summary>
    /// Returns true when at least one unclaimed mission has reached its target. Claimed or reached
    /// missions display target/target, so a count of 7 against a target of 5 reads 5/5.
    /// </summary>
    bool LoadDailyTaskData()
    {
        bool showNote = false;
        int dailyTaskCount = dailyTaskList.Length;
        for (int i = 0; i < dailyTaskCount; i++)
        {
            // Relies on the config records holding at least as many entries as dailyTaskList, in
            // the same order.
            ConfigDailyMissionRecord mission = ConfigDataManager.configDailyMission.records[i];
            DailyTaskData taskData = SingletonMono<DataManager>.I.GetDailyMission(mission.id);
            //check claimed
            if (taskData.isClaimed)
            {
                dailyTaskList[i].LBL_TASK_PROGRESS.text = string.Format("PROGRESS: {0}/{1}", mission.target, mission.target);
                dailyTaskList[i].LBL_CLAIM.text = "CLAIMED";
                dailyTaskList[i].BTN_CLAIM.interactable = false;
            }
            else//not claim
            {
                //can claim
                if (taskData.number >= mission.target)
                {
                    dailyTaskList[i].LBL_TASK_PROGRESS.text = string.Format("PROGRESS: {0}/{1}", mission.target, mission.target);
                    dailyTaskList[i].BTN_CLAIM.interactable = true;
                    showNote = true;
                }
                else//not finish
                {
                    dailyTaskList[i].LBL_TASK_PROGRESS.text = string.Format("PROGRESS: {0}/{1}", taskData.number, mission.target);
                    dailyTaskList[i].BTN_CLAIM.interactable = false;
                }
                dailyTaskList[i].LBL_CLAIM.text = "CLAIM";
            }
        }
        //re calc note
        return showNote;
    }

    void SetupDailyTaskList()
    {
        int dailyTaskCount = dailyTaskList.Length;
        for (int i = 0; i < dailyTaskCount; i++)
        {
            // The loop index is copied because a for-loop variable is shared by every lambda.
            // Without the copy, each button would claim using the final value of i.
            var taskIndex = i;
            ConfigDailyMissionRecord mission = ConfigDataManager.configDailyMission.records[i];
            dailyTaskList[i].LBL_TASK_DESCRIPTION.text = mission.desciption;
            dailyTaskList[i].LBL_REWARD.text = string.Format("x{0}", mission.reward);
            // Clearing the listeners first keeps a second setup from stacking duplicate claim
            // handlers.
            dailyTaskList[i].BTN_CLAIM.onClick.RemoveAllListeners();
            dailyTaskList[i].BTN_CLAIM.onClick.AddListener(()=> {
                OnClaim(taskIndex);
            });
        }
       
    }
    void OnClaim(int taskIndex)
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
        ConfigDailyMissionRecord mission = ConfigDataManager.configDailyMission.records[taskIndex];
        DailyTaskData taskData = SingletonMono<DataManager>.I.GetDailyMission(mission.id);
        // Saved state is checked again here, so pressing the button cannot grant the reward twice
        // or before the target is met.
        if (taskData.isClaimed)
        {
            return;
        }
        else
        {
            if (taskData.number >= mission.target)
            {
                //add reward
                SingletonMono<DataManager>.I.AddZeni(mission.reward);
                SingletonMono<DataManager>.I.ClaimedDailyMission(mission.id);
                // Claiming a mission also advances the DAILY_LOGIN mission by one, before the list
                // is redrawn below.
                SingletonMono<DataManager>.I.UpdateDailyMission((int)DailyMissionIndex.DAILY_LOGIN, 1);
            }
            else
            {
                return;
            }
        }
        LoadDailyTaskData();
    }


    public void Open()
    {
        _rectTrans.DOAnchorPosX(showPosX, showTime);
    }
    public void Close()
    {
        _rectTrans.DOAnchorPosX(hidePosX, showTime);
    }
}
