/*
 * Moves a pooled bullet in a straight line from its start point to a target, hiding it on arrival.
 * SetNalmalBulletType swaps the visible child for a prefab loaded from Resources. Show activates
 * and places the bullet and stores the plane id and bullet type in a BulletAttr, which
 * GetBulletAttr returns. FixedUpdate advances it each physics step unless the game is paused.
 */
using UnityEngine;
public class BulletController : MonoBehaviour {
    private float _MoveSpeed;
    private Vector3 _TargetPos;
    private GameObject _Bullet;
    private BulletAttr _BulletAttr = new BulletAttr();
	// Use this for initialization. Awake runs inside Instantiate, so a bullet shown at once
	// by a growing pool stays shown.
	void Awake () {
        this.gameObject.SetActive(false);
	}
    public void SetNalmalBulletType(string name)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount and the indexes stay
            // stable during this loop.
            Destroy(transform.GetChild(i).gameObject);
        }
        GameObject bullet = Resources.Load<GameObject>("Plane/Prefabs/NalmalBullet/" + name) ;
        // With no prefab at that path, no child is added and _Bullet keeps its previous value.
        if (bullet != null)
        {
            _Bullet = Instantiate(bullet, transform);  
        }
    }
    public void Show(int planeid, Vector3 startpos, Vector3 area, float speed,Vector3 angles, int iconindex,int bullettype)
    {
        this.gameObject.SetActive(true);
        this.transform.position = startpos;
        this.transform.localEulerAngles = angles;
        // area is an offset from the start: startpos (0,0,0) with area (0,10,0) targets (0,10,0).
        _TargetPos = startpos + area;
        _MoveSpeed = speed;
        _BulletAttr.ID = planeid;
        _BulletAttr.BulletType = bullettype;
    }
    public BulletAttr GetBulletAttr()
    {
        return _BulletAttr;
    }
    public void SetBullet(GameObject obj)
    {
        _Bullet = obj;
    }
    private void FixedUpdate()
    {
        if (GameManange.GetInstance().GamePause)
        {
            return;
        }
        if (gameObject.activeSelf)
        {
            // MoveTowards never overshoots, so the position finally equals _TargetPos exactly and
            // the check below hides the bullet.
            this.transform.position = Vector3.MoveTowards(this.transform.position, _TargetPos, _MoveSpeed * Time.deltaTime);
            if (this.transform.position == _TargetPos)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
