/*
 * Records the map sprite's drawn size on wake so other code can read it through Size.
 */
using UnityEngine;


public class GameMap : MonoBehaviour {

    Vector2 _Size;

    public Vector2 Size
    {
        get { return _Size; }
        set { _Size =value; }
    }

    // Use this for initialization
   void Awake() {
        Size = gameObject.GetComponent<SpriteRenderer>().size;

    }

	
}
