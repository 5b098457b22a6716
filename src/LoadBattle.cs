using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadBattle : MonoBehaviour
{
    public void EnterBattle(Action onLoaded)
    {
        SceneManager.LoadScene(SceneIndex.BattleScene.ToString());
        onLoaded();
    }
}
