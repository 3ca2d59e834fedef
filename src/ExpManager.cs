/*
 * Spawns experience pickups. Start places _ExpCount pickups at random spots, and then a coroutine
 * adds one every half second. CreateExpGroup drops a burst at a given position and scatters it.
 * GetCanUsedExp reuses an inactive child of this object, or otherwise instantiates a new pickup
 * under GameWorld.Instance.ExpLayer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExpManager : MonoBehaviour {
    public GameObject _ExpPrefab;
    public List<Sprite> _IconList = new List<Sprite>();
    public int _ExpCount;
    private Vector2 _MapSize;
    // Use this for initialization
    void Start ()
    {
        _MapSize = GameWorld.Instance.GetMap().Size;
        for (int iIndex = 0; iIndex < _ExpCount; iIndex++)
        {
            CreateExp();
        }
        StartCoroutine(CreateExpToTime());
    }

    private GameObject InstantiateExp()
    {
        return GameObject.Instantiate(_ExpPrefab, GameWorld.Instance.ExpLayer.transform);
    }
    public GameObject GetCanUsedExp()
    {
        for (int iIndex = 0; iIndex < transform.childCount; iIndex++)
        {
            Transform child = transform.GetChild(iIndex);
            if (child && !child.gameObject.activeSelf)
                return child.gameObject;
        }
        return InstantiateExp();
    }
    private void CreateExp()
    {
        GameObject exp = GetCanUsedExp();
        if(exp)
        {
            // The icon index also becomes the ExpType, so the sprite chosen also sets the reward
            // size.
            int iIconIndex = Random.Range(0, _IconList.Count);
            // The map is shrunk by 2 and then halved, so a 40 by 30 map gives x in [-19, 19] and y
            // in [-14, 14], a one-unit margin.
            Vector2 MapSize = new Vector2(_MapSize.x - 2.0f, _MapSize.y - 2.0f);
            float iOffsetX = Random.Range(-MapSize.x, MapSize.x) * 0.5f;
            float iOffsetY = Random.Range(-MapSize.y, MapSize.y) * 0.5f;
            float iRotation = Random.Range(0, 360.0f);
            exp.GetComponent<ExpItem>().Show(iIconIndex, _IconList[iIconIndex], new Vector3(iOffsetX, iOffsetY, 0.0f), iRotation);
        }
    }
    private IEnumerator CreateExpToTime()
    {
        CreateExp();
        yield return new WaitForSeconds(0.5f);
        // Each run starts a fresh coroutine instead of looping. Spawning does not check the pause
        // flag.
        StartCoroutine(CreateExpToTime());
    }
    public void CreateExpGroup(int grade, Vector3 pos)
    {
        // The grade argument is overwritten, so every group has five pickups.
        grade = 5; //默认最大
        for(int iIndex = 0; iIndex < grade; iIndex++)
        {
            GameObject exp = GetCanUsedExp();
            if (exp)
            {
                int iIconIndex = Random.Range(0, _IconList.Count);
                float iRotation = Random.Range(0, 360.0f);
                exp.GetComponent<ExpItem>().Show(iIconIndex, _IconList[iIconIndex], pos, iRotation);
                exp.GetComponent<ExpItem>().Move(_MapSize);
            }
        }
    }
}
