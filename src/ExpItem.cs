/*
 * A single experience pickup. Show activates and places it. Move nudges it by up to one unit on
 * each axis over half a second, clamped to a map of the given size centered on the origin.
 * FixedUpdate pulls it toward MoveTarget once a magnet has set one.
 */
using DG.Tweening;
using UnityEngine;

public class ExpItem : MonoBehaviour {

    private int _ExpType;
    private GameObject _MoveTarget;
    public int ExpType
    {
        get
        {
            return _ExpType;
        }

        set
        {
            _ExpType = value;
        }
    }

    public GameObject MoveTarget
    {
        get
        {
            return _MoveTarget;
        }

        set
        {
            _MoveTarget = value;
        }
    }

    public void Show(int type, Sprite icon, Vector3 pos, float r)
    {
        gameObject.SetActive(true);
        ExpType = type;
        transform.localPosition = pos;
        transform.localEulerAngles = new Vector3(0.0f, 0.0f, r);
        gameObject.GetComponent<SpriteRenderer>().sprite = icon;
    }
    public void Move(Vector2 size)
    {
        float offsetX = Random.Range(-1.0f, 1.0f);
        float offsetY = Random.Range(-1.0f, 1.0f);
        Vector3 addPos = transform.localPosition + new Vector3(offsetX, offsetY, 0.0f);
        // Example: with a width of 20, an x of 9.5 plus an offset of 0.8 gives 10.3, which is
        // clamped to 10.
        if (addPos.x <= -size.x * 0.5f)
            addPos.x = -size.x * 0.5f;
        if (addPos.x >= size.x * 0.5f)
            addPos.x = size.x * 0.5f;
        if (addPos.y <= -size.y * 0.5f)
            addPos.y = -size.y * 0.5f;
        if (addPos.y >= size.y * 0.5f)
            addPos.y = size.y * 0.5f;
        transform.DOMove(addPos, 0.5f);
    }
    void FixedUpdate ()
    {
        if(_MoveTarget != null)
        {
            // The item moves at 5 units per second toward the target.
            transform.position = Vector3.MoveTowards(transform.position, _MoveTarget.transform.localPosition, 5.0f * Time.deltaTime);
        }
    }
}
