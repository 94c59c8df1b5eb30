/*
 * Handles clicks on the game-mode selection buttons, choosing the action by the clicked
 * GameObject's name. Picking a mode stores mode and scene numbers in PlayerPrefs and Constants,
 * destroys the object tagged GameModeSelection and instantiates the matching store menu prefab
 * from Resources. Tag-team and royal-rumble modes go ahead only when their unlock flag in
 * PlayerPrefs equals 1; otherwise a dialog panel shows the unlock requirement for two seconds.
 * Start hides that panel and wires the Button listener, so this object needs a Button component.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameModeSelectionListener : MonoBehaviour
{
    Transform modeHighLighter;
    public Transform DialogPanel;

    // Start is called before the first frame update
    void Start()
    {
        if (DialogPanel.gameObject.activeInHierarchy)
        {
            DialogPanel.gameObject.SetActive(false);
        }
        // The lambda passes gameObject.name, so the object's scene name must match a case label
        // exactly; any other name reaches default and does nothing.
        GetComponent<Button>().onClick.AddListener(() => { OnClick(gameObject.name); });
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick(string btn)
    {
        switch (btn)     //Onclick on Game Mode Selection from Game Mode Scene
        {

            case "OneOnOne":
                // Here GameMode is 0 while scene and sceneToLoad are 1, unlike TT and RR, which
                // use 2/2 and 3/3.
                PlayerPrefs.SetInt("GameMode", 0);
                PlayerPrefs.SetInt("scene", 1);
                Constants.sceneToLoad = 1;
                Constants.LS_BackButton = 0;    //Not a Scene to Load
                // An object tagged GameModeSelection must exist here. Removing it before
                // instantiating the store menu swaps one menu for the other rather than stacking
                // them.
                Destroy(GameObject.FindGameObjectWithTag("GameModeSelection").gameObject);
                Instantiate(Resources.Load("Menu/StoreMenu1v1"));
                break;
            case "TagTeam":


                if (PlayerPrefs.GetInt("UnlockModeTT", 0) == 1)
                {
                    TT();
                }
                else
                {
                    // Stopping earlier coroutines first means a repeated click restarts the
                    // two-second timer, instead of an older coroutine hiding the new message
                    // early.
                    StopAllCoroutines();
                    StartCoroutine(ShowDialogue("Unlock All Enemy Characters of One-On-One Mode to Unlock TagTeam Mode"));
                }
            
                break;
            case "RoyalRumble":

                if (PlayerPrefs.GetInt("UnlockModeRR", 0) == 1)
                {
                    RR();
                }
                else
                {
                    StopAllCoroutines();
                    StartCoroutine(ShowDialogue("Unlock All Teams of Tag-Team Mode to Unlock RoyalRumble Mode"));
                }

                break;
            case "BackButton":

                Destroy(GameObject.FindGameObjectWithTag("GameModeSelection").gameObject);
                Instantiate(Resources.Load("Menu/MainMenu"));

                break;
            case "NextButton":
                break;

            default:
                break;
        }
    }


    #region Tracking Mode Highlighter

    void ChangeModeHighlighterPosition()
    {
        // Moves the highlighter onto this button when the saved GameMode matches the name
        // fragment: 0 WaterScene, 1 JungleScene, 2 KnightScene, 3 BoatScene. For example, GameMode
        // 2 on a button named with KnightScene moves it there.
        if (PlayerPrefs.GetInt("GameMode", 0) == 0 && gameObject.name.Contains("WaterScene"))
        {
            modeHighLighter.position = transform.position;
        }
        else if (PlayerPrefs.GetInt("GameMode", 0) == 1 && gameObject.name.Contains("JungleScene"))
        {
            modeHighLighter.position = transform.position;
        }
        else if (PlayerPrefs.GetInt("GameMode", 0) == 2 && gameObject.name.Contains("KnightScene"))
        {
            modeHighLighter.position = transform.position;
        }
        else if (PlayerPrefs.GetInt("GameMode", 0) == 3 && gameObject.name.Contains("BoatScene"))
        {
            modeHighLighter.position = transform.position;
        }
    }
    #endregion

    void RR()
    {
        PlayerPrefs.SetInt("GameMode", 3);
        Constants.sceneToLoad = 3;
        Constants.LS_BackButton = 0;    //Not a Scene to Load
        PlayerPrefs.SetInt("scene", 3);
        Destroy(GameObject.FindGameObjectWithTag("GameModeSelection").gameObject);
        Instantiate(Resources.Load("Menu/StoreMenuRR"));
    }
    void TT()
    {
        PlayerPrefs.SetInt("GameMode", 2);
        PlayerPrefs.SetInt("scene", 2);
        Constants.sceneToLoad = 2;
        Constants.LS_BackButton = 0;    //Not a Scene to Load
        Destroy(GameObject.FindGameObjectWithTag("GameModeSelection").gameObject);
        Instantiate(Resources.Load("Menu/StoreMenuTT"));
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the panel stays shown for two seconds of game time and
    /// would not hide while Time.timeScale is 0.
    /// </summary>
    public IEnumerator ShowDialogue(string msg)
    {
        DialogPanel.gameObject.SetActive(true);
        DialogPanel.GetComponentInChildren<Text>().text = msg;
        yield return new WaitForSeconds(2f);

        StopCoroutine("ShowDialogue");
        DialogPanel.gameObject.SetActive(false);
    }
    
}
