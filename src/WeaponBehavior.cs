/*
 * A weapon script whose only state is its ammo count.
 */
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
}
