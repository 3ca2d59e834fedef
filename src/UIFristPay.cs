/*
 * Runs the first-purchase reward dialog from a saved status of 0 (not paid), 1 (paid, not claimed)
 * or 2 (claimed). Start disables and grays the button once the reward is claimed. A click on the
 * button then either opens the shop or gives the bundle.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIFristPay : MonoBehaviour {

	public GameObject m_GetBtn;

	// Use this for initialization
	void Start () {
		int stutas = SaveData.GetInstance ().GetGameOtherData ().FristPay;
		//0-没充值过 1-可以领取 2-已领取过
		if (stutas == (int)FristPayStutas.FristPay_Geted) {
			m_GetBtn.GetComponent<Button> ().interactable = false;
			m_GetBtn.GetComponent<ImageGray> ().IsGray = true;
			m_GetBtn.GetComponentInChildren<Gradient>().IsGray = true;
		}
	}
	
	public void ClickGetBtn(){
		int stutas = SaveData.GetInstance ().GetGameOtherData ().FristPay;
		//0-没充值过 1-可以领取 2-已领取过
		if (stutas == (int)FristPayStutas.FristPay_Null) {
			UILayer.ShowShopDialog (0);
		} else if (stutas == (int)FristPayStutas.FristPay_Payed) {
			// Fixed bundle: 100 gems, 200 gold and 1 of plane 10113.
			List<ObjectData> rewardlist = new List<ObjectData> ();

			ObjectData data1 = new ObjectData ();
			data1.ObjectID = (int)ObjectsID.Objects_Gem_ID;
			data1.Count = 100;
			rewardlist.Add (data1);

			ObjectData data2 = new ObjectData ();
			data2.ObjectID = (int)ObjectsID.Objects_Gold_ID;
			data2.Count = 200;
			rewardlist.Add (data2);

			ObjectData data3 = new ObjectData ();
			data3.ObjectID = 10113;
			data3.Count = 1;
			rewardlist.Add (data3);

			
			// The status is set to claimed and saved before the dialog opens and the window
			// closes. A later click then finds status 2 and does nothing.
			SaveData.GetInstance ().GetGameOtherData ().FristPay = (int)FristPayStutas.FristPay_Geted;
			SaveData.GetInstance ().SaveGameOtherData ();
			UILayer.ShowRewardDialog (rewardlist);
			ClickCloseBtn();
		}
	}

	public void ClickCloseBtn(){
		AudioController.GetInstance().PlaySound("CloseBtn");
		Destroy (this.gameObject);
	}
}
