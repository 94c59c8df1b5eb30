/*
 * Awake publishes this instance as Instance; it holds the weapon sprites.
 */
using UnityEngine;

public class LevelSelectionListener : MonoBehaviour
{
    public static LevelSelectionListener Instance;
    public Sprite[] realWeaponsImges;

    void Awake()
    {
        Instance = this;
    }
}
