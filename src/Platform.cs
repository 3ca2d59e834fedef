/*
 * Static bridge from game code to methods on the current Android activity, reached through Unity's
 * UnityPlayer.currentActivity. Every bridge method returns early in the Windows editor, where no
 * Java side exists, and skips the call when no activity is found. LocalPayResult applies a
 * completed gem purchase to the save data and UI. PayResult and VideoReward are the only instance
 * methods, so they need a Platform component on a GameObject to be reached.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	
	/// <summary>
	/// Each bridge method follows the same steps: bail out in the Windows editor, look up the
	/// activity, then call one Java method by name. The Java side must define a method with exactly
	/// that name.
	/// </summary>
	public static void BackKey()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("Back");
		}
	}

	public static void ShowBanner()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("showBanner");
		}
	}

	public static void HideBanner()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("hideBanner");
		}
	}

	public static void HideInterstitial()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("hideHomeInterstitial");
		}
	}

	public static void ShowInterstitialForGamePage()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("showInterstitialForGamePage");
		}
	}

	public static void ShowInterstitialForPausePage()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("showInterstitialForPausePage");
		}
	}

	public static void ShowVideo()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("showVideo");
		}
	}

	/// <summary>
	/// Returns whatever string the Java side reports. In the Windows editor, or with no activity,
	/// the empty string is returned, so callers must treat an empty result as "not ready".
	/// </summary>
	public static string VideoAdIsReady()
	{
		string result = string.Empty;
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return result;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			result = activity.Call <string>("videoAdIsReady");
		}
		return result;
	}

	public static void ShowNative()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("showNative");
		}
	}

	/// <summary>
	/// Both the product code and the price go to Java as strings. The result comes back separately,
	/// through PayResult.
	/// </summary>
	public static void Pay(string code,string price){
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		if(activity!=null){
			activity.Call("pay",code,price);
		}
	}

	/// <summary>
	/// The result string is used as the shop item code. An unknown code returns before any gems are
	/// added or any UI is touched. Otherwise the item's gem count is added and saved, a currency
	/// update event is posted, and the result dialog shows that same count.
	/// </summary>
	public static void LocalPayResult(string result)
	{
		ShopGemsItemCD itemCD = ConfigData.GetInstance().GetShopGemsItemDataWithCode(result);
		if(itemCD == null)
			return;
		SaveData.GetInstance ().AddSpecialPropAndSave ((int)ObjectsID.Objects_Gem_ID,itemCD.Count);
		AudioController.GetInstance().PlaySound("RewardBtn");
		NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_Currency);
        int fristPay = SaveData.GetInstance().GetGameOtherData().FristPay;
        // This runs only on the first successful purchase: the flag is moved to the payed state
        // and saved, then the home interstitial is hidden.
        if (fristPay == (int)FristPayStutas.FristPay_Null)
        {
            SaveData.GetInstance().GetGameOtherData().FristPay = (int)FristPayStutas.FristPay_Payed;
            SaveData.GetInstance().SaveGameOtherData();
            HideInterstitial();
        }
		
		UILayer.ShowPayResultDialog (itemCD.Count);
	}
	
	public void PayResult(string result){
		LocalPayResult (result);
	}
	
	/// <summary>
	/// Static, so it is shared by every Platform instance; other code must set it true before a
	/// video reward is granted.
	/// </summary>
	public static bool IsVideoReward = false;
	/// <summary>
	/// Grants a fixed 10 gems only when the result contains "OK" and IsVideoReward is set. Any
	/// other result does nothing.
	/// </summary>
	public void VideoReward(string result){
		string scenename = UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name;
		if (result.Contains ("OK") && IsVideoReward ) {
			UILayer.ShowPayResultDialog (10);
            SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gem_ID, 10);
            AudioController.GetInstance().PlaySound("RewardBtn");
        }
	}

}
