using UnityEngine;

public class ViewParams
{
}

public class View : MonoBehaviour
{
    void Awake()
    {
        ViewManager.views[gameObject.name] = this;
        gameObject.SetActive(false);
    }

    public virtual void Setup(ViewParams viewParams)
    {
    }

    public virtual bool PreWalkIn()
    {
        return true;
    }

    public virtual void WalkedIn()
    {
        SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView();
    }

    public virtual void WalkedOut()
    {
    }

    public virtual void Refresh()
    {
    }
}
