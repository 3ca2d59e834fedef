using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One mail tab. It lists only mail whose flag equals _EmailTypeValue and that is not deleted
/// (status 3), and stays empty when the data is null.
/// </summary>
public class UIEmailPage : TablePage {

	public GameObject _ItemPrefab;
	public Transform _Content;
	public GameObject _ContentPrefab;

	public int _EmailTypeValue;

	// Use this for initialization
	void Start () {
		Init ();
	}

	private void Init(){
		List<EmailItemCD> datas = ConfigData.GetInstance ().GetEmailData ();
		if (datas == null) {
			return;
		}
		for (int i = 0; i < datas.Count; i++) {
			GameObject go = null;
			if (datas [i].flag == _EmailTypeValue && SaveData.GetInstance ().GetEmailItemData (datas [i].id).Stutas != (int)EmailStutas.Email_Stutas_Del) {
				go = GameObject.Instantiate (_ItemPrefab, _Content) as GameObject;
				go.GetComponent<UIEmailItem> ().ItemData = datas [i];
			}
		}
	}
}
