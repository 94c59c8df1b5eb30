/*
 * Runs the grenade purchase menu. Opening it pauses the game with Time.timeScale 0, shows the
 * saved cash and grenade totals, and finds the weapon whose ammo purchases raise. The weapon
 * holder comes from FPSPlayer when Constants.sceneToLoad is 0 and from the main camera's
 * CameraControl otherwise. BuyGranades deducts the price, adds ammo and saved grenades, refreshes
 * the matching HUD and shows a timed message. With too little cash, the message is followed by
 * replacing this menu with the store.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GranadeMenuListener : MonoBehaviour
{
	GameObject weaponObj;

	WeaponBehavior WeaponBehaviorComponent;
	PlayerWeapons PlayerWeaponsComponent;

	public Text cashText;
	public GameObject playerObjRef;
	public Text granadesTotal;
	public Transform _DialoguePanel;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 0;

		cashText.text = PlayerPrefs.GetInt ("TotalCash", 0).ToString ();
		granadesTotal.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();

		if (Constants.sceneToLoad == 0)
			this.weaponObj = this.playerObjRef.GetComponent<FPSPlayer> ().weaponObj;
		else
			this.weaponObj = Camera.main.transform.GetComponent<CameraControl> ().weaponObj;

		if (this.weaponObj != null) {
			this.PlayerWeaponsComponent = this.weaponObj.GetComponentInChildren<PlayerWeapons> ();
		}

		// This needs PlayerWeaponsComponent set just above, so weaponObj must have been found. The
		// WeaponBehavior later given ammo is the one on entry 12 of weaponOrder.
		this.weaponObj = this.PlayerWeaponsComponent.weaponOrder [12];

		this.WeaponBehaviorComponent = this.weaponObj.GetComponent<WeaponBehavior> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void HideGranadeMenu ()
	{
		// Normal time is restored only when no PausedMenu object exists, so returning to a pause
		// menu keeps the game frozen.
		if (GameObject.FindGameObjectWithTag ("PausedMenu") != null) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}

		AudioManager.Instance.Play("back");
		Destroy (GameObject.FindGameObjectWithTag ("GranadeMenu"));
	}

	public void BuyGranades (int money)
	{
		// Prices map to counts: 2500 buys 1, 4000 buys 2, 5000 buys 3. For example, cash 6000 with
		// money 4000 leaves 2000 and adds 2. Any other affordable amount changes nothing but still
		// plays the click and the success message.
		if (PlayerPrefs.GetInt ("TotalCash", 0) >= money) {
			AudioManager.Instance.Play ("buttonclick");
			if (money == 2500) {
				WeaponBehaviorComponent.ammo++;
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash", 0) - money);
				cashText.text = (PlayerPrefs.GetInt ("TotalCash", 0)).ToString ();

				PlayerPrefs.SetInt ("TotalGranades", PlayerPrefs.GetInt ("TotalGranades", 0) + 1);
				granadesTotal.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();
			} else if (money == 4000) {
				WeaponBehaviorComponent.ammo += 2;
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash", 0) - money);
				cashText.text = (PlayerPrefs.GetInt ("TotalCash", 0)).ToString ();

				PlayerPrefs.SetInt ("TotalGranades", PlayerPrefs.GetInt ("TotalGranades", 0) + 2);
				granadesTotal.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();
			} else if (money == 5000) {
				WeaponBehaviorComponent.ammo += 3;
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash", 0) - money);
				cashText.text = (PlayerPrefs.GetInt ("TotalCash", 0)).ToString ();

				PlayerPrefs.SetInt ("TotalGranades", PlayerPrefs.GetInt ("TotalGranades", 0) + 3);
				granadesTotal.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();
			}
			// In scene 0 the InventoryManager texts are set directly; other scenes let
			// HudMenuListener refresh its own status.
			if (Constants.sceneToLoad == 0) {
				granadesTotal.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();
				InventoryManager.Instance.totalGranadesText.text = PlayerPrefs.GetInt ("TotalGranades", 0).ToString ();
				InventoryManager.Instance.TotalCash.text = PlayerPrefs.GetInt ("TotalCash", 0).ToString ();
			} else {
				HudMenuListener.Instance.BuyAndUpdateGranadesStatus();
			}

			StopAllCoroutines ();
			StartCoroutine(ShowDialogue("Payment Successfull", 1.5f, null));
		} else {
			StopAllCoroutines ();
			// DestroyAndShowStore is passed as the callback, so after two seconds the store opens
			// and this menu is removed.
			StartCoroutine (ShowDialogue ("Not Enough Cash", 2, DestroyAndShowStore));
		}
	}

	void DestroyAndShowStore(){
		Instantiate (Resources.Load ("Menus/StoreMenu"));
		Destroy (GameObject.FindGameObjectWithTag ("GranadeMenu"));
	}

	public IEnumerator ShowDialogue(string msg, float duration, System.Action callMethord)
	{
		_DialoguePanel.gameObject.SetActive(true);
		_DialoguePanel.GetComponentInChildren<Text>().text = msg;
		// A realtime wait is needed because Start set timeScale to 0; a scaled wait would not
		// finish while paused.
		yield return new WaitForSecondsRealtime(duration);

		StopCoroutine("ShowDialogue");
		_DialoguePanel.gameObject.SetActive(false);
		if(callMethord!=null)
			callMethord();
	}

	/// <summary>
	/// Opens the store on top without removing this menu.
	/// </summary>
	public void ShowStore(){
		Instantiate (Resources.Load ("Menus/StoreMenu"));
	}
}
