/*
 * Runs a gameplay scene. On start it reads the chosen level from PlayerPrefs and turns on that
 * level's environment, camera, car and bar objects, then starts the music. Every frame GamePlay
 * compares the static counters in LevelComplete with a per-level target; when a target is met it
 * shows fireworks and ends the level, in two levels only after a 12-second delay. Both the finish
 * and fail paths set GameOver, write the outcome to PlayerPrefs under GameOver and load the
 * GameOver scene three seconds later. Other components reach it through the static instance set in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GameManager : MonoBehaviour
{
    public AudioSource audio;

    public GameObject[] environment;
    public GameObject[] cameraPosition;
    public GameObject[] car;
    public GameObject[] levels;
    public GameObject[] bars;

    public GameObject[] trafficCars;

    public GameObject rccCanvas;

    public bool isPressed;
    public bool GamePause;
    public bool GameOver;

    public GameObject pausepannel;
    public GameObject Loading;

    public GameObject level1BrakePosition;
    public GameObject canvasBrake;

    public GameObject[] turnButtons;
    public GameObject[] fireWorks;

    /// <summary>
    /// Set in Awake, so callers from Start onward get the current scene's manager; each new
    /// GameManager overwrites it.
    /// </summary>
    public static GameManager instance;

    /// <summary>
    /// One-based level read from PlayerPrefs. Code indexes arrays with levelNum-1, so level 1 uses
    /// element 0.
    /// </summary>
    [HideInInspector]
    public int levelNum;

	public GameObject selectedcar;

	void Awake () {
        AdmobScript.Hidee();
        AdmobScript.BannerTC();
        instance = this;
       
  		// These counters are static and outlive scene loads, so they are zeroed here before
  		// GamePlay starts comparing them.
  		LevelComplete.number = 0;
		LevelComplete.level_Four_Number = 0;
		LevelComplete.level_Five_Number = 0;
		LevelComplete.level_Six_Number = 0;
		LevelComplete.level_Seven_Number = 0;
		
	}

    void Start() {
        StartInitializer();
	}

    void Update(){
		GamePlay();
	}

	public void GamePlay () {		
		// Once GameOver is set, these checks stop, so the branches that call LevelCompleteGame
		// directly run it only once.
		if (!GameOver) {			
			// Zero-based levels 0 to 2 finish when LevelComplete.number is exactly 16; levels 7 to
			// 9 further down need 22.
			if(levelNum-1 == 0 || levelNum-1 == 1 || levelNum-1 == 2){
				if (LevelComplete.number == 16) {
					fireWorks [0].SetActive (true);
					fireWorks [1].SetActive (true);
					LevelCompleteGame ();
				}
			}

			else if (levelNum-1 == 3 || levelNum-1 == 10){
				if (LevelComplete.level_Four_Number == 3) {
					fireWorks [0].SetActive (true);
					fireWorks [1].SetActive (true);
					LevelCompleteGame ();
				}
			}

            else if (levelNum-1 == 4 || levelNum-1 == 11) {
                // The >= 1 test means a single increment of level_Five_Number finishes level 4 or
                // 11.
                if (LevelComplete.level_Five_Number >= 1) {
                    fireWorks [0].SetActive (true);
                    fireWorks [1].SetActive (true);
                    LevelCompleteGame ();
                }
            }

			else if (levelNum-1 == 5 || levelNum-1 == 12) {
				if (LevelComplete.level_Six_Number >= 1) {
					fireWorks [0].SetActive (true);
					fireWorks [1].SetActive (true);
					LevelCompleteGame ();
				}
			}

			else if (levelNum-1 == 6) {
				// Level 6 reads the same counter as levels 5 and 12. Instead of finishing at once,
				// it enables a traffic car and rccCanvas and ends through WaitLevelEnd.
				if (LevelComplete.level_Six_Number >= 1) {
					trafficCars [0].SetActive (true);
					rccCanvas.SetActive (true);
					fireWorks [0].SetActive (true);
					fireWorks [1].SetActive (true);
					StartCoroutine (WaitLevelEnd ());
				}
			}

			else if(levelNum-1 == 7 || levelNum-1 == 8 || levelNum-1 == 9){
				if(LevelComplete.number == 22){
					fireWorks[0].SetActive(true);
					fireWorks[1].SetActive(true);
					LevelCompleteGame ();	
				}
			}
			else if(levelNum-1 == 13){
				if (LevelComplete.level_Seven_Number >= 1) {
					trafficCars [1].SetActive (true);
					rccCanvas.SetActive (true);
					fireWorks [0].SetActive (true);
					fireWorks [1].SetActive (true);
					StartCoroutine (WaitLevelEnd ());
				}
			}
			Debug.Log ("LEVEL 1: " + LevelComplete.level_Seven_Number);

		}
	}

	/// <summary>
	/// Slows time to half speed. Complete waits in scaled time, so its 3 seconds last about 6 real
	/// seconds at timeScale 0.5.
	/// </summary>
	public void LevelCompleteGame () {
        GameOver = true;

        Time.timeScale = 0.5f;
        // GameOverScript reads this string to choose which result panel to show.
        PlayerPrefs.SetString("GameOver", "Completed");
        StartCoroutine(Complete());

    }

    public void LevelFailedGame() {
        GameOver = true;
        // The failed path keeps normal speed, so the wait in Complete is 3 real seconds; DeadZone
        // falls also report TimeUp.
        Time.timeScale = 1f;
		PlayerPrefs.SetString ("GameOver", "TimeUp");
        StartCoroutine(Complete());
    }

    IEnumerator Complete() {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("GameOver");
    }

    public void Pause_Fun() {
        // A tiny timeScale rather than zero nearly freezes play. Resume_Fun, Menu_Fun and
        // Restart_Fun restore it to 1.
        Time.timeScale = 0.0003f;
        GamePause = true;
        UnityAdsHelper.ShowAd();
        pausepannel.SetActive(true);
    }

    public void Menu_Fun() {
        // Reset before waiting, because MenuWait uses scaled time and would barely advance at the
        // paused scale.
        Time.timeScale = 1f;
        Loading.SetActive(true);
        StartCoroutine(MenuWait());
    }

    IEnumerator MenuWait() {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Menu");
    }
    public void Resume_Fun() {
        GamePause = false;
        Time.timeScale = 1f;
        pausepannel.SetActive(false);
    }

    public void Restart_Fun() {
        AdmobScript.instance.showInterstitial();
        // Restored before RestartWait for the same reason, since its two-second wait is scaled.
        Time.timeScale = 1f;
        pausepannel.SetActive(false);
        Loading.SetActive(true);
        StartCoroutine(RestartWait());
    }

    IEnumerator RestartWait()
    {
        yield return new WaitForSeconds(2);
        Loading.SetActive(false);
        SceneManager.LoadScene("GamePlay");
    }

    void StartInitializer() {

        // A timeScale below 1 carried over from an earlier scene is restored to normal.
        if (Time.timeScale < 1) {
            Time.timeScale = 1f;
        }
        // LevelScript.LoadLevel and GameOverScript's Next write this key before loading the scene.
        levelNum = PlayerPrefs.GetInt("Level");
		// Zero-based levels 0 and 7 hide both turn buttons and move the brake control to
		// level1BrakePosition.
		if(levelNum-1 == 0 || levelNum-1 == 7){
			turnButtons[0].SetActive(false);
			turnButtons[1].SetActive(false);
            canvasBrake.transform.position = level1BrakePosition.transform.position;
		}

        // Zero-based levels 0 to 6 use the first environment and 7 to 13 the second; any other
        // value enables neither.
        switch (levelNum-1) {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                environment[0].SetActive(true);
                break;
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
                environment[1].SetActive(true);
                break;
        }

        // Plays only if the source is not already playing, so music that started on its own is not
        // restarted.
        if (!audio.isPlaying) {
            audio.Play();
        }
        SetLevels(levelNum-1);
    }
    /// <summary>
    /// The parameter is the zero-based index and hides the levelNum field. Every level object is
    /// hidden first so that only the chosen one is active. For cameraPosition, car and bars, only
    /// the chosen entry is switched on; the others stay as the scene has them.
    /// </summary>
    private void SetLevels(int levelNum){
        for( int i = 0;i < levels.Length;i++){
            levels[i].SetActive(false);
        }

        cameraPosition[levelNum].SetActive(true);
        levels[levelNum].SetActive(true);
        car[levelNum].SetActive(true);
        bars[levelNum].SetActive(true);

    }
    /// <summary>
    /// Lets a UI button play the sound passed as its argument.
    /// </summary>
    public void ButtonClick(AudioSource b_audio) {
        b_audio.Play();
    }

    IEnumerator WaitLevelEnd() {
        // Scaled wait: at normal speed, 12 seconds pass before LevelCompleteGame runs.
        yield return new WaitForSeconds(12);
        LevelCompleteGame ();
    }
}
