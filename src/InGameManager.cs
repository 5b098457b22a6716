public class InGameManager : SingletonMono<InGameManager>
{
    public bool isPause;

    public void OnPause()
    {
        isPause = true;
    }

    public void OnResume()
    {
        isPause = false;
    }

    public void ChangeScene()
    {
        if (SingletonMono<GameManager>.I.isReplay)
        {
            ViewManager.BackEmptyWithView(ViewIndex.PrepareFightView, null, null);
        }
        else
        {
            SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.MainScene);
        }
    }
}
