/*
 * Turns pointer events into press and release UnityEvents. _IsPressed is set on pointer down and
 * cleared only on pointer up. While it is set, leaving the element fires a release and re-entering
 * fires a press. The final pointer up always fires a release, even after an exit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BtnHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler
{
    private bool _IsPressed = false;
    [SerializeField]
    private UnityEvent _OnDown = new UnityEvent();
    [SerializeField]
    private UnityEvent _OnUp = new UnityEvent();

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (_IsPressed)
        {
            _OnDown.Invoke();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (_IsPressed)
        {
            _OnUp.Invoke();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _IsPressed = true;
        _OnDown.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _IsPressed = false;
        _OnUp.Invoke();
    }
}
