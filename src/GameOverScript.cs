/*
 * Shows the result screen after a level. It reads the GameOver string left by GameManager, shows
 * the matching panel and, after a completed level, may unlock the next one. Each button shows a
 * loading object, waits in a coroutine, then loads the Menu or GamePlay scene; Next first moves
 * the stored Level forward by one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GameOverScript : MonoBehaviour {

    public GameObject[] Pannels;
    public GameObject Loading;
    public GameObject nextButton;

    void Start() {
		Time.timeScale = 1;
		// Reads the static instance kept from the gameplay scene; level 14 is the highest that
		// GameManager's switch handles, so Next is hidden there.
		if (GameManager.instance.levelNum == 14) {
			nextButton.SetActive (false);	
		}


		if (PlayerPrefs.GetString ("GameOver") == "Completed") {
			// Unlocks only when the finished level is the highest unlocked one, so replaying an
			// earlier level adds nothing; UnlockedLevel 3 with Level 3 becomes 4.
			if (PlayerPrefs.GetInt ("UnlockedLevel") == PlayerPrefs.GetInt ("Level")) {
				PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
			}
			Pannels [0].SetActive (true);
		
		} else if(PlayerPrefs.GetString("GameOver") == "TimeUp"){				
			Pannels[1].SetActive(true);
		} 

		else {				
			// Fallback panel for any other value, including an unset key.
			Pannels[2].SetActive(true);
			Debug.Log (PlayerPrefs.GetInt("Time"));
		}

    }

    public void Main_Menu() {
        Loading.SetActive(true);
        StartCoroutine(Menu());
    }

    public void Restart()
    {
        AdmobScript.instance.showInterstitial();
        Loading.SetActive(true);
        StartCoroutine(RestartWait());
    }

    public void Next()
    {
        AdmobScript.instance.showInterstitial();
        Loading.SetActive(true);
        StartCoroutine(Next_Btn());
    }

    IEnumerator Next_Btn() {
        yield return new WaitForSeconds(2);
        // Incremented after the wait, just before GamePlay loads and StartInitializer reads it.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        SceneManager.LoadScene("GamePlay");
    }

    IEnumerator Menu()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Menu");
        StopCoroutine(Menu());
    }

    IEnumerator RestartWait()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("GamePlay");
        StopCoroutine(RestartWait());
    }

    public void ButtonClick(AudioSource b_audio) {
        b_audio.Play();
    }
}
