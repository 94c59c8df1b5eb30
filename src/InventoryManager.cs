/*
 * Awake publishes this instance as Instance; it holds the grenade and cash texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour
{
    public static InventoryManager Instance;
    public Text totalGranadesText;
    public Text TotalCash;

    void Awake()
    {
        Instance = this;
    }
}
