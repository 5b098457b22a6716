using System;
using System.Collections.Generic;

public static class ViewManager
{
    public static readonly Dictionary<string, View> views = new Dictionary<string, View>();
    public static View current;
    static View previous;

    public static void SwitchView(ViewIndex viewIndex, ViewParams viewParams = null)
    {
        Open(views[viewIndex.ToString()], viewParams);
    }

    public static void SwitchPrevious()
    {
        Open(previous, null);
    }

    public static void RefreshView()
    {
        current.Refresh();
    }

    public static void BackEmptyWithView(ViewIndex viewIndex, ViewParams viewParams, Action onDone)
    {
        SwitchView(viewIndex, viewParams);
        previous = null;
        onDone?.Invoke();
    }

    static void Open(View view, ViewParams viewParams)
    {
        if (current != null)
        {
            current.WalkedOut();
            current.gameObject.SetActive(false);
        }
        previous = current;
        current = view;
        view.gameObject.SetActive(true);
        view.Setup(viewParams);
        if (view.PreWalkIn())
        {
            view.WalkedIn();
        }
    }
}
