/*
 * One row of the team result list. UIResultTeam instantiates it and fills it through these setters
 * with head image, name, badge flags, kills, deaths, score, MVP mark and bar sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIResultTeamItem : MonoBehaviour {

    public Image _ItemBarImg;
    public Image _HeadImg;
    public Text _PlayerName;

    public List<GameObject> _Record;
    public Text _KillText;
    public Text _DieText;
    public Text _ScoreText;
    public GameObject _MVP;

    public List<Sprite> _ItemBarSprite = new List<Sprite>();

    public void UpdateHeadImag(int headid) {
        Sprite sprite = new Sprite();
        // Loads a sprite from Resources by path; headid 3 gives HeadImg/tx_3. The temporary Sprite
        // only supplies the type and is replaced by the result, which is null when no sprite is
        // found at that path.
        sprite = Resources.Load("HeadImg/tx_" + headid, sprite.GetType()) as Sprite;
        _HeadImg.GetComponent<Image>().sprite = sprite;
    }

    public void UpdatePlayerName(string name) {
        _PlayerName.text = name;
    }

    /// <summary>
    /// Walks _Record, so stutas must be at least as long; UIResultTeam.GetRecord supplies six
    /// entries.
    /// </summary>
    public void UpdateRecord(bool[] stutas) {
        for (int i = 0; i < _Record.Count; i++) {
            _Record[i].SetActive(stutas[i]);
        }
    }

    public void UpdateKillText(int kill) {
        _KillText.text = kill.ToString();
    }

    public void UpdateDieTexte(int die) {
        _DieText.text = die.ToString();
    }

    public void UpdateScoreText(int socre) {
        _ScoreText.text = socre.ToString();
    }

    public void UpdateMVP(bool stutas) {
        _MVP.SetActive(stutas);
    }

    /// <summary>
    /// The index comes from GetItemBarIndex as 0, 1 or 2, so three sprites are needed.
    /// </summary>
    public void UpdateItemBarImg(int index) {
        _ItemBarImg.sprite = _ItemBarSprite[index];
    }
}
