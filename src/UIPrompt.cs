/*
 * Item prompt popup: Start looks up ObjectID, set beforehand by ShowPromptDialog, and swaps each @
 * in the label for the item's config name, leaving it as is when no entry exists. Close and cancel
 * play a sound and destroy the popup; OK only plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPrompt : MonoBehaviour {

	public Text _Name;

	private int _ObjectID;

	public int ObjectID {
		get {
			return _ObjectID;
		}
		set {
			_ObjectID = value;
		}
	}

	void Start () {

		ObjectDataCD data = ConfigData.GetInstance ().GetObjectItemDataWithID (_ObjectID);
		if (data == null) {
			return;
		}

		_Name.text = _Name.text.Replace ("@", data.Name);
		


	}

	public void ClickedCloseBtn(){
		AudioController.GetInstance ().PlaySound ("CloseBtn");
		Destroy (this.gameObject);
	}

	public void ClickedClaneBtn(){
		AudioController.GetInstance ().PlaySound ("Button");
		Destroy (this.gameObject);
	}

	public void ClickedOKBtn(){
		AudioController.GetInstance ().PlaySound ("Button");

	}

}
