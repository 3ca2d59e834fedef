/*
 * Electric-ball bullet sprite; inherits all behaviour from Bullet unchanged.
 */
using UnityEngine;

public class ElectricBallBullet : Bullet {
}
