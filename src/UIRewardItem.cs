/*
 * One reward cell: UpdateObjectAttr stores the item id, sets the image to the Icon/Big sprite
 * named by that item's config Icon, then sets the count text as given.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRewardItem : MonoBehaviour {

	public GameObject _Icon;
	public GameObject _Count;

	private int _ObjectID;

	public void UpdateObjectAttr(int id,string count){
		_ObjectID = id;
		UpdateIcon();
		UpdateCount(count);
	}

	private void UpdateIcon(){
		string icon = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID).Icon;
		// This Sprite only supplies a type for Resources.Load; a missing sprite loads as null and
		// blanks the image.
		Sprite m_Icon = new Sprite();
		m_Icon = Resources.Load("Icon/Big/"+ icon,m_Icon.GetType()) as Sprite;
		_Icon.GetComponent<Image>().sprite = m_Icon;
	}

	private void UpdateCount(string count){
		_Count.GetComponent<Text> ().text = count;
	}

}
