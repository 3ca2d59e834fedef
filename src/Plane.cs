/*
 * Manages a plane sprite's look: white with fire effects hidden on wake, a 0.1 second red flash
 * when hurt, and all fire effect objects switched together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plane : MonoBehaviour {

    public List<GameObject> _FireList;

    private void Awake() {
        SetNormalColor();
        ShowFire(false);
    }
    // Use this for initialization
    void Start () {
		
	}
	
    public void SetInjuredEffect() {
        // Coroutines cannot start on an inactive object, so a hidden plane gets no flash.
        if (gameObject.activeSelf) {
            gameObject.GetComponent<SpriteRenderer>().color = Color.red;
            StartCoroutine(ChangeInjuredToNormalColor());
        }
    }

    public void SetNormalColor() {
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }

    IEnumerator ChangeInjuredToNormalColor() {

        yield return new WaitForSeconds(0.1f);
        SetNormalColor();
    }

    public void ShowFire(bool stutas) {

        // Every entry in _FireList is toggled, so an empty list does nothing.
        for(int i=0;i<_FireList.Count;i++) {
            _FireList[i].SetActive(stutas);
        }
    }

    private void OnDestroy()
    {
        StopCoroutine(ChangeInjuredToNormalColor());
    }
}
