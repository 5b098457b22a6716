public static class DialogManager
{
    public static void Show(DialogIndex dialogIndex)
    {
        View dialog = ViewManager.views[dialogIndex.ToString()];
        dialog.gameObject.SetActive(true);
        dialog.Setup(null);
    }
}
