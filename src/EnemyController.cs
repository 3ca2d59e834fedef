/*
 * Enemy-side AI plane. It takes its ID, name and head from the next enemy template and paints its
 * small plane with color 2. It targets an active plane of the other side that has less blood, and
 * it passes its IsTrueAI roll more often at higher grades.
 */
using UnityEngine;

public class EnemyController : AIController {
  
    public override void Init()
    {
        base.Init();


        StartCoroutine(GetNewMoren());

    }

    public override void InitAIPlayer(PlayerAttr attr) {
        // Template IDs are Player_Enemy_ID plus a running count that is incremented afterwards, so
        // each spawned enemy takes the next template.
        PlayerTempData tempData = GameManange.GetInstance().GetPlayerTempDataWithID(Constants.Player_Enemy_ID + GameManange.GetInstance().CurGameMode.CurEnemyCount, false);
        attr.IntPlayerAttr(tempData._ID, tempData._Name, tempData._HeadID, false);
        GameManange.GetInstance().CurGameMode.CurEnemyCount += 1;

    }

    public override GameObject InitSmallPlane() {
        GameObject plane = base.InitSmallPlane();
        plane.GetComponent<SmallPlane>().SetColor(2);
        return plane;
    }

    public override GameObject GetTargetPlayer()
    {
        base.GetTargetPlayer();

        Transform parent = transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject target = parent.GetChild(i).gameObject;
            PlayerAttr nowPlayerAttr = target.GetComponent<PlayerAttr>();
            PlayerAttr aiPlayerAttr = gameObject.GetComponent<PlayerAttr>();
            // IsTrueAI is rolled once per candidate, so a weaker opponent can be passed over. The
            // first child in order that passes every test wins.
            if (target.activeSelf && aiPlayerAttr.IsFriend!= nowPlayerAttr.IsFriend&& aiPlayerAttr.PlayerBlood> nowPlayerAttr.PlayerBlood && IsTrueAI())
            {
                return target;
            }
        }

        return null;
    }

    public override bool IsTrueAI()
    {

        base.IsTrueAI();

        // Success chance in percent: grade 1 gives 60 and grade 5 gives 100.
        float nowNum = 50f + ( _AIGrade*10);
        float radmNum = Random.Range(0f, 100f);
        if(radmNum<= nowNum)
        {
            return true;
        }

        return false;
    }


}
