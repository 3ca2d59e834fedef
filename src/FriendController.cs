/*
 * Friend-side AI plane. It takes its ID, name and head from the next friend template and paints
 * its small plane with color 1. It targets an active, weaker plane whose ID hundreds differ from
 * its own, and it passes its IsTrueAI roll more often at higher grades.
 */
using UnityEngine;

public class FriendController : AIController {

    public override void Init()
    {
        base.Init();


        StartCoroutine(GetNewMoren());

    }

    public override void InitAIPlayer(PlayerAttr attr)
    {
        // Template IDs are Player_Friend_ID plus a running count incremented afterwards, so each
        // friend takes the next template.
        PlayerTempData tempData = GameManange.GetInstance().GetPlayerTempDataWithID(Constants.Player_Friend_ID + GameManange.GetInstance().CurGameMode.CurFriendCount,true);
        attr.IntPlayerAttr(tempData._ID, tempData._Name, tempData._HeadID, true);
        GameManange.GetInstance().CurGameMode.CurFriendCount += 1;
    }

    public override GameObject InitSmallPlane() {
        GameObject plane = base.InitSmallPlane();
        plane.GetComponent<SmallPlane>().SetColor(1);
        return plane;
    }

    public override GameObject GetTargetPlayer()
    {
        base.GetTargetPlayer();

        Transform parent =  transform.parent;
        for(int i=0;i< parent.childCount;i++)
        {
            GameObject target = parent.GetChild(i).gameObject;
            PlayerAttr nowPlayerAttr = target.GetComponent<PlayerAttr>();
            PlayerAttr aiPlayerAttr = gameObject.GetComponent<PlayerAttr>();
            // Sides are compared by the hundreds of PlayerID: 101 and 205 give 1 and 2 and
            // qualify, while 101 and 150 do not. IsTrueAI is rolled per candidate.
            if (target.activeSelf && aiPlayerAttr.PlayerID/100!=nowPlayerAttr.PlayerID/100 && aiPlayerAttr.PlayerBlood> nowPlayerAttr.PlayerBlood && IsTrueAI())
            {
                return target;
            }
        }

        return null;
    }

    public override bool IsTrueAI()
    {

        base.IsTrueAI();

        // Success chance in percent: grade 1 gives 60 and grade 4 gives 90.
        float nowNum = 50f + (_AIGrade * 10);
        float radmNum = Random.Range(0f, 100f);
        if (radmNum <= nowNum)
        {
            return true;
        }

        return false;
    }
}
