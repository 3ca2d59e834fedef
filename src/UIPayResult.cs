/*
 * Paid-amount popup: content hides in Start and appears only when ShowCount writes X and the count
 * that ShowPayResultDialog set; ClearPay destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPayResult : MonoBehaviour {

	public Text m_CountText;
	public GameObject m_Content;

	private int m_Count;

	public int Count {
		set { m_Count = value; }
	}

	// Use this for initialization
	void Start () {
        m_Content.SetActive(false);
	}

    public void ShowCount(){
        m_Content.SetActive(true);
		m_CountText.text = "X" + m_Count.ToString();
    }

    public void ClearPay(){
        Destroy(this.gameObject);
    }
}
