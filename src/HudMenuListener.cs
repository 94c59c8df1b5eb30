/*
 * Awake stores the latest instance in Instance; BuyAndUpdateGranadesStatus writes the saved
 * TotalGranades count, or 0, into the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudMenuListener : MonoBehaviour
{
    public static HudMenuListener Instance;
    public Text totalGranadesText;

    void Awake()
    {
        Instance = this;
    }

    public void BuyAndUpdateGranadesStatus()
    {
        totalGranadesText.text = PlayerPrefs.GetInt("TotalGranades", 0).ToString();
    }
}
