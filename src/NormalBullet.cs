using UnityEngine;
using DG.Tweening;
/// <summary>
/// Normal bullet sprite; inherits all behaviour from Bullet unchanged.
/// </summary>
public class NormalBullet : Bullet {
}
