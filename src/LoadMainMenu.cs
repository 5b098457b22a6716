using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainMenu : MonoBehaviour
{
    public void ShowBackground(SceneIndex sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex.ToString());
        ViewManager.BackEmptyWithView(ViewIndex.MenuView, null, null);
    }
}
