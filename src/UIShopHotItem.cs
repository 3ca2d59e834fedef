/*
 * Hot shop section holding a title text, plus the content transform and prop prefab the page uses
 * to build rows inside it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopHotItem : MonoBehaviour
{
    public Transform _PropContent;
    public GameObject _PropPrefab;
    public Text _Title;

    void Start()
    {
        
    }

    public void UpdateTitle(string title)
    {
        _Title.text=title;
    }

    public Transform GetContent()
    {
        return _PropContent;
    }

    public GameObject GetItemPrefab()
    {
        return _PropPrefab;
    }
}
