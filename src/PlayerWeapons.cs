/*
 * Holds an ordered array of weapon objects, with no logic of its own.
 */
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
}
