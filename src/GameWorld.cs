using UnityEngine;

/// <summary>
/// The battle scene's registry: its layers and the managers and HUD parts that the planes reach.
/// </summary>
public class GameWorld : MonoBehaviour
{
    public static GameWorld Instance;

    public GameObject PlayerLayer;
    public GameObject GameMapLayer;
    public GameObject PlaneUILayer;
    public GameObject SmallMapLayer;
    public GameObject ExpLayer;
    public GameObject GameRankLayer;

    public GameMap _Map;
    public BulletManager _BulletManager;
    public DieWait _DieWait;
    public UIPlaneUILayer _PlayerUILayer;
    public LeftUpUI _LeftUI;
    public PlayerManager _PlayerManager;
    // Held here because the panel deactivates itself outside the team modes.
    public VSModeUI _VSModeUI;
    public AttackBtn _AttackBtn;

    void Awake()
    {
        Instance = this;
    }

    public GameMap GetMap()
    {
        return _Map;
    }

    public BulletManager GetBulletManager()
    {
        return _BulletManager;
    }

    public DieWait GetDieWait()
    {
        return _DieWait;
    }

    public UIPlaneUILayer GetPlayerUILayer()
    {
        return _PlayerUILayer;
    }

    public LeftUpUI GetLeftUI()
    {
        return _LeftUI;
    }

    public PlayerManager GetPlayerManager()
    {
        return _PlayerManager;
    }

    public VSModeUI GetVSModeUI()
    {
        return _VSModeUI;
    }

    public AttackBtn GetAttackBtn()
    {
        return _AttackBtn;
    }
}
