/*
 * Sets an image to an icon loaded by name from Icon/Small in Resources, and sets a text to a
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImgText : MonoBehaviour
{
    public Image _Img;
    public Text _Text;

    public void UpdateUI(string image,int count)
    {
        Sprite s = new Sprite();
        s = Resources.Load("Icon/Small/" + image, s.GetType()) as Sprite;
        _Img.sprite = s;
        _Text.text = count.ToString();
    }
}
