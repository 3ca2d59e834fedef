/*
 * Builds the end-of-match scoreboard: Start collects every player on the player layer into _list,
 * sorts it by score from highest, then creates one row per player with place, head image, name,
 * record flags, kills, deaths, score and a highlight for the local player. It opens the guide
 * dialog while the guide is not finished, and the two buttons either load the home scene or reopen
 * a mode selection dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class UIResultSingle : MonoBehaviour
{ 
    public GameObject _ItemPrefab;
    public Transform _Content;

    private Dictionary<int, PlayerAttr> _list=new Dictionary<int, PlayerAttr>();

    void Start()
    {
        Sort();
        CreateItem();
        if(!SaveData.GetInstance().GetGameOtherData().GuideOver)
        {
            UILayer.ShowGuideDialog();
        }
    }

    private void Sort()
    {
        Transform root=GameWorld.Instance.PlayerLayer.transform;
        for(int i=0;i< root.childCount;i++)
        {
            Transform player = root.GetChild(i);
            if(player!=null)
            {
                PlayerAttr attr = player.gameObject.GetComponent<PlayerAttr>();
                // Keys are child indices 0 to n-1, used as list positions; Dictionary.Add throws
                // if Sort runs twice.
                _list.Add(i,attr);
            }
        }
        BubbleSort();
    }

    private void BubbleSort()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            for (int j = 0; j < _list.Count - 1 - i; j++)
            {
                // Descending by score; equal scores are swapped as well.
                if (_list[j].TotalScore <= _list[j + 1].TotalScore)
                {
                    PlayerAttr temp = _list[j + 1];
                    _list[j + 1] = _list[j];
                    _list[j] = temp;
                }
            }
        }
    }

    private void CreateItem()
    {
        int propmax = GetPropCountMaxPlayer();
        for(int i=0;i< _list.Count;i++)
        {
            // A new row is instantiated under _Content for each player on every call.
            GameObject go = Instantiate(_ItemPrefab,_Content);
            go.GetComponent<UIResultSingleItem>().UpdateOrder(i);
            go.GetComponent<UIResultSingleItem>().UpdateHeadImg(_list[i].PlayerHeadID);
            go.GetComponent<UIResultSingleItem>().UpdatePlayerName(_list[i].PlayerName);
            go.GetComponent<UIResultSingleItem>().UpdateRecord(GetRecord(propmax,_list[i]));

            go.GetComponent<UIResultSingleItem>().UpdateKill(_list[i].TotalKill);
            go.GetComponent<UIResultSingleItem>().UpdateDie(_list[i].TotalDieTimes);
            go.GetComponent<UIResultSingleItem>().UpdateScore(_list[i].TotalScore);

            go.GetComponent<UIResultSingleItem>().UpdateItemBar(GetIsSelf(_list[i].PlayerID));
        }
    }

    private bool[] GetRecord(int propmax, PlayerAttr attr)
    {
        // Six flags, matching the row's record objects: [0] holds the most props, [1] to [4] a
        // best streak of exactly 3 to 6, and [5] a streak of 7 or more, so at most one streak flag
        // is set; a streak of 5 sets only [3].
        bool[] temp = new bool[6];
        if(propmax== attr.PlayerID)
        {
            temp[0] = true;
        }
        if(attr.HightContinuityKill==3)
        {
            temp[1] = true;
        }
        else if (attr.HightContinuityKill == 4)
        {
            temp[2] = true;
        }
        else if (attr.HightContinuityKill == 5)
        {
            temp[3] = true;
        }
        else if (attr.HightContinuityKill == 6)
        {
            temp[4] = true;
        }
        if(attr.HightContinuityKill>=7)
        {
            temp[5] = true;
        }

        return temp;
    }

    private int GetPropCountMaxPlayer()
    {
        // Ties keep the earlier, higher-placed player; if nobody has props it returns -1, which is
        // no player's ID.
        int playerid = -1;
        int count = 0;
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].PropCount > count)
            {
                playerid = _list[i].PlayerID;
                count = _list[i].PropCount;
            }
        }
        return playerid;
    }

    private bool GetIsSelf(int id)
    {
        bool stutas = false;
        if(id==Constants.Player_Self_ID)
        {
            stutas = true;
        }
        return stutas;
    }

    public void ClickHomeBtn()
    {
        AudioController.GetInstance().PlaySound("Button");
        SceneManager.LoadScene("HomeScene");
    }

    public void ClickAgainBtn()
    {
        AudioController.GetInstance().PlaySound("Button");
        // GameMode_Dld reopens the PVP dialog, GameMode_RankMatch the PVR dialog, and every other
        // mode, team modes included, the PVE dialog.
        if(GameManange.GetInstance().CurGameMode.Mode == (int)GameModel.GameMode_Dld)
        {
            UILayer.ShowPVPDialog();
        }
        else if(GameManange.GetInstance().CurGameMode.Mode == (int)GameModel.GameMode_RankMatch)
        {
            UILayer.ShowPVRDialog();
        }
        else 
        {
            UILayer.ShowPVEDialog();
        }

    }
}
