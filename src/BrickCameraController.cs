/*
 * Each frame, sets this object's x to the tracked car's x plus offSet and keeps its own y and z,
 * so the view follows the car along one axis only.
 */
using UnityEngine;

public class BrickCameraController : MonoBehaviour {

	public GameObject brickCarPlayer;
	public float offSet;
	
	void Update () {
		transform.position = new Vector3(brickCarPlayer.transform.position.x+offSet,transform.position.y,transform.position.z);
	}

}
