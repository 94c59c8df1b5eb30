/*
 * A player script holding one setting, its weapons object.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public GameObject weaponObj;
}
