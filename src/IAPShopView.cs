/*
 * Shop screen that shows the zeni balance and three buy buttons. Each button calls a static Java
 * method through AndroidJavaClass to show an ad, then credits 50 zeni and refreshes the view.
 * Setup and Refresh apply the same rule: the remove-ads object is hidden once saveData.isUnlockAds
 * is set. Entering shows the shop UI in PreWalkIn, starts the arcade music and ends the loading
 * overlay, and leaving stops the music. OnBack starts the loading overlay and switches to the
 * previous view only in its callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPShopView : View
{
    public GameObject OBJ_REMOVE_ADS;
    public Text LBL_ZENIE;

    public override void Setup(ViewParams viewParams)
    {
        LBL_ZENIE.text = string.Format("x{0}", SingletonMono<DataManager>.I.zeni);
        if (SingletonMono<DataManager>.I.saveData.isUnlockAds)
        {
            OBJ_REMOVE_ADS.SetActive(false);
        }
        else
        {
            OBJ_REMOVE_ADS.SetActive(true);
        }
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.SHOP);
        return base.PreWalkIn();
    }

    public override void WalkedIn()
    {
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.ARCADE);
        SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView();
    }
    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
    }
    /// <summary>
    /// Re-reads the balance and the ad flag. ViewManager.RefreshView reaches this after a credit,
    /// so the label shows the new total.
    /// </summary>
    public override void Refresh()
    {
        LBL_ZENIE.text = string.Format("x{0}", SingletonMono<DataManager>.I.zeni);
        if (SingletonMono<DataManager>.I.saveData.isUnlockAds)
        {
            OBJ_REMOVE_ADS.SetActive(false);
        }
        else
        {
            OBJ_REMOVE_ADS.SetActive(true);
        }
    }

    public void OnBuyAds()
    {
        // Only LAN/Wi-Fi or carrier data counts as online; NotReachable falls through to the toast
        // branch.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            // Passes this method's own name to the Java side, as each buy handler does with its
            // own name.
            UnityPlayer.CallStatic("oShowAd", "OnBuyAds");
            // The 50 zeni are credited right after the Java call returns, in each of the three
            // handlers.
            SingletonMono<DataManager>.I.AddZeni(50);
            ViewManager.RefreshView();
        }
        else{
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oToastNoti", "No Internet!");
        }
    }

    public void OnBuy099()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oShowAd", "OnBuy099");
            SingletonMono<DataManager>.I.AddZeni(50);
            ViewManager.RefreshView();
        }
        else{
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oToastNoti", "No Internet!");
        }
    }
    public void OnBuy199()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oShowAd", "OnBuy199");
            SingletonMono<DataManager>.I.AddZeni(50);
            ViewManager.RefreshView();
        }
        else{
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oToastNoti", "No Internet!");
        }
    }

    public void OnBack()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.BACK);
        // Switching inside the callback lets the loading overlay cover the transition.
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() =>
        {
            ViewManager.SwitchPrevious();
        });
    }
}
