/*
 * In-game quit popup: close destroys it, while quit stops music, returns to HomeScene and, only
 * for a first-pay state of FristPay_Null, shows a video ad if the platform reports one ready,
 * otherwise an interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIQuitGame : MonoBehaviour {

	public void ClickColseBtn(){
		AudioController.GetInstance ().PlaySound ("CloseBtn");
		Destroy (this.gameObject);
	}

	public void ClickQuitBtn(){
		AudioController.GetInstance ().PlaySound ("Button");
		AudioController.GetInstance ().StopMusic ();
		// LoadScene takes effect at frame end, so the ad steps below still run in this call.
		SceneManager.LoadScene ("HomeScene");
		int status = SaveData.GetInstance ().GetGameOtherData ().FristPay;
		if (status == (int)FristPayStutas.FristPay_Null) {
			if (Platform.VideoAdIsReady ().Contains("true")) {
				Platform.IsVideoReward = false;
				Platform.ShowVideo ();
			} else {
				Platform.ShowInterstitialForGamePage ();
			}
		} 
	}

}
