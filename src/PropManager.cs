/*
 * Keeps a fixed pool of props, made in Start, and re-shows any inactive one at a random map point
 * with a random type on every physics step. Picking up a prop therefore refills that slot almost
 * at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropManager : MonoBehaviour {

	public GameObject _PropPrefab;
	private Vector2 _MapSize;

	public int _PropCount;
	private List<GameObject> _PropList = new List<GameObject>();
    public List<Sprite> _IconList;

	// Use this for initialization
	void Start () {
		InitMapSize();
		InitPropList();
	}
	
	void FixedUpdate () {
		CreateProp();
	}

	void InitMapSize()
	{
		_MapSize = GameWorld.Instance.GetMap().Size;
	}


	/// <summary>
	/// Only a true flag grows _PropCount. InitPropList passes false because its own loop is bounded
	/// by _PropCount.
	/// </summary>
	GameObject InstantiateProp(bool stuats)
	{
		GameObject dProp = Instantiate (_PropPrefab, this.transform);
		_PropList.Add (dProp);
		if (stuats) {
			_PropCount++;
		}

		return dProp;
	}

	void InitPropList()
	{
		for (int i = 0; i < _PropCount ; i++) {
			InstantiateProp (false);
		}
	}

	public GameObject GetCanUsedProp(){
		foreach (GameObject dProp in _PropList) {
			if (!dProp.activeSelf) {
				return dProp;
			}
		}
		return null;
	}

	public void CreateProp()
	{
        GameObject dProp = GetCanUsedProp ();
		if (dProp) {
            // Example: a 100x60 map gives an area of 99x59, which is halved, so x falls in
            // [-49.5,49.5]. The type is an index into _IconList.
            int type = Random.Range (0, _IconList.Count);
            Vector2 _Area = new Vector2 (_MapSize.x - 1, _MapSize.y -1);
			float x = Random.Range (-_Area.x, _Area.x) * 0.5f;
			float y = Random.Range (-_Area.y, _Area.y) * 0.5f;
			int count = GameManange.GetInstance ().GetPropCount (type);
			dProp.GetComponent<Prop> ().Show (type,_IconList[type], new Vector3(x,y,0),count);
		}
	}
}
