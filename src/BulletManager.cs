/*
 * Pools bullets per type. _BulletPrefab and _BulletLayer are parallel lists indexed by the
 * BulletType value, and each pooled item is a controller object with the bullet prefab as its
 * child. Start builds Game_Max_Bullet items per type, and GetCanUsedBullet reuses the first
 * inactive item or adds a new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager : MonoBehaviour {

    public GameObject _BulletControllerPrefab;
    public List<GameObject> _BulletPrefab = new List<GameObject>();
    public List<GameObject> _BulletLayer = new List<GameObject>();
	// Use this for initialization
	void Start () {
        InitBulletList();
	}
    private GameObject InstantiateBullet(GameObject prefab, Transform transform)
    {
        // The parameter named transform hides the component's own transform here.
        GameObject bulletController = GameObject.Instantiate(_BulletControllerPrefab, transform);
        GameObject bullet = GameObject.Instantiate(prefab, bulletController.transform);
        bulletController.GetComponent<BulletController>().SetBullet(bullet);
        return bulletController;
    }
    private void InitBulletList()
    {
        for(int iIndex = 0; iIndex < _BulletPrefab.Count; iIndex++)
        {
            // Makes Game_Max_Bullet (10) bullets of each type up front.
            for(int iIndex1 = 0; iIndex1 < Constants.Game_Max_Bullet; iIndex1++)
            {
                InstantiateBullet(_BulletPrefab[iIndex], _BulletLayer[iIndex].transform);
            }
        }
    }
    public GameObject GetCanUsedBullet(BulletType type)
    {
        // Linear scan of the type's layer. If every item is active, the pool grows by one each
        // call with no upper bound.
        for(int iIndex = 0; iIndex < _BulletLayer[(int)type].transform.childCount; iIndex++)
        {
            GameObject bullet = _BulletLayer[(int)type].transform.GetChild(iIndex).gameObject;
            if (!bullet.activeSelf)
                return bullet;
        }
        return InstantiateBullet(_BulletPrefab[(int)type], _BulletLayer[(int)type].transform);
    }
    public NormalBullet GetNormalBullet()
    {
        return transform.GetComponent<NormalBullet>();
    }
}
