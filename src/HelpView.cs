/*
 * Help screen whose close button plays the back sound and returns to the previous view.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpView : View
{
    public void OnClose()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.BACK);
        ViewManager.SwitchPrevious();
    }
}
