/*
 * Swaps an Image's sprite between its original texture and a grayscale copy. Awake caches the
 * texture of the sprite present at start and applies the current IsGray state. Each later change
 * of IsGray builds a new sprite over that cached texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageGray : MonoBehaviour
{
    private Texture2D _Texture2D;
    private Vector3 _NowColor = new Vector3(0.299f, 0.587f, 0.114f);

    private bool _IsGray = false;
    public bool IsGray
    {
        get { return _IsGray; }
        set
        {
            _IsGray = value;
            UpdateColor();
        }

    }

    private void Awake()
    {
        _Texture2D = transform.GetComponent<Image>().sprite.texture;
        UpdateColor();
    }

    private void UpdateColor()
    {
        if(_IsGray)
        {
            // GetPixels needs the texture to be readable; each pixel's RGB is replaced by its
            // luma-weighted gray level, and alpha is kept.
            Color[] orgColor = _Texture2D.GetPixels();
            for(int i = 0; i < orgColor.Length; i++)
            {
                Vector3 testNowColor = new Vector3(orgColor[i].r, orgColor[i].g, orgColor[i].b);
                float dot = Vector3.Dot(testNowColor, _NowColor);
                orgColor[i] = new Vector4(dot, dot, dot, orgColor[i].a);
            }


            Texture2D grayLianxTex = new Texture2D(_Texture2D.width, _Texture2D.height, TextureFormat.ARGB32, false);
            grayLianxTex.SetPixels(orgColor);
            grayLianxTex.Apply();
            // The pivot 0.5,0.5 centers the sprite; the rect spans the full texture, not the
            // original sprite's rect.
            transform.GetComponent<Image>().sprite = Sprite.Create(grayLianxTex, new Rect(0, 0, grayLianxTex.width, grayLianxTex.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            transform.GetComponent<Image>().sprite = Sprite.Create(_Texture2D, new Rect(0, 0, _Texture2D.width, _Texture2D.height), new Vector2(0.5f, 0.5f));
        }
    }
}
