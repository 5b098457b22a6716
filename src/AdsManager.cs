using UnityEngine;

public class AdsManager : SingletonMono<AdsManager>
{
    public void ShowAds()
    {
        if (!SingletonMono<DataManager>.I.saveData.isUnlockAds)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unityengine.solrodor.Rise");
            UnityPlayer.CallStatic("oShowAd", "ShowAds");
        }
    }
}
