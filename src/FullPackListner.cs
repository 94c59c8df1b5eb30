/*
 * Handles the full pack panel. BuyNow adds 10 medikits and 10 grenades to the saved counts, sets
 * isAdsPlay, and sets PlayerLock0 to PlayerLock8 to 1. CloseFullPack plays the back sound,
 * restores time only when it is frozen and no PausedMenu object exists, then destroys the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FullPackListner : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BuyNow()
    {

        PlayerPrefs.SetInt("TotalMedikits", PlayerPrefs.GetInt("TotalMedikits", 0) + 10);
        PlayerPrefs.SetInt("TotalGranades", PlayerPrefs.GetInt("TotalGranades", 0) + 10);

        PlayerPrefs.SetInt("isAdsPlay", 1);
        for (int i = 0; i < 9; i++)
        {
            PlayerPrefs.SetInt("PlayerLock" + i, 1);
        }
    }

    public void CloseFullPack()
    {
        AudioManager.Instance.Play("back");
        if (GameObject.FindGameObjectWithTag("PausedMenu") == null && Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        Destroy(GameObject.FindGameObjectWithTag("FullPackPanel"));
    }
}
