/*
 * Fills one leaderboard row: name and score text, red for the local player ID and black for
 * everyone else, and a place marker that is a sprite for the top three and a 1-based number below
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
public class RankItem : MonoBehaviour {
    public GameObject _OrderImg;
    public GameObject _OrderText;

    public GameObject _NameText;
    public GameObject _ScoreText;

    public void UpdateName(string name,int playerid)
    {
        _NameText.GetComponent<Text>().text = name;
        UpdateTextColor(_NameText, playerid);
    }

    public void UpdateScore(int score,int playerid)
    {
        _ScoreText.GetComponent<Text>().text = score.ToString();
        UpdateTextColor(_ScoreText, playerid);
    }

    /// <summary>
    /// Index is 0-based: 0 to 2 show the given sprite, which may be null, and hide the number,
    /// while index 5 hides the image and shows "6".
    /// </summary>
    public void UpdateOrder(int index,Sprite sprite)
    {
        if (index < 3)
        {
            _OrderText.SetActive(false);
            _OrderImg.GetComponent<Image>().enabled = true;
            _OrderImg.GetComponent<Image>().sprite = sprite;
        }
        else
        {
            _OrderText.SetActive(true);
            _OrderText.GetComponent<Text>().text = (index+1).ToString();
            _OrderImg.GetComponent<Image>().enabled = false;
        }
    }

    private void UpdateTextColor(GameObject obj,int playerid)
    {
        if (playerid == Constants.Player_Self_ID)
        {
            obj.GetComponent<Text>().color = Color.red;
        }
        else
        {
            obj.GetComponent<Text>().color = Color.black;
        }
    }
}
