/*
 * Applies a pickup when a prop's trigger touches a plane, or starts pulling the prop when it
 * enters a magnet area. Both cases are told apart by the other collider's name. After a pickup the
 * prop is deactivated, and its parent PropManager respawns a prop from its pool.
 */
using UnityEngine;

public class PropColliderEvent : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.name.Contains (Constants.Plane_Object_Name)) {
			PropHitPlayer (other);
		} else if (other.name.Contains (Constants.Magnet_Area_Name)) {
			PropHitMagnet (other);
		}
	}

	private void PropHitPlayer(Collider2D other)
	{
		
		Prop prop = this.gameObject.GetComponent<Prop> ();
        
        // Each pickup gives 20 score and counts one prop. Sounds play only for the local player.
        PlayerAttr playerAttr = other.gameObject.GetComponent<PlaneConfigAttr> ().GetPlaneAttr ();
		playerAttr.TotalScore += 20;
        playerAttr.PropCount++;
		switch(prop.Type) {
			case (int)PropType.PropType_Blood:
				// Blood and energy gain 5 per unit of the prop's count, so a count of 3 adds 15.
				playerAttr.PlayerBlood += prop.Count * 5f;
		    if (playerAttr.PlayerID == Constants.Player_Self_ID)
		    {
		        AudioController.GetInstance().PlaySound("Prop1");
            }

		    break;
			case (int)PropType.PropType_Energy:
				playerAttr.PlayerEnergy += prop.Count * 5f;
			    if (playerAttr.PlayerID == Constants.Player_Self_ID)
			    {
			        AudioController.GetInstance().PlaySound("Prop1");
			    }
				break;
			case (int)PropType.PropType_Shield:
				playerAttr.PlayerShield = true;
			    if (playerAttr.PlayerID == Constants.Player_Self_ID)
			    {
			        AudioController.GetInstance().PlaySound("Prop1");
			    }
				break; 
			case (int)PropType.PropType_Magnet:
				playerAttr.IsMagnet = true;
                if (playerAttr.PlayerID == Constants.Player_Self_ID)
                {
                    AudioController.GetInstance().PlaySound("Prop1");
                }
                break; 
		    case (int)PropType.PropType_Missile:
				playerAttr.NowBulletType = prop.Type;
				// Missiles keep their own counter, separate from the shared OtherBulletCount used
				// by the other weapons.
				playerAttr.NowMissileCount += prop.Count;
		        if (playerAttr.PlayerID == Constants.Player_Self_ID)
		        {
		            AudioController.GetInstance().PlaySound("Prop2");
		        }
                break;
		case (int)PropType.PropType_ThreeMissile:
		case (int)PropType.PropType_LineGun:
		case (int)PropType.PropType_FiveGun:
		case (int)PropType.PropType_ElectricBall:
			// Picking up the weapon already held adds to its ammo, so 5 line-gun shots plus a
			// 3-count prop gives 8. A different weapon replaces the ammo, so switching to five-gun
			// leaves 3.
			int tempType = playerAttr.NowBulletType;
			playerAttr.NowBulletType = prop.Type;
			if (tempType == prop.Type) {
				playerAttr.OtherBulletCount += prop.Count;
			} else {
				playerAttr.OtherBulletCount = prop.Count;
			}
	            if (playerAttr.PlayerID == Constants.Player_Self_ID)
	            {
	                AudioController.GetInstance().PlaySound("Prop2");
	            }
			break;
		}
		// The magnet target is cleared before the prop is hidden, so a reused prop does not keep
		// pulling toward the old plane.
		this.gameObject.GetComponent<Prop> ().MoveTarget = null;
		this.gameObject.SetActive (false);
		this.transform.parent.GetComponent<PropManager> ().CreateProp ();
	}

	private void PropHitMagnet(Collider2D other)
	{
		// The prop follows the object that owns the magnet area.
		this.gameObject.GetComponent<Prop> ().MoveTarget = other.transform.parent.gameObject;
	}
}
