/*
 * Fills a chapter briefing panel with the selected chapter's description and sprites for the saved
 * primary and secondary weapons. Awake publishes the static Instance and resets the selected
 * chapter to 1. OnEnable stores a default weapon index of 11 in PlayerPrefs when none is saved,
 * then picks the text. Start reads those indexes to choose sprites from LevelSelectionListener.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaptersDescriptionScript : MonoBehaviour
{

    public static ChaptersDescriptionScript Instance;

    public Image primaryImage;
    public Image secondaryImage;

    public Text bonusCashText;
    public Text descriptionText;

    int currentChapter;

    int primaryWeapon;
    int secondaryWeapon;
    /// <summary>
    /// Indexed by chapter number minus one, so the four entries serve chapters 1 to 4.
    /// </summary>
    string[] description = {
            "You are hired by a private military organization. Previously you have worked with these terrorists so you know them better than anyone else. Now this military organization is offering you the opportunity to serve you country by defending military complexes and attack from enemies. You mission to eliminate the targets given on your screen.",
            "Military organization has set up a plot against the enemy to take over their territory. One-man army’s mission to take down all enemy. Master challenging objectives in this mission, Snipers and rockets are given to assist this highly covert mission to clear war-torn streets from enemy. Become a special operations command to take down the deadliest, high profile enemy officers. This missions have further many join missions.",
            "A mission of courage and dedication! New and highly advanced weapons are at your disposal to help you lead the impossible mission to victory for your army. Use your whole arsenal Sniper rifles, hand grenades and flamethrowers. Expert in selecting weapons of war and eliminate your targets.",
            "As the war has evolved so does your missions! As the one and only Commando Assassin, you will team up with the wide range of world’s ultimate weapon against the forces of terrorism and terror! As the part of this mission of Commando Assassin’s elite paramilitary team, you will work side by side to dismantle terrorists and their military assets." };

    void Awake()
    {
        Instance = this;
        Constants.selectedChapter = 1;
    }

    public void OnEnable()
    {
        primaryWeapon = PlayerPrefs.GetInt("PrimaryWeaponIndex", -1);
        secondaryWeapon = PlayerPrefs.GetInt("SecondaryWeaponIndex", -1);

        // Converts the 1-based chapter to an array index, so chapter 1 gives index 0.
        currentChapter = Constants.selectedChapter - 1;

        if (primaryWeapon == -1)
        {
            // Only PlayerPrefs is updated here, and the local field keeps -1.
            PlayerPrefs.SetInt("PrimaryWeaponIndex", 11);
        }
        if (secondaryWeapon == -1)
        {
            PlayerPrefs.SetInt("SecondaryWeaponIndex", 11);
        }
        descriptionText.text = description[currentChapter];
    }

    void Start()
    {
        // Saved indexes are 1-based into realWeaponsImges, so the default 11 selects element 10.
        // Start runs after OnEnable on first activation, so the defaults are already stored when
        // these lines read them.
        primaryImage.sprite = LevelSelectionListener.Instance.realWeaponsImges[PlayerPrefs.GetInt("PrimaryWeaponIndex", 0) - 1];
        secondaryImage.sprite = LevelSelectionListener.Instance.realWeaponsImges[PlayerPrefs.GetInt("SecondaryWeaponIndex", 0) - 1];
    }
}
