using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Rebuilds the leaderboard from the player objects; rows are reused by position and only created
/// when more are needed, never removed; rows beyond the players are hidden.
/// </summary>
public class RankManager : MonoBehaviour {
    public GameObject _RankItemPrefab;
    public Transform _RankList;

    public List<Sprite> _OrderList;

    public void UpdateRank()
    {
        Transform root = GameWorld.Instance.PlayerLayer.transform;
        List<PlayerAttr> AttrList = new List<PlayerAttr>();
        for(int i =0;i<root.childCount;i++)
        {
            Transform player = root.GetChild(i);
            if(player!=null)
            {
                PlayerAttr attr= player.gameObject.GetComponent<PlayerAttr>();
                AttrList.Add(attr);
            }
        }
        // Sorts by descending TotalScore; with the swap on equal scores, tied players change
        // relative order on every pass.
        BubbleSort(AttrList);
        for(int i =0;i<AttrList.Count;i++)
        {
            GameObject obj;
            if(i< _RankList.childCount)
            {
                obj = _RankList.GetChild(i).gameObject;
                obj.SetActive(true);
            }
            else
            {
                obj = Instantiate(_RankItemPrefab, _RankList.transform);
            }
            obj.GetComponent<RankItem>().UpdateName(AttrList[i].PlayerName, AttrList[i].PlayerID);
            obj.GetComponent<RankItem>().UpdateScore(AttrList[i].TotalScore, AttrList[i].PlayerID);
            Sprite tsprite = null;
            // Places beyond the supplied medal sprites get null, which UpdateOrder ignores because
            // it uses text from index 3 on.
            if (i< _OrderList.Count)
            {
                tsprite = _OrderList[i];
            }
            obj.GetComponent<RankItem>().UpdateOrder(i, tsprite);
        }
        // Extra rows left after players leave are hidden, so they show no last values.
        for (int i = AttrList.Count; i < _RankList.childCount; i++)
        {
            _RankList.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void BubbleSort(List<PlayerAttr> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (list[j].TotalScore <= list[j + 1].TotalScore)
                {
                    PlayerAttr temp = list[j + 1];
                    list[j + 1] = list[j];
                    list[j] = temp;
                }
            }
        }
    }
}
