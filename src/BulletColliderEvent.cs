/*
 * Applies a bullet's hit when its trigger touches an object whose name contains the plane name.
 * The shooter's own plane and shielded planes are ignored, and so are teammates in friend mode.
 * Damage depends on the bullet type. A kill credits the shooter, counts a death and plays the die
 * animation; a hit that does not kill shows the injured effect. In both cases the bullet's
 * controller is deactivated, which returns it to the pool.
 */
using UnityEngine;
using DG.Tweening;
public class BulletColliderEvent : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Contains(Constants.Plane_Object_Name))
        {
            BulletHitPlane(other);
        }
    }
    private void BulletHitPlane(Collider2D other)
    {
        PlayerAttr PlaneAttr = other.gameObject.GetComponent<PlaneConfigAttr>().GetPlaneAttr();
        BulletAttr BulletAttr = gameObject.GetComponent<Bullet>().GetController().GetBulletAttr();
        // An ignored contact leaves the bullet active, so it keeps flying.
        if (PlaneAttr.PlayerID == BulletAttr.ID || PlaneAttr.PlayerShield)
            return;
        // The shooter is looked up through the PlayerManager two levels above the hit collider. If
        // no player has that ID, both the friend check and the kill credit are skipped.
        PlayerAttr TargetAttr = other.transform.parent.parent.GetComponent<PlayerManager>().FindPlayerAttrWithID(BulletAttr.ID);
        if(TargetAttr)
        {
            if(GameManange.GetInstance().IsFriendModel() && PlaneAttr.IsFriend == TargetAttr.IsFriend)
                return;
        }
        // Normal shots deal the target's hurt ratio; other types deal fixed amounts. Example: a
        // missile on a plane with 150 blood leaves -50, so the kill branch runs. A type missing
        // from the switch deals no damage, but the bullet is still removed.
        switch ((BulletType)BulletAttr.BulletType)
        {
            case BulletType.Bullet_Type_Normal:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - PlaneAttr.GetPlayerHurtRatio();
                break;
            case BulletType.Bullet_Type_Missile:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - 200.0f;
                break;
            case BulletType.Bullet_Type_ThreeMissile:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - 200.0f;
                break;
            case BulletType.Bullet_Type_LineGun:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - 100.0f;
                break;
            case BulletType.Bullet_Type_FiveGun:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - 70.0f;
                break;
            case BulletType.Bullet_Type_ElectricBall:
                PlaneAttr.PlayerBlood = PlaneAttr.PlayerBlood - 500.0f;
                break;
        }
        if (PlaneAttr.PlayerBlood <= 0.0f)
        {
            if(TargetAttr)
            {
                if(TargetAttr.PlayerID == Constants.Player_Self_ID)
                {
                    AudioController.GetInstance().PlaySound("Boom");
                }
                TargetAttr.TotalKill++;
                TargetAttr.ContinuityKill++;
                TargetAttr.TotalScore += Constants.BaseOne_Score;
                KillTipsManager.Instance.addKillMessage(TargetAttr.ContinuityKill, TargetAttr.PlayerName, PlaneAttr.PlayerName);
            }
            PlaneAttr.TotalDieTimes++;
            other.transform.parent.GetComponent<PlayerController>().ShowDieAnimate();
        }
        else
        {
            other.gameObject.GetComponent<Plane>().SetInjuredEffect();
        }
        // Deactivating the parent controller makes it free for GetCanUsedBullet again, and the ID
        // is cleared to 0.
        transform.parent.gameObject.SetActive(false);
        BulletAttr.ID = 0;
    }
}
