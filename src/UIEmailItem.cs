/*
 * Displays one mail as a list row with an icon, title, date and badge, each read by the mail's id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One row of the mail list. ItemData must be set before Start. The icon and badge refresh on
/// NMT_Update_EmailSuperscript, and the row leaves the list when its mail is deleted (status 3).
/// </summary>
public class UIEmailItem : MonoBehaviour {


	public GameObject _Icon;
	public GameObject _Title;
	public GameObject _Time;
	public GameObject _Flag;
	private EmailItemCD _ItemData;
	public EmailItemCD ItemData
	{
		get { return _ItemData; }
		set {
			_ItemData = value;
		}
	}

	public List<Sprite> _IconSprite = new List<Sprite>();

	void Awake(){
		NotificationCenter.GetInstance ().AddEventListener((uint)NotificationMsgType.NMT_Update_EmailSuperscript,NMT_Update);
	}

	void OnDestroy(){
		NotificationCenter.GetInstance ().RemoveEventListener((uint)NotificationMsgType.NMT_Update_EmailSuperscript,NMT_Update);
	}

	void NMT_Update(Notification msg){
		// A deleted mail destroys its row. The return skips the redraw, because Destroy only takes
		// effect at the end of the frame.
		if (SaveData.GetInstance ().GetEmailItemData (_ItemData.id).Stutas == (int)EmailStutas.Email_Stutas_Del) {
			GameObject.Destroy (this.gameObject);
			return;
		}
		UpdateIcon (Superscript.GetEmailItemOpenFlag(_ItemData.id));
		UpdateFlag (Superscript.GetEmailItemSuperscript (_ItemData.id));
	}

	// Use this for initialization
	void Start () {
		UpdateIcon (Superscript.GetEmailItemOpenFlag(_ItemData.id));
		UpdateFlag (Superscript.GetEmailItemSuperscript (_ItemData.id));
		UpdateTitle ();
		UpdateTime ();
	}

	private void UpdateFlag(bool stutas){
		_Flag.SetActive (stutas);
	}

	/// <summary>
	/// _IconSprite needs two entries: index 0 when the open flag is false and index 1 when it is
	/// true.
	/// </summary>
	private void UpdateIcon(bool stutas){
		if (!stutas) {
			_Icon.GetComponent<Image> ().sprite = _IconSprite [0];
		} else {
			_Icon.GetComponent<Image> ().sprite = _IconSprite [1];
		}
	}

	private void UpdateTitle(){
		_Title.GetComponent<Text> ().text = _ItemData.title;
	}

	private void UpdateTime(){
		EmailItemSD emailSD = SaveData.GetInstance ().GetEmailItemData (_ItemData.id);
		string time = emailSD.GetTime;
		// With no stored time, today's date is shown as yyyy-MM-dd. It is not written back, so the
		// date shown follows the current day.
		if (time.Length == 0) {
			time = System.DateTime.Now.ToString ("yyyy-MM-dd");
		}
		_Time.GetComponent<Text> ().text = time;
	}



	/// <summary>
	/// Passes this row's config data to the mail dialog.
	/// </summary>
	public void ClickEmailItem(){
		UILayer.ShowEmailContent (_ItemData);
	}
}
