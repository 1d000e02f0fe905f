/*
 * Drives the level-select panel. On start it makes sure at least level 1 is unlocked and enables
 * that many level buttons. Picking a level stores its number in PlayerPrefs and loads the gameplay
 * scene after two seconds; Back returns to the menu panel after a loading pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class LevelScript : MonoBehaviour {

    public GameObject Menu;
    public GameObject Level;
    public GameObject Loading;

    public Button[] levelButton;

    private int levelNum;
    private int unlockLevelNum;

    void Start ()
    {
		// GetInt returns 0 for an unset key, so a first run is stored as one unlocked level.
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");	
            } 
		else {
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
		}
		levelNum = 1;
        unlockLevels(unlockLevelNum);

        setLevelDefault();
		
	}

    public void LoadLevel(int level)
    {
        AdmobScript.instance.showInterstitial();
        Loading.SetActive(true);
        // Stored before the wait so GameManager can read it when GamePlay starts; the value passed
        // is one-based.
        PlayerPrefs.SetInt("Level", level);
		StartCoroutine (waitforLevel ());
    }

	IEnumerator waitforLevel () {
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("GamePlay");
	}

    void setLevelDefault() {
    }

    private void unlockLevels(int num) {
        // Button i opens level i+1, so UnlockedLevel 3 enables buttons 0 to 2; the Length check
        // stops at the end of the array.
        for(int i = 0; i < num && i < levelButton.Length; i++){
            levelButton[i].GetComponent<Image>().color = new Color(255, 255, 255, 1);
            levelButton[i].interactable = true;
        }
    }

    public void Back()
    {
        Loading.SetActive(true);
        StartCoroutine(WaitForBack());
    }

    IEnumerator WaitForBack()
    {
        yield return new WaitForSeconds(1.5f);
        Menu.SetActive(true);
        Level.SetActive(false);
        Loading.SetActive(false);
        StopCoroutine(WaitForBack());
    }
}
