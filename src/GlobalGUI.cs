public class GlobalGUI : SingletonMono<GlobalGUI>
{
    public LoadUIView loadUIView;
    public LoadMainMenu loadMainMenu;
    public LoadBattle loadBattle;

    void Start()
    {
        loadMainMenu.ShowBackground(SceneIndex.MainScene);
    }
}
