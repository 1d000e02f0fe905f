/*
 * Schedules objects tagged Stones to be removed four seconds after they start; objects with any
 * other tag are left alone.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	void Start () {
		if (gameObject.tag == "Stones") {
			Invoke("DestroyStone",4);
		}
	}
	
	// Destroy stone after 4 sec...
	void DestroyStone () {
		Destroy(gameObject);
	}
}
