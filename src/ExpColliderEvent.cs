/*
 * Handles an experience pickup's contacts. Touching a plane awards experience and score scaled by
 * the item's type and hides the item. Entering a magnet area makes the item chase the area's
 * parent.
 */
using UnityEngine;

public class ExpColliderEvent : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name.Contains(Constants.Plane_Object_Name))
        {
            ExpHitPlane(other);
        }
        else if(other.name.Contains(Constants.Magnet_Area_Name))
        {
            ExpHitMagnet(other);
        }
    }
    private void ExpHitPlane(Collider2D other)
    {
        ExpItem expItem = gameObject.GetComponent<ExpItem>();
        PlayerAttr PlaneAttr = other.gameObject.GetComponent<PlaneConfigAttr>().GetPlaneAttr();
        // Type 0 gives 5 exp and 2 score; type 2 gives 15 exp and 6 score.
        PlaneAttr.NowExp += (expItem.ExpType + 1) * 5;
        PlaneAttr.TotalScore += (expItem.ExpType + 1) * 2;
        // Clearing the target stops a reused item from chasing its old magnet.
        gameObject.GetComponent<ExpItem>().MoveTarget = null;
        gameObject.SetActive(false);
    }
    private void ExpHitMagnet(Collider2D other)
    {
        gameObject.GetComponent<ExpItem>().MoveTarget = other.transform.parent.gameObject;
    }
}
