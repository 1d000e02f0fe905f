/*
 * Handles the main menu. It starts the music and shows the exit dialogue when Escape is pressed.
 * The menu buttons open store pages, show settings, and write sound and control choices to
 * PlayerPrefs. Play waits 1.5 seconds behind a loading object, then swaps the menu panel for the
 * level panel in the same scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;


public class MenuScript : MonoBehaviour
{

    public GameObject Menu;
    public GameObject Level;
    public GameObject Loading;
    public GameObject Sett;

    public GameObject Soundon;
    public GameObject Soundoff;
    public GameObject bmove;
    public GameObject Steer;

    public AudioSource audio;
    public GameObject exitDialogue;

    void Awake() {
        AdmobScript.BannerBL();
    }

    // Use this for initialization
    void Start()
    {
        // Resets time in case this scene was reached from a paused or slowed gameplay scene, since
        // the scaled waits here would otherwise stall.
        Time.timeScale = 1;
        if (!audio.isPlaying)
        {
            audio.Play();
        }
    }

    public void RateUs() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.constructiongame");
    }

    public void Setting() {
        Sett.SetActive(true);
    }

    public void MoreApps() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=examplestudio&hl=en");
    }

    public void TurnSoundon() {
        // Writes Sound 1, sets the global listener volume to 0, and shows the Soundoff object in
        // place of Soundon.
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0;
        Soundoff.SetActive(true);
        Soundon.SetActive(false);
    }

    public void TurnSoundOff()
    {
        // The reverse: writes Sound 0, restores full volume and shows Soundon.
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 1;
        Soundoff.SetActive(false);
        Soundon.SetActive(true);
    }

    public void ButtonMove() {
        // Control is stored as 2 here and as 1 in Steering; each handler also shows its own marker
        // and hides the other.
        PlayerPrefs.SetInt("Control", 2);
        bmove.SetActive(true);
        Steer.SetActive(false);
    }

    public void Steering() {
        PlayerPrefs.SetInt("Control", 1);
        Steer.SetActive(true);
        bmove.SetActive(false);
    }

    public void Exit() {
        Application.Quit();
    }

    public void NotExit() {
        exitDialogue.SetActive(false);
    }
    public void Play()
    {
        AdmobScript.instance.showInterstitial();
        Loading.SetActive(true);
        StartCoroutine(LetsPlay());
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which Unity also raises for the Android back key, only opens the dialogue;
        // quitting happens through Exit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitDialogue.SetActive(true);
        }
    }

    IEnumerator LetsPlay()
    {
        // Scaled wait, so it depends on the timeScale reset in Start.
        yield return new WaitForSeconds(1.5f);
        Level.SetActive(true);
        Menu.SetActive(false);
        Loading.SetActive(false);
        StopCoroutine(LetsPlay());
    }

    public void ButtonClick(AudioSource b_audio)
    {
        b_audio.Play();
    }
}
