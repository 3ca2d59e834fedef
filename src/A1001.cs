/*
 * Plays the attached DragonBones armature's "Sprite" animation at start, then destroys the object
 * in the first Update where it has stopped playing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class A1001 : MonoBehaviour
{


    void Start()
    {
        this.gameObject.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play("Sprite");
    }


    void Update()
    {
        if (!this.gameObject.GetComponent<DragonBones.UnityArmatureComponent>().animation.isPlaying)
        {
            Destroy(this.gameObject);
        }
    }
}
