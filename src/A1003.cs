/*
 * Starts the armature's "animation" clip looping without end as soon as the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DragonBones;

public class A1003 : MonoBehaviour
{


    void Start()
    {
        gameObject.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play("animation",0);
    }
}
