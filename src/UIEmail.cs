using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mail screen with two tabs. The tab badges refresh on NMT_Update_EmailSuperscript.
/// </summary>
public class UIEmail : MonoBehaviour {


	public TableView _Table;

	void Awake(){
		NotificationCenter.GetInstance ().AddEventListener ((uint)NotificationMsgType.NMT_Update_EmailSuperscript, NMT_Update);
	}

	void OnDestroy(){
		NotificationCenter.GetInstance ().RemoveEventListener ((uint)NotificationMsgType.NMT_Update_EmailSuperscript, NMT_Update);
	}


	void NMT_Update(Notification msg){
		_Table.SetSuperscript (0,Superscript.GetEmailPageSuperscript (1));
		_Table.SetSuperscript (1,Superscript.GetEmailPageSuperscript (2));
	}

	// Use this for initialization
	void Start () {
		_Table.PageIndex = 0;
		_Table.SetSuperscript (0,Superscript.GetEmailPageSuperscript (1));
		_Table.SetSuperscript (1,Superscript.GetEmailPageSuperscript (2));
	}
	
	/// <summary>
	/// Sets status 3 (deleted) on mail that has no attachments or whose attachments are claimed,
	/// saves and posts NMT_Update_EmailSuperscript. Mail with unclaimed attachments keeps its status.
	/// </summary>
	public void ClickQuickDelBtn(){
		var dataCD = ConfigData.GetInstance ().GetEmailData ();
		if (dataCD == null) {
			return;
		}
		for (int i = 0; i < dataCD.Count; i++) {
			EmailItemSD dataSD = SaveData.GetInstance ().GetEmailItemData (dataCD [i].id);
			if (dataCD[i].content.Reward.Count == 0) {
				dataSD.Stutas = (int)EmailStutas.Email_Stutas_Del;
			} else if (dataSD.Reward) {
				dataSD.Stutas = (int)EmailStutas.Email_Stutas_Del;
			}
		}
		SaveData.GetInstance ().SaveEmailData ();
		NotificationCenter.GetInstance ().PostDispatchEvent ((uint)NotificationMsgType.NMT_Update_EmailSuperscript);
	}

	/// <summary>
	/// Claims every mail with unclaimed attachments in one reward dialog, as ClickRewardBtn of
	/// UIEmailContent claims one. With nothing to claim it does nothing.
	/// </summary>
	public void ClickQuickGetBtn(){
		var dataCD = ConfigData.GetInstance ().GetEmailData ();
		if (dataCD == null) {
			return;
		}
		List<ObjectData> rewards = new List<ObjectData> ();
		for (int i = 0; i < dataCD.Count; i++) {
			EmailItemSD dataSD = SaveData.GetInstance ().GetEmailItemData (dataCD [i].id);
			if (dataCD [i].content.Reward.Count > 0 && !dataSD.Reward) {
				rewards.AddRange (dataCD [i].content.Reward);
				SaveData.GetInstance ().SetEmailStutasFlag (dataCD [i].id, (int)EmailStutas.Email_Stutas_Reward);
				SaveData.GetInstance ().SetEmailRewardFlag (dataCD [i].id, true);
			}
		}
		if (rewards.Count == 0) {
			return;
		}
		UILayer.ShowRewardDialog (rewards);
		SaveData.GetInstance ().SaveEmailData ();
		NotificationCenter.GetInstance ().PostDispatchEvent ((uint)NotificationMsgType.NMT_Update_EmailSuperscript);
	}


	public void ClickBackBtn(){
		AudioController.GetInstance().PlaySound("BackBtn");
		GameObject.Destroy(this.gameObject);
	}
}
