using UnityEngine;


/// <summary>
/// Computes a plane model's base stats on wake from the shop config for PlaneID. Each stat is its
/// base value plus its per-grade step times the upgrade grade. PlayerAttr reads these as caps and
/// starting values, and GetPlaneAttr climbs to the parent's PlayerAttr.
/// </summary>
public class PlaneConfigAttr : MonoBehaviour {

    public int PlaneID;



    float _BaseSpeed;
    float _BaseSpeedUp;
    float _MaxBlood;
    float _MaxEnergy;

    float _AttackValue;
    float _AttackSpeed;
    float _EnergySpeed;

    public float BaseSpeed
    {
        get { return _BaseSpeed; }
        set { _BaseSpeed = value; }
    }

    public float BaseSpeedUp {
        get { return _BaseSpeedUp; }
        set { _BaseSpeedUp = value; }
    }

    public float MaxBlood
    {
        get { return _MaxBlood; }
        set { _MaxBlood = value; }
    }

    public float MaxEnergy
    {
        get { return _MaxEnergy; }
        set { _MaxEnergy = value; }
    }

    public float AttackValue
    {
        get { return _AttackValue; }
        set { _AttackValue = value; }
    }

    public float AttackSpeed
    {
        get { return _AttackSpeed; }
        set { _AttackSpeed = value; }
    }

    public float EnergySpeed
    {
        get { return _EnergySpeed; }
        set { _EnergySpeed = value; }
    }




    void Awake() {

        int nowID = SaveData.GetInstance().GetGameOtherData().NowPlaneID;
        // The grade is read for the saved NowPlaneID, not for PlaneID, so every instance uses the
        // selected plane's upgrade grade.
        int grade = SaveData.GetInstance().GetPlaneItemDataWithID(nowID).Grade;
        PlaneCD data = ConfigData.GetInstance().GetShopPlaneItemDataWithID(PlaneID);
        // Without config data every stat stays 0, BaseSpeedUp included.
        if (data == null)
            return;
        // Attr index 2 is speed, 3 blood, 4 energy, 0 attack, 1 attack speed and 5 energy speed.
        // For example, a base of 100 with step 10 at grade 2 gives 120.
        BaseSpeed = data.Attr[2]+data.AttrStep[2]*grade;
        MaxBlood = data.Attr[3] + data.AttrStep[3] * grade;
        MaxEnergy = data.Attr[4] + data.AttrStep[4] * grade;

        AttackValue = data.Attr[0] + data.AttrStep[0] * grade;
        AttackSpeed = data.Attr[1] + data.AttrStep[1] * grade;
        EnergySpeed = data.Attr[5] + data.AttrStep[5] * grade;

        BaseSpeedUp = 500f;


    }

    public PlayerAttr GetPlaneAttr() {
        return gameObject.transform.parent.GetComponent<PlayerAttr>();
    }
}
