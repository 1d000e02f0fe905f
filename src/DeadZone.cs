/*
 * A trigger volume that calls GameManager's level-failed path when an object tagged Player enters
 * it.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	private void OnTriggerEnter ( Collider coll ){
		if ( coll.gameObject.tag == "Player" ) {
            GameManager.instance.LevelFailedGame();
        }
	}
}
