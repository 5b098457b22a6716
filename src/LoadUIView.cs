using System;
using UnityEngine;

public class LoadUIView : MonoBehaviour
{
    public void StartLoadView(Action onShown)
    {
        gameObject.SetActive(true);
        onShown();
    }

    public void EndLoadView(Action onHidden = null)
    {
        gameObject.SetActive(false);
        onHidden?.Invoke();
    }
}
