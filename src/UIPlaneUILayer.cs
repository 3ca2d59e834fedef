/*
 * Spawns level-up text effects on this layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlaneUILayer : MonoBehaviour {

	public List<GameObject> _LevelUpText = new List<GameObject> ();

	public void ShowLevelUpText(Vector3 pos)
	{
		// Needs at least two entries. Both are instantiated at the same position.
		GameObject td = Instantiate (_LevelUpText[0], this.transform);
		td.transform.position = pos;
		td = Instantiate (_LevelUpText[1], this.transform);
		td.transform.position = pos;
	}
}
