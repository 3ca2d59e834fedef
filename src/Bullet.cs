/*
 * Bullet sprite that sits as a child of a BulletController object, reaches that controller through
 * its parent, and picks its sprite by icon index.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
public class Bullet : MonoBehaviour {
    public List<Sprite> _IconImg = new List<Sprite>();
    // Use this for initialization
    void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
    public BulletController GetController()
    {
        return transform.parent.GetComponent<BulletController>();
    }
    public void SetIconImg(int index)
    {
        // An index past the end of the list leaves the current sprite unchanged.
        if (index >= _IconImg.Count)
            return;
        gameObject.GetComponent<SpriteRenderer>().sprite = _IconImg[index];
    }
}
