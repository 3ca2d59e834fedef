using UnityEngine;

/// <summary>
/// Mail screen with two tabs. The tab badges refresh on event 7.
/// </summary>
public class UIEmail : MonoBehaviour {


	public TableView _Table;

	void Awake(){
		NotificationCenter.GetInstance ().AddEventListener (7u, NMT_Update);
	}

	void OnDestroy(){
		NotificationCenter.GetInstance ().RemoveEventListener (7u, NMT_Update);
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
	/// Sets status 3 on mail that has no attachments or whose attachments are claimed. Mail with
	/// unclaimed attachments keeps its status.
	/// </summary>
	public void ClickQuickDelBtn(){
		var dataCD = ConfigData.GetInstance ().GetEmailData ();
		if (dataCD == null) {
			return;
		}
		for (int i = 0; i < dataCD.Count; i++) {
			EmailItemSD dataSD = SaveData.GetInstance ().GetEmailItemData (dataCD [i].id);
			if (dataCD[i].content.Reward.Count == 0) {
				dataSD.Stutas = 3;
			} else if (dataSD.Reward) {
				dataSD.Stutas = 3;
			}
		}
	}

	public void ClickQuickGetBtn(){
		var dataCD = ConfigData.GetInstance ().GetEmailData ();
		if (dataCD == null) {
			return;
		}

	}


	public void ClickBackBtn(){
		AudioController.GetInstance().PlaySound("BackBtn");
		GameObject.Destroy(this.gameObject);
	}
}
