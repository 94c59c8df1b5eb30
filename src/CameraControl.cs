/*
 * A camera script with one setting, its weapons object.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject weaponObj;
}
