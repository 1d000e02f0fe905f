/*
 * Locks the screen to landscape on start, then loads the Menu scene after a five-second scaled
 * wait, so the splash shows for five seconds at normal speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {



	// Use this for initialization
	void Start ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        StartCoroutine(splash());
	}

    IEnumerator splash()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene("Menu");
        StopCoroutine(splash());
    }
}
