/*
 * Main menu. On setup it resets daily data for a new day, then shows the version, the daily login
 * state and the daily task badge from DailyTaskPanel.CheckDailyTask. Daily login is compared as a
 * day number, the days from DateTime.MinValue to today, against saveData.dayLogin. When the two
 * match, a coroutine started by name counts down the seconds to midnight and restores the claim
 * state when it reaches zero. The play, shop, tutorial and settings buttons play a click and
 * switch view inside the loading overlay's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuView : View
{
    public DailyTaskPanel OBJ_DAILY_TASK_PANEL;
    public GameObject OBJ_DAILY_TASK_NOTE;
    public Text LBL_DAILY_LOGIN_TIME;
    public GameObject OBJ_DAILY_LOGIN_NOTE;
    public Text LBL_VERSION;

    bool dailyTaskPanelOpen;
    int dailyLoginTime;

    public override void Setup(ViewParams viewParams)
    {
        // Runs first, so the login and mission checks below read data that has already been reset
        // for today.
        SingletonMono<DataManager>.I.CheckResetNewDay();
        LBL_VERSION.text = "Version: " + Application.version;
        CheckDailyLogin();
        bool showNote = OBJ_DAILY_TASK_PANEL.CheckDailyTask();
        OBJ_DAILY_TASK_NOTE.SetActive(showNote);
        // Matches CheckDailyTask, which has just parked the panel in its hidden position.
        dailyTaskPanelOpen = false;
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.MENU);
        return base.PreWalkIn();
    }

    public override void WalkedIn()
    {
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.MAIN);
        SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView(() =>
        {
        });
    }
    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
        // The countdown was started by name, so it can be stopped by name here.
        StopCoroutine("DailyLoginCountdown");
    }

    public void OnStartGame()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            ViewManager.SwitchView(ViewIndex.SelectModeView);
        });
    }
    public void OnShop()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            ViewManager.SwitchView(ViewIndex.ShopView);
        });
    }

    public void OnHowToPlay()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            ViewManager.SwitchView(ViewIndex.TutorialView);
        });
    }
    public void OnSetting()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            ViewManager.SwitchView(ViewIndex.SettingView);
        });
    }
    #region Daily Task
    public void OnDailyMission()
    {
        dailyTaskPanelOpen = !dailyTaskPanelOpen;

        if (dailyTaskPanelOpen)
        {
            SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
            OBJ_DAILY_TASK_PANEL.Open();
        }
        else
        {
            SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.BACK);
            OBJ_DAILY_TASK_PANEL.Close();
        }
        //disable note
        OBJ_DAILY_TASK_NOTE.SetActive(false);
    }
    #endregion

    #region Daily Login
    public void OnDailyLoginReward()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        //check login time
        if ((DateTime.Today - DateTime.MinValue).Days != SingletonMono<DataManager>.I.saveData.dayLogin)
        {
            //update login count
            SingletonMono<DataManager>.I.UpdateLoginReward((DateTime.Today - DateTime.MinValue).Days);
            //show reward
            DialogManager.Show(DialogIndex.DailyLoginDialog);
        }
        
        // Checked again after a claim, so the badge and label follow the saved day value.
        CheckDailyLogin();
    }
    void CheckDailyLogin()
    {
        if ((DateTime.Today - DateTime.MinValue).Days != SingletonMono<DataManager>.I.saveData.dayLogin)
        {
            OBJ_DAILY_LOGIN_NOTE.SetActive(true);
            LBL_DAILY_LOGIN_TIME.text = "CAN CLAIM";
        }
        else
        {
            // Seconds left in today. Stopping before starting keeps only one countdown running if
            // this runs again.
            dailyLoginTime = TimeEndOfDay();
            StopCoroutine("DailyLoginCountdown");
            StartCoroutine("DailyLoginCountdown");
        }
    }

    IEnumerator DailyLoginCountdown()
    {
        OBJ_DAILY_LOGIN_NOTE.SetActive(false);
        // Counts one scaled second per tick. From 3, the label shows 00:00:03, 00:00:02 and
        // 00:00:01, then switches to the claim state.
        while(dailyLoginTime > 0)
        {
            LBL_DAILY_LOGIN_TIME.text = TimeToString(dailyLoginTime);
            dailyLoginTime--;
            yield return new WaitForSeconds(1);
        }
        yield return null;
        OBJ_DAILY_LOGIN_NOTE.SetActive(true);
        LBL_DAILY_LOGIN_TIME.text = "CAN CLAIM";
    }

    int TimeEndOfDay()
    {
        DateTime current = DateTime.Now;
        // Example: at 22:30:00 the span is 1:29:59.999, and the int cast truncates 5399.999 to
        // 5399.
        DateTime end = new DateTime(current.Year, current.Month, current.Day, 23, 59, 59, 999);
        TimeSpan timeSpan = end - current;
        return (int)timeSpan.TotalSeconds;
    }

    string TimeToString(int time)
    {
        // Example: 5399 gives 59 seconds, (5399/60)%60 = 29 minutes and 1 hour, shown as 01:29:59.
        // Hours are not wrapped.
        int sec = time % 60;
        int min = (time / 60) % 60;
        int hours = time / 3600;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, min, sec);
    }
    #endregion

    void Update()
    {
        // GetKey is true on every frame the key is held, so the Java quit method may be called on
        // several frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oQuit");
        }
    }

}
