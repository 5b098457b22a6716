public class GameManager : SingletonMono<GameManager>
{
    public GameMode gameMode;
    public GameDifficult gameDifficult;
    public int player;
    public int npc;
    public bool isWin;
    public bool isPerfectWin;
    public float totalBonus;
    public int winCount;
    public bool isReplay;

    public int GetZenieReward()
    {
        int reward = ConfigDataManager.configGameMode.GetRecord((int)gameDifficult * 4 + (int)gameMode).reward;
        if (gameMode == GameMode.SURVIVAL)
        {
            return reward * winCount;
        }
        return isWin ? reward : 0;
    }

    public void ClearToMenu()
    {
        ResetNewMatch();
        isReplay = false;
    }

    public void ResetNewMatch()
    {
        ResetVersusMatch();
        winCount = 0;
        totalBonus = 0;
    }

    public void ResetVersusMatch()
    {
        isWin = false;
        isPerfectWin = false;
        isReplay = true;
    }
}
