/*
 * Fills one row of the end-of-match scoreboard from values its owner passes in: place marker, head
 * image loaded from Resources, name, record icons, kill, death and score text, and a bar sprite
 * that marks the local player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIResultSingleItem : MonoBehaviour
{
    public Image _ItemBarImg;

    public Image _OrderImg;
    public Text _OrderText;
    public List<Sprite> _OrderSprite = new List<Sprite>();
    public List<Sprite> _ItemBarSprite = new List<Sprite>();

    public Image _HeadImg;
    public Text _PlayerName;

    public List<GameObject> _Record = new List<GameObject>();

    public Text _KillText;
    public Text _DieText;
    public Text _ScoreText;

    public void UpdateOrder(int order)
    {
        // Order is 0-based: 0 to 2 pick a medal sprite and hide the number, while order 3 hides
        // the image and shows "4".
        if(order<3)
        {
            _OrderImg.sprite = _OrderSprite[order];
            _OrderText.gameObject.SetActive(false);
        }
        else
        {
            _OrderText.text = (order + 1).ToString();
            _OrderImg.gameObject.SetActive(false);
        }
    }

    public void UpdateHeadImg(int headid)
    {
        Sprite sprite = new Sprite();
        sprite = Resources.Load("HeadImg/tx_" + headid.ToString(),
                    sprite.GetType()) as Sprite;
        _HeadImg.GetComponent<Image>().sprite = sprite;
    }

    public void UpdatePlayerName(string name)
    {
        _PlayerName.text = name;
    }

    public void UpdateRecord(bool[] stutas)
    {
        // Loops over _Record, so stutas must have at least as many entries; GetRecord supplies
        // six.
        for(int i=0;i< _Record.Count; i++)
        {
            _Record[i].SetActive(stutas[i]);
        }
    }

    public void UpdateKill(int kill)
    {
        _KillText.text = kill.ToString();
    }

    public void UpdateDie(int die)
    {
        _DieText.text = die.ToString();
    }

    public void UpdateScore(int score)
    {
        _ScoreText.text = score.ToString();
    }

    public void UpdateItemBar(bool self)
    {
        // Sprite 1 marks the local player's row, and sprite 0 marks any other.
        if(!self)
        {
            _ItemBarImg.sprite = _ItemBarSprite[0];
        }
        else
        {
            _ItemBarImg.sprite = _ItemBarSprite[1];
        }
    }
}
