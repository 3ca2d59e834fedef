/*
 * Blocks bullets that hit a shield, unless the bullet's ID matches the shield's ID.
 */
using UnityEngine;

public class ShieldColliderEvent : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name.Contains (Constants.Bullet_Object_Name)) {
			ShieldHitBullet (other);
		}
	}

	private void ShieldHitBullet(Collider2D other)
	{
		BulletAttr bullet = other.gameObject.GetComponent<Bullet> ().GetController ().GetBulletAttr ();
		if (this.gameObject.GetComponent<A1004> ().ID != bullet.ID) {
			// The bullet's parent object is hidden and its ID zeroed.
			other.transform.parent.gameObject.SetActive (false);
			bullet.ID = 0;
		}

	}

}
