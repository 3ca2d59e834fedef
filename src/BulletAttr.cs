/*
 * Data for a fired bullet: ID holds the shooter's player ID, and BulletType holds a BulletType
 * enum value stored as an int.
 */
using UnityEngine;

public class BulletAttr
{
    private int _ID;
    private int _BulletType;

    public int ID
    {
        get
        {
            return _ID;
        }

        set
        {
            _ID = value;
        }
    }

    public int BulletType
    {
        get
        {
            return _BulletType;
        }

        set
        {
            _BulletType = value;
        }
    }
}
