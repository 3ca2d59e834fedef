/*
 * Keeps a trail hidden on spawn and while its grandparent object is inactive.
 */
using UnityEngine;
using System.Collections;

public class UpDataPlayerFire : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The configured widths are saved, set to zero, and restored after the trail's own
		// lifetime, so nothing is drawn during that first span.
		float start = this.gameObject.GetComponent<TrailRenderer> ().startWidth;
		float end = this.gameObject.GetComponent<TrailRenderer> ().endWidth;
		float time = this.gameObject.GetComponent<TrailRenderer> ().time;
		this.gameObject.GetComponent<TrailRenderer> ().startWidth = 0f;
		this.gameObject.GetComponent<TrailRenderer> ().endWidth = 0f;
		StartCoroutine (Show (start,end,time));
	}

	IEnumerator Show(float start,float end,float time)
	{
		yield return new WaitForSeconds (time);
		this.gameObject.GetComponent<TrailRenderer> ().startWidth = start;
		this.gameObject.GetComponent<TrailRenderer> ().endWidth = end;
	}
	
	void FixedUpdate () {
		// The trail is switched on or off every physics step to match its grandparent's active
		// state.
		if (!this.transform.parent.parent.gameObject.activeSelf) {
			this.gameObject.GetComponent<TrailRenderer> ().enabled = false;
		} else {
			this.gameObject.GetComponent<TrailRenderer> ().enabled = true;
		}
	}
}
