/*
 * Keeps this object over the target's x and y at a fixed z of -2. The position is set in Start and
 * again every physics step; with no target the object stays where it is.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

    public Transform _TargetTransform;
	// Use this for initialization
	void Start () {
        if(_TargetTransform)
        {
            transform.position = new Vector3(_TargetTransform.position.x, _TargetTransform.position.y, -2.0f);
        }
	}
	
	void FixedUpdate () {
        if (_TargetTransform)
        {
            transform.position = new Vector3(_TargetTransform.position.x, _TargetTransform.position.y, -2.0f);
        }
    }
}
