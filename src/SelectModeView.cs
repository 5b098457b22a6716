/*
 * Mode selection screen. The chosen mode and the saved difficulty pick one ConfigGameModeRecord,
 * whose name, trainer image, rule and reward are shown. Changing the difficulty cycles it, saves
 * it at once and redraws. OnGo copies the mode and difficulty into GameManager, then behind the
 * loading overlay opens the arcade view for tournament or survival and the versus view otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectModeView : View
{
    public Text LBL_ZENI;
    public Text LBL_MODE_NAME;
    public Image IMG_TRAINER;
    public Text LBL_REWARD;
    public Text LBL_DIFFICULT;
    public Text LBL_RULE;

    /// <summary>
    /// Not reset in Setup, so the last chosen mode remains on a later visit to the same instance.
    /// </summary>
    GameMode currentGameMode = GameMode.VERSUS;
    GameDifficult currentDifficult;

    public override void Setup(ViewParams viewParams)
    {
        LBL_ZENI.text = string.Format("x{0}", SingletonMono<DataManager>.I.zeni);
        currentDifficult = SingletonMono<DataManager>.I.saveData.gameDifficult;
        ShowMode();
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.ARCADE);
        return base.PreWalkIn();
    }

    public override void WalkedIn()
    {
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.MAIN);
        SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView();
    }
    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
    }

    public void OnSelectMode(int mode)
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
        // The button's int is cast straight to GameMode, so it must match the enum values.
        currentGameMode = (GameMode)mode;
        ShowMode();
    }

    void ShowMode()
    {
        int mode = (int)currentGameMode;
        int difficult = (int)currentDifficult;
        // Records are laid out four per difficulty: difficulty 2 with mode 1 reads index 9.
        int index = difficult * 4 + mode;
        ConfigGameModeRecord gameMode = ConfigDataManager.configGameMode.GetRecord(index);
        LBL_MODE_NAME.text = string.Format("{0} MODE", gameMode.name);
        IMG_TRAINER.sprite = Resources.Load<Sprite>(string.Format("UI/Intro/{0}", gameMode.trainer_img));
        LBL_RULE.text = gameMode.rule;
        LBL_DIFFICULT.text = string.Format("DIFFICULTY: {0}", currentDifficult.ToString());
        if (currentGameMode == GameMode.SURVIVAL)
        {
            // Survival shows no fixed reward from the record.
            LBL_REWARD.text = "x???";
        }
        else
        {
            LBL_REWARD.text = string.Format("x {0}", gameMode.reward);
        }
    }
  
    public void OnDifficultChange()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
        // Cycles EASY to MEDIUM to HARD, and any other value back to EASY.
        if (currentDifficult == GameDifficult.EASY)
        {
            currentDifficult = GameDifficult.MEDIUM;
        }
        else if (currentDifficult == GameDifficult.MEDIUM)
        {
            currentDifficult = GameDifficult.HARD;
        }
        else
        {
            currentDifficult = GameDifficult.EASY;
        }
        // Saved right away, so the choice survives a restart and is read back in Setup.
        SingletonMono<DataManager>.I.saveData.gameDifficult = currentDifficult;
        SingletonMono<DataManager>.I.SaveGameData();
        ShowMode();
    }

    public void OnGo()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GameManager>.I.gameMode = currentGameMode;
        SingletonMono<GameManager>.I.gameDifficult = currentDifficult; 
        if (currentGameMode == GameMode.TOURNAMENT || currentGameMode == GameMode.SURVIVAL)
        {
            SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
            {
                ViewManager.SwitchView(ViewIndex.ArcadeView); 
            });
        }
        else
        {
            SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
            {
                ViewManager.SwitchView(ViewIndex.VersusView);
            });
        }
    }

    public void OnBack()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.BACK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            // Returns to the menu through BackEmptyWithView, not SwitchPrevious.
            ViewManager.BackEmptyWithView(ViewIndex.MenuView, null, null);
        });
    }
}
