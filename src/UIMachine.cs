/*
 * Displays one plane model under the _MachinePlane holder, rebuilt when PlaneID is set, on Start,
 * and on each NMT_Update_Battle notification; a rebuild clears the holder and instantiates the
 * prefab named by the plane's config Icon.
 */
using UnityEngine;

public class UIMachine : MonoBehaviour {

	public GameObject _MachinePlane;

	private int _PlaneID;

	private float _Scale = 1;

	public int PlaneID
	{
		set{
			_PlaneID = value;
			InitNowPlane();
		}

		get{
			return _PlaneID;
		}
	}

	public float Scale {
		get {
			return _Scale;
		}
		set {
			_Scale = value;
		}
	}

	void Awake ()
	{
		NotificationCenter.GetInstance ().AddEventListener((uint)NotificationMsgType.NMT_Update_Battle, UpateBattle);

	}

	void OnDestroy ()
	{
		NotificationCenter.GetInstance ().RemoveEventListener ((uint)NotificationMsgType.NMT_Update_Battle, UpateBattle);
	}

	void Start ()
	{
		InitNowPlane ();
	}

	/// <summary>
	/// Without NCEventArgs the old id is kept, but the model is still rebuilt.
	/// </summary>
	void UpateBattle (Notification msg)
	{

		NCEventArgs arg = msg.param as NCEventArgs;
		if (arg != null) {
			_PlaneID = arg.IntData;
		}

		InitNowPlane ();

	}

	void InitNowPlane(){

		for (int i = 0; i < _MachinePlane.transform.childCount; i++) {
			Transform child = _MachinePlane.transform.GetChild (i);
			// Destroy is deferred to frame end, so childCount does not shrink during this loop.
			Destroy(child.gameObject);
		}

		PlaneCD item = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
		if (item == null) {
			return;
		}

		GameObject prefab = (GameObject)Resources.Load("Plane/Prefabs/UIPlane/" + item.Icon);
		// Scale is written to the loaded prefab so the clone takes it; changing Scale after
		// PlaneID shows only on the next rebuild.
		prefab.transform.localScale = new Vector3 (_Scale, _Scale, _Scale);
		GameObject.Instantiate (prefab, _MachinePlane.transform);
	}
}
