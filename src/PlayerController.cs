/*
 * Gives the player car special behaviour based on its tag. A Throwcar parents a mud effect to
 * throwPointMud and throws a random stone prefab every second until the level's
 * LevelComplete.number target is met. A cementcar entering an unused cement point is pinned above
 * it, switches to the fixed camera, and two seconds later starts the cement animation.
 * EnableCementParticle, DisableCementParticle and ResetCementCarAnimations are not called within
 * this class; they turn the pouring effects on and off and hand control back.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {

	public GameObject rccCamera;
	public GameObject camera;

	public GameObject particleMudRoad;
	public Transform throwPointMud;

	public GameObject[] stonesToEmitt;

	public Animator cementAnimator;

	public float forceSpeed;

	private GameObject cementParticle;

	public GameObject cementCarBack;

	private GameObject cementAnimated;

	private GameObject cementPoint;

	private bool isOver;
	private bool isCementCar;

	/// <summary>
	/// The car's height above the cement point when it entered, kept while the car is pinned.
	/// </summary>
	private float distanceY;

	void Start () {
		if(gameObject.tag == "Throwcar"){
			GameObject clone = Instantiate(particleMudRoad, throwPointMud.position, Quaternion.identity) as GameObject;
			// Parenting makes the mud effect follow the throw point.
			clone.transform.parent = throwPointMud;
			clone.transform.localRotation = Quaternion.Euler(0,0,0);
			// First throw after 0.5 seconds, then one every second until CancelInvoke.
			InvokeRepeating("StoneEmitter",0.5f,1f);
		}

		if(tag == "cementcar"){
			cementParticle = transform.GetChild(0).gameObject;
		}
	}
	


	void StoneEmitter () {
		// Integer Range excludes the upper bound, so any element can be picked; with an empty
		// array it returns 0 and the Length check skips the throw.
		int randomIndex = Random.Range(0,stonesToEmitt.Length);

		if(stonesToEmitt.Length > 0 && stonesToEmitt[randomIndex]){
			GameObject stone = Instantiate(stonesToEmitt[randomIndex],throwPointMud.position,Quaternion.identity) as GameObject;
			// Aims along the throw point's forward direction with 0.2 added to y for an upward
			// arc, scaled by forceSpeed.
			stone.GetComponent<Rigidbody>().AddForce( ( throwPointMud.forward + new Vector3(0,0.2f,0) ) * forceSpeed,ForceMode.Force);
		}
	}

	void Update(){

		if (isOver) {
			// Re-applied every frame together with FreezeAll, so physics cannot move the car off
			// the point while isOver holds.
			transform.position = cementPoint.transform.position + new Vector3 (0,distanceY, 0);
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

			if (cementCarBack && isCementCar) {
				// Lerping by 0.01 removes 1% of the remaining scale each frame, so 1 becomes 0.99
				// and then 0.9801; the shrink speed depends on frame rate.
				cementCarBack.transform.localScale = new Vector3 (Mathf.Lerp (cementCarBack.transform.localScale.x, 0, 0.01f), Mathf.Lerp (cementCarBack.transform.localScale.y, 0, 0.01f), Mathf.Lerp (cementCarBack.transform.localScale.z, 0, 0.01f));
			}
		}

		// Same targets as GameManager.GamePlay. The activeInHierarchy check makes the stop run
		// only once.
		if(GameManager.instance.levelNum-1 == 0 || GameManager.instance.levelNum-1 == 1 || GameManager.instance.levelNum-1 == 2){
			if (LevelComplete.number == 16) {
				if (throwPointMud.gameObject.activeInHierarchy) {
					throwPointMud.gameObject.SetActive (false);  
					CancelInvoke ("StoneEmitter");
				}

			}
		}

		else if(GameManager.instance.levelNum-1 == 7 || GameManager.instance.levelNum-1 == 8 || GameManager.instance.levelNum-1 == 9){			
			if (LevelComplete.number == 22) {
				if (throwPointMud.gameObject.activeInHierarchy) {
					throwPointMud.gameObject.SetActive (false);  
					CancelInvoke ("StoneEmitter");
				}

			}
		}
	}

	void OnTriggerEnter (Collider collider) {
		// hasFinish makes each cement point usable once; every cementpoint must carry a
		// CementTrigger.
		if (gameObject.tag == "cementcar" && collider.gameObject.tag == "cementpoint" && !collider.GetComponent<CementTrigger>().hasFinish) {
			cementPoint = collider.gameObject;
			distanceY = transform.position.y - collider.transform.position.y;

						
			// The car is pinned and the cameras swapped only when both cameras are assigned.
			if(camera && rccCamera){				
				isOver = true;
				rccCamera.SetActive (false);
				camera.SetActive (true);			
			}
			collider.GetComponent<CementTrigger> ().hasFinish = true;
			// The point's first child is the cement object that EnableCementParticle shows later.
			cementAnimated = collider.transform.GetChild (0).gameObject;
			StartCoroutine (CementTrigger ());
		}
	}

	IEnumerator CementTrigger () {
		yield return new WaitForSeconds (2);
		cementAnimator.SetBool ("cement", true);
	}

	void ResetCementCarAnimations () {
		if(camera && rccCamera){								
			rccCamera.SetActive (true);
			camera.SetActive (false);			
		}
		cementAnimator.SetBool ("cement", false);
	}

	void EnableCementParticle () {
		cementParticle.SetActive (true);
		isCementCar = true;
		cementAnimated.SetActive (true);
	}

	void DisableCementParticle () {
		isOver = false;
		isCementCar = false;
		// Releases the Rigidbody that Update froze while the car was pinned.
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None ;
		cementParticle.SetActive (false);
	}
}
