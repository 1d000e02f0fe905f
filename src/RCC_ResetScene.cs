using UnityEngine;
using UnityEngine.SceneManagement;

public class RCC_ResetScene : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.R)){

			// Pressing R reloads the active scene by its build index.
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

		}

	}

}
