/*
 * Resolves a plane sprite's collisions. Touching a wall adds a death and plays the owner's death
 * animation. Touching another plane decides who dies. A shielded plane kills an unshielded one,
 * two shielded planes pass, and between two unshielded planes the one with more blood survives
 * with reduced blood. Both planes receive the event, so the shared PlaneHitPlane flags let the
 * first event act and the second only clear them.
 */
using UnityEngine;

public class PlaneColliderEvent : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name.Contains(Constants.Map_Wall_Name))
        {
            PlaneHitWall(other);
        }else if(other.name.Contains(Constants.Plane_Object_Name))
        {
            PlaneHitPlane(other);
        }
    }

    void PlaneHitWall(Collider2D other) {
        // Stats live on the parent player object, reached through PlaneConfigAttr.
        PlayerAttr attr = gameObject.GetComponent<PlaneConfigAttr>().GetPlaneAttr();
        attr.TotalDieTimes += 1;

        if(attr.PlayerID == Constants.Player_Self_ID)
        {

            //播放爆炸声
            AudioController.GetInstance().PlaySound("Boom");
        }

       // The death animation belongs to the parent's PlayerController.
       gameObject.transform.parent.gameObject.GetComponent<PlayerController>().ShowDieAnimate();
    }


    void PlaneHitPlane(Collider2D other)
    {
        // A plane drawn at half opacity or less takes no part in plane collisions.
        if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0.5f || other.gameObject.GetComponent<SpriteRenderer>().color.a <= 0.5f)
            return;
        PlayerAttr atr = gameObject.GetComponent<PlaneConfigAttr>().GetPlaneAttr();
        PlayerAttr oatr = other.gameObject.GetComponent<PlaneConfigAttr>().GetPlaneAttr();

        // In friend mode, planes on the same side pass through each other.
        if (GameManange.GetInstance().IsFriendModel() && atr.IsFriend == oatr.IsFriend) {
            return;
        }
        if (atr.PlayerShield && oatr.PlayerShield)
        {
            return;
        }

        if(atr.PlaneHitPlane ||oatr.PlaneHitPlane) {
            atr.PlaneHitPlane = false;
            oatr.PlaneHitPlane = false;
            return;
        }

        if (atr.PlayerID == Constants.Player_Self_ID || oatr.PlayerID == Constants.Player_Self_ID)
        {

            //播放爆炸声
            AudioController.GetInstance().PlaySound("Boom");
        }

        atr.PlaneHitPlane = true;
        oatr.PlaneHitPlane = true;
        if (atr.PlayerShield && !oatr.PlayerShield)
        {
            oatr.PlayerBlood = 0;
            oatr.TotalDieTimes += 1;
            other.transform.parent.GetComponent<PlayerController>().ShowDieAnimate();
            atr.TotalKill += 1;
            atr.ContinuityKill += 1;

            // The killer gains a total kill, a streak step and a fixed score, and the kill message
            // shows the new streak.
            atr.TotalScore += Constants.BaseOne_Score;
            KillTipsManager.Instance.addKillMessage(atr.ContinuityKill, atr.PlayerName, oatr.PlayerName);

        }
        else if (!atr.PlayerShield && oatr.PlayerShield)
        {
            atr.PlayerBlood = 0;
            atr.TotalDieTimes += 1;
            transform.parent.GetComponent<PlayerController>().ShowDieAnimate();
            oatr.TotalKill += 1;
            oatr.ContinuityKill += 1;
            oatr.TotalScore += Constants.BaseOne_Score;
            KillTipsManager.Instance.addKillMessage(oatr.ContinuityKill, oatr.PlayerName, atr.PlayerName);
        }
        else if (!atr.PlayerShield && !oatr.PlayerShield)
        {
            // Equal blood goes to the else branch, so the plane whose event ran first survives.
            if (atr.PlayerBlood < oatr.PlayerBlood)
            {
                // The survivor loses half the loser's blood: 40 against 100 leaves 80. The floor
                // of 1 keeps it alive.
                oatr.PlayerBlood -= atr.PlayerBlood * 0.5f;
                if (oatr.PlayerBlood <= 1)
                    oatr.PlayerBlood = 1;
                oatr.TotalKill += 1;
                oatr.ContinuityKill += 1;

                oatr.TotalScore += Constants.BaseOne_Score;
                KillTipsManager.Instance.addKillMessage(oatr.ContinuityKill, oatr.PlayerName, atr.PlayerName);

                atr.PlayerBlood = 0;
                atr.TotalDieTimes += 1;
                transform.parent.GetComponent<PlayerController>().ShowDieAnimate();
            }
            else
            {
                atr.PlayerBlood -= oatr.PlayerBlood * 0.5f;
                if (atr.PlayerBlood <= 1)
                    atr.PlayerBlood = 1;
                atr.TotalKill += 1;
                atr.ContinuityKill += 1;

                atr.TotalScore += Constants.BaseOne_Score;
                KillTipsManager.Instance.addKillMessage(atr.ContinuityKill, atr.PlayerName, oatr.PlayerName);

                oatr.PlayerBlood = 0;
                oatr.TotalDieTimes += 1;

                other.transform.parent.GetComponent<PlayerController>().ShowDieAnimate();
            }
        }


 
    }
}
