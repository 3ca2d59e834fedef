/*
 * Floating name and blood bar for one plane. Each physics step it moves to the screen point one
 * unit above its target and displays the name and fill amount passed in.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerAttrUI : MonoBehaviour {

    public GameObject _PlayerName;
    public GameObject _PlayerBlood;

    GameObject _TargetPlayer;
	// Use this for initialization
	void Start () {
		
	}

    private void FixedUpdate() {
        UpdatePos();
    }

    void UpdatePos() {
        // SetTargetPlayer must run before the first physics step or Show(true).
        transform.position = Camera.main.WorldToScreenPoint(_TargetPlayer.transform.position+new Vector3(0,1f,0));
    }

    public void SetTargetPlayer(GameObject target) {
        _TargetPlayer = target;
    }

    public void UpdatePlayerName(string name) {
        _PlayerName.GetComponent<Text>().text = name;
    }

    public void UpdatePlayerBlood(float blood) {
        _PlayerBlood.GetComponent<Image>().fillAmount = blood;
    }


    public void Show(bool stutas)
    {
        gameObject.SetActive(stutas);
        // Showing repositions at once, so the label is not drawn at its old spot.
        if (stutas)
            UpdatePos();
    }
}
