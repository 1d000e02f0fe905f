/*
 * Runs the vehicle-select panel, showing one car and its specs at a time. The arrow buttons step
 * through the cars, and the lock, price and buy controls update for the current one. Ownership is
 * stored in PlayerPrefs as car0, car1 and so on, with 1 meaning owned, and money as TotalEarning;
 * buying subtracts the price and marks the car owned. Next saves the choice one-based as
 * SlectedVehicle and moves to the level panel. Car 0 is marked owned every time the panel opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class VehicleScript : MonoBehaviour {
    public GameObject Menu;
    public GameObject Vehicle;
    public GameObject Vehicle_Script;
    public GameObject Level;
    public GameObject Loading;

    public GameObject[] Arrows;
    public GameObject[] Cars;
    public GameObject[] specs;
    /// <summary>
    /// Prices by car index, shown by the arrow handlers and charged in BuyButton.
    /// </summary>
    public int[] prices;
    

    /// <summary>
    /// Zero-based index of the shown car into Cars, specs and prices; OnEnable resets it to 0.
    /// </summary>
    private int vehicleIndex;

    public Text Earning;
    public Text Cash;
    public Text levelEar;
    public Text levelCash;

    public GameObject lockedImage;
    public GameObject BuyPannel;
    public GameObject Unlock;
    public GameObject buyButton;
    
	void OnEnable ()
	{
        // Reset to the first car each time the panel opens, before any choice is made.
        PlayerPrefs.SetInt("SlectedVehicle", 1);
        Arrows[0].SetActive(true);
        Arrows[1].SetActive(false);
        Deactivateall();
      	Earning.text = PlayerPrefs.GetInt("TotalEarning").ToString() + "$";
        levelEar.text = PlayerPrefs.GetInt("TotalEarning").ToString()+"$";
        vehicleIndex = 0;
        specs[vehicleIndex].SetActive(true);
        Cars[vehicleIndex].SetActive(true);
        // Makes the first car free by marking it owned on every enable.
        PlayerPrefs.SetInt("car" + vehicleIndex, 1);
    }

    /// <summary>
    /// Loops over Cars.Length and uses the same index for specs, so specs needs at least as many
    /// entries.
    /// </summary>
    private void Deactivateall() {
        for(int i = 0;i < Cars.Length; i++) {
            Cars[i].SetActive(false);
            specs[i].SetActive(false);
        }
    }

    public void LeftButtonFun() {
        Deactivateall();
        // Clamped at 0, so pressing left on the first car only redraws it.
        if (vehicleIndex > 0) {
            vehicleIndex--;
        }
		Cars[vehicleIndex].SetActive(true);
        specs[vehicleIndex].SetActive(true);
        CheckLocks();
        Cash.text = prices[vehicleIndex] + "$";
        levelCash.text = prices[vehicleIndex] + "$";
        if (vehicleIndex == 0) {
            Arrows[0].SetActive(true);
            Arrows[1].SetActive(false);

        }
        else {
            Arrows[0].SetActive(true);
            Arrows[1].SetActive(true);
        }
    }

    public void RightButtonFun() {
        Deactivateall();
        // Clamped at 5, so Cars, specs and prices need six entries each.
        if (vehicleIndex < 5)

        {
            vehicleIndex++;
        }
		Cars[vehicleIndex].SetActive(true);
        specs[vehicleIndex].SetActive(true);
        CheckLocks();
        Cash.text = prices[vehicleIndex] + "$";
        levelCash.text = prices[vehicleIndex] + "$";
        if (vehicleIndex == 4)
        {
            Arrows[1].SetActive(true);
            Arrows[0].SetActive(false);
        }
        else {
            Arrows[1].SetActive(true);
            Arrows[0].SetActive(true);
        }
    }

    private void CheckLocks() {

		// An unset key reads as 0, so every car except the first starts locked.
		if (PlayerPrefs.GetInt ("car" + vehicleIndex) == 0) {
            buyButton.SetActive(true);
            lockedImage.SetActive(true);
		} else {
            lockedImage.SetActive(false);
            buyButton.SetActive(false);
        }
    }

    public void Next()
    {
        // Only owned cars can be chosen; otherwise the Unlock prompt opens, and its Yes button
        // calls BuyButton.
        if (PlayerPrefs.GetInt ("car" + vehicleIndex) == 1) {
			// Stored one-based, so index 0 is saved as 1.
			PlayerPrefs.SetInt ("SlectedVehicle", (vehicleIndex + 1));

			Deactivateall ();
			Loading.SetActive (true);
			StartCoroutine (NextWait ());
        }
        else {
			Unlock.SetActive (true);
        }
    }

    public void NO()
    {
        Unlock.SetActive(false);
    }

    public void Yes()
    {
        BuyButton();
        Unlock.SetActive(false);
    }

    public void BuyButton()
    {
		// Buys only a locked car the player can afford: TotalEarning 500 with price 300 leaves 200
		// and sets the car's key to 1. In any other case, including an already owned car,
		// BuyPannel opens.
		if (PlayerPrefs.GetInt ("car" + vehicleIndex) == 0 && PlayerPrefs.GetInt ("TotalEarning") >= prices [vehicleIndex]) {
			PlayerPrefs.SetInt ("TotalEarning", (PlayerPrefs.GetInt ("TotalEarning") - prices [vehicleIndex]));
			PlayerPrefs.SetInt ("car" + vehicleIndex, 1);
			Earning.text = PlayerPrefs.GetInt ("TotalEarning").ToString () + "$"; 
            buyButton.SetActive(false);
		} else {
			BuyPannel.SetActive (true);
		}
    }

    public void Back() {
        Deactivateall();
      Loading.SetActive(true);
      StartCoroutine(BackWait());
    }

    public void OK() {
        BuyPannel.SetActive(false);
    }

    IEnumerator BackWait()
    {
        // After 1.5 scaled seconds, returns to the main menu panel and hides this panel's objects.
        yield return new WaitForSeconds(1.5f);
        Menu.SetActive(true);
        Vehicle.SetActive(false);
        Loading.SetActive(false);
        Vehicle_Script.SetActive(false);
        StopCoroutine(BackWait());
    }

    IEnumerator NextWait()
    {
        yield return new WaitForSeconds(1.5f);
        Level.SetActive(true);
        Vehicle.SetActive(false);
        Loading.SetActive(false);
        Vehicle_Script.SetActive(false);
        StopCoroutine(NextWait());
    }
}
