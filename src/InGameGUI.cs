public class InGameGUI : SingletonMono<InGameGUI>
{
    public void HideAll()
    {
        gameObject.SetActive(false);
    }
}
