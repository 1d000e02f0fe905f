/*
 * Holds one flag per cement point, which PlayerController sets the first time a cement car uses
 * the point so that later entries are ignored.
 */
using UnityEngine;

public class CementTrigger : MonoBehaviour {

	public bool hasFinish;
	
}
