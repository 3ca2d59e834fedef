/*
 * Keeps a minimap marker in step with a target transform: on SetTarget and every physics step it
 * copies the target's local position, scaled, and its local rotation, and shows its Image only
 * while the target is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class SmallPlane : MonoBehaviour
{
    public List<Material> _MaterialList=new List<Material>();
    private Transform _TargetTransform;

    public void SetTarget(Transform target)
    {
        _TargetTransform = target;
        if(_TargetTransform)
        {
            // Dividing by 25 and multiplying by 75 triples the position, so (10, 0, -4) becomes
            // (30, 0, -12).
            this.transform.localPosition = _TargetTransform.localPosition / 25 * 75 ;
        }
    }

    public void SetColor(int type)
    {
        this.gameObject.GetComponent<Image>().material = _MaterialList[type];
    }

    void FixedUpdate()
    {
        if(_TargetTransform)
        {
            this.transform.localPosition = _TargetTransform.localPosition / 25 * 75;
            this.transform.localEulerAngles = _TargetTransform.localEulerAngles;
            if (_TargetTransform.gameObject.activeSelf)
            {
                this.gameObject.GetComponent<Image>().enabled = true;
            }
            else
            {
                this.gameObject.GetComponent<Image>().enabled = false;
            }
        }
    }
}
