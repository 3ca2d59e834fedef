/*
 * Shows one mail in a dialog: its title, its text and its reward items. When the mail has no
 * rewards, the content area is made taller and the reward area is hidden. ItemData must be set
 * before Start runs, because every step reads it. Opening marks the mail looked, and claiming
 * marks it rewarded. Both of these save and post NMT_Update_EmailSuperscript, so list rows and tab
 * badges refresh.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIEmailContent : MonoBehaviour {

	public GameObject _Title;
	public GameObject _Content;
	public GameObject _ContentView;
	public GameObject _RewardItemPrefab;
	public GameObject _Reward;
	public GameObject _RewardBtn;

	private EmailItemCD _ItemData;
	public EmailItemCD ItemData
	{
		get { return _ItemData; }
		set {
			_ItemData = value;
		}
	}

	// Use this for initialization
	void Start () {
		UpdateContentViewSize ();
		UpdateTitle ();
		UpdateContent ();
		InitReward ();
		UpdateRewardBtn ();
	}

	public void ClickCloseBrn(){
		GameObject.Destroy (this.gameObject);
	}

	private void UpdateTitle(){
		_Title.GetComponent<Text> ().text = _ItemData.title;
	}

	private void UpdateContent(){
		_Content.GetComponent<Text> ().text = _ItemData.content.MailContent;

	}

	private void UpdateContentViewSize(){
		if (_ItemData.content.Reward.Count == 0 ) {//没有奖励
			//缩小窗体尺寸，同时隐藏领取奖励按钮

			Vector2 sizeDelta = _ContentView.GetComponent<RectTransform> ().sizeDelta;
			// Adds 100 to the height to fill the space left by the hidden reward row.
			_ContentView.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sizeDelta.x, sizeDelta.y + 100);

			_Reward.SetActive (false);
			_RewardBtn.SetActive (false);
		}
	}

	private void InitReward(){
		if (_ItemData.content.Reward.Count == 0) {
			return;
		}

		// Creates one reward item per entry, showing its object ID and its count as text.
		for (int i = 0; i < _ItemData.content.Reward.Count; i++) {
			GameObject item = GameObject.Instantiate (_RewardItemPrefab, _Reward.transform) as GameObject;
			item.GetComponent<UIRewardItem> ().UpdateObjectAttr (_ItemData.content.Reward [i].ObjectID, _ItemData.content.Reward [i].Count.ToString());
		}
	}

	private void UpdateRewardBtn(){
		EmailItemSD saveData = SaveData.GetInstance ().GetEmailItemData (_ItemData.id);

		// The first view raises status from below 1 to 1, saves, and posts NMT_Update_EmailSuperscript so the list
		// icon and badges update.
		if (saveData.Stutas < (int)EmailStutas.Email_Stutas_Looked) {
			SaveData.GetInstance ().SetEmailStutasFlag (_ItemData.id, (int)EmailStutas.Email_Stutas_Looked);
			SaveData.GetInstance ().SaveEmailData ();
			NotificationCenter.GetInstance ().PostDispatchEvent ((uint)NotificationMsgType.NMT_Update_EmailSuperscript);
		}

		// The button is disabled and grayed only when the mail is in the reward status and also
		// flagged as claimed.
		if ( saveData.Stutas == (int)EmailStutas.Email_Stutas_Reward && saveData.Reward) {
			_RewardBtn.GetComponent<Button> ().interactable = false;
			_RewardBtn.GetComponent<ImageGray> ().IsGray = true;
			_RewardBtn.GetComponentInChildren<Gradient> ().IsGray = true;
		}
	}
		

	public void ClickRewardBtn(){
		UILayer.ShowRewardDialog (_ItemData.content.Reward);
		SaveData.GetInstance ().SetEmailStutasFlag (_ItemData.id, (int)EmailStutas.Email_Stutas_Reward);
		SaveData.GetInstance ().SetEmailRewardFlag (_ItemData.id, true);
		SaveData.GetInstance ().SaveEmailData ();
		
		// Redraws the button after the save, so it turns gray and can't be clicked for a second
		// claim.
		UpdateRewardBtn ();

		NotificationCenter.GetInstance ().PostDispatchEvent ((uint)NotificationMsgType.NMT_Update_EmailSuperscript);
	}
}
