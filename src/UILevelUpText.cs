/*
 * Destroys its own GameObject when DestroyLevelUpText is called.
 */
using UnityEngine;

public class UILevelUpText : MonoBehaviour {

    public void DestroyLevelUpText()
    {
        Destroy(gameObject);
    }
}
