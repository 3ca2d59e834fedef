/*
 * A purchase button that shows a sprite and text chosen by its ObjectID, and reports that ID to a
 * callback when clicked. Start reads ObjectID once, so the owner must set ObjectID and the
 * callback before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBuyPlaneBtn : MonoBehaviour
{
    public Text _Content;

    public List<Sprite> _BtnImg = new List<Sprite>();

    private ClickCallBack _ClickCallBackFunc;
    private int _ObjectID;

    public delegate void ClickCallBack(int id);

    public ClickCallBack ClickCallBackFunc
    {
        set { _ClickCallBackFunc = value; }
    }

    public int ObjectID
    {
        get { return _ObjectID; }
        set { _ObjectID = value; }
    }

    // Use this for initialization
    void Start()
    {
        UpdateImage();
        UpdateContent();
    }

    private void UpdateImage()
    {
        // Sprites repeat by ID. For example, ID 7 with three sprites uses index 7 % 3 = 1.
        gameObject.GetComponent<Image>().sprite = _BtnImg[_ObjectID % _BtnImg.Count];
    }

    private void UpdateContent()
    {
        ObjectDataCD data = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        if (data != null)
        {
            _Content.text = data.Content;
        }
    }

    public void ClickBtn()
    {
        if (_ClickCallBackFunc != null)
        {
            _ClickCallBackFunc(_ObjectID);
        }
    }
}
