/*
 * Turns a ScrollRect into a virtual stick. The content acts as the knob, dragging is clamped to a
 * circle, and the resulting local position is exposed through GetPosition, returning to zero when
 * the drag ends.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class Joystick : ScrollRect {
    /// <summary>
    /// Maximum knob distance, set in Start to 1.25 times the content width; content 80 wide gives
    /// 100.
    /// </summary>
    float _Radius;

    Vector3 _Position = Vector3.zero;

    protected override void Start() {
        base.Start();
        _Radius = content.sizeDelta.x * 1.25f;
    }

    public override void OnDrag(PointerEventData eventData) {
        base.OnDrag(eventData);
        Vector2 v = content.anchoredPosition;
        // ScrollRect moves the content first, then this pulls it back onto the circle: (300, 400)
        // at radius 100 becomes (60, 80).
        if (v.magnitude > _Radius) {
            v = v.normalized * _Radius;
            SetContentAnchoredPosition(v);
        }
        // Stored after clamping, so the value reflects the limited position.
        _Position = content.localPosition;
    }

    public override void OnEndDrag(PointerEventData eventData) {
        base.OnEndDrag(eventData);
        _Position = Vector3.zero;
    }

    public Vector3 GetPosition() {
        return _Position;
    }
}
