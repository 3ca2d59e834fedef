/*
 * Shows one level marker on the career screen. UICareer sets its sprite, particle, level number
 * colour and flag from whether the level is the current level, a past level or a future level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICareerLock : MonoBehaviour
{

    public Image _BtnImage;

    public Text _Level;
    public GameObject _Flag;

    public GameObject _Particle;

    public GameObject _Line;

    public void UpdateLock(Sprite sprite, bool gray)
    {
        _BtnImage.sprite = sprite;
    }

    public void UpdateParticle(bool show)
    {
        _Particle.SetActive(show);
    }

    public void UpdateLevel(int level, bool flag)
    {
        _Level.text = level.ToString();
        // Every sibling under the level text's parent is recoloured, so each one needs a Text
        // component. Yellow marks reached levels and white marks the rest.
        for (int i = 0; i < _Level.transform.parent.childCount; i++)
        {
           var _t = _Level.transform.parent.GetChild(i);
            if (flag)
            {
                
                _t.GetComponent<Text>().color = Color.yellow;
            }
            else
                _t.GetComponent<Text>().color = Color.white;
        }
    }

    public void UpdateFlag(bool show)
    {
        _Flag.SetActive(show);
    }
}
