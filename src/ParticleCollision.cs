/*
 * Reacts to the player and to particles hitting level props, with the effect chosen by this
 * object's own tag. Player contact plays an animation or hides or disables the object. When a
 * LevelComplete component is attached, contact also raises the static counter that GameManager
 * watches. A particle hit on a hidden mesh restores it after half a second; on objects tagged 2631
 * it swaps in lvl3obj and counts toward LevelComplete.number.
 */
using UnityEngine;
using System.Collections;

public class ParticleCollision : MonoBehaviour {

	public GameObject lvl3obj;
	private Animator animator;
	private GameObject lvl5Particle;

	void Start () {
		animator = GetComponent<Animator> ();
		if(tag == "lvl5cement"){
			// Only lvl5cement objects read a first child; it is the particle object turned on at
			// contact.
			lvl5Particle = transform.GetChild(0).gameObject;
		}
	}

	void OnTriggerEnter (Collider coll) {
		
		if (coll.gameObject.tag == "Player" && tag == "Untagged") {
			animator.SetTrigger("Down");
		}

		if (coll.gameObject.tag == "Player" && tag == "lvl5cement") {
			animator.SetBool("lvl5cement",true);
			lvl5Particle.SetActive(true);
			// The component serves only as a marker here, since the counter it guards is static.
			if(GetComponent<LevelComplete>()){
				LevelComplete.level_Five_Number = LevelComplete.level_Five_Number + 1;
				Debug.Log("LVL5: " + LevelComplete.level_Five_Number);
			}
		}

		if (coll.gameObject.tag == "Player" && tag == "266") {
			gameObject.GetComponent<MeshRenderer>().enabled = false;
		}

		if (coll.gameObject.tag == "Player" && tag == "267") {
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			if(GetComponent<LevelComplete>()){
				LevelComplete.level_Six_Number = LevelComplete.level_Six_Number + 1;
			}
		}
		// Tag 268 raises both level_Seven_Number and level_Six_Number, so it meets the targets
		// GameManager checks for levels 5, 6, 12 and 13.
		if (coll.gameObject.tag == "Player" && tag == "268") {
			gameObject.SetActive(false);
			if(GetComponent<LevelComplete>()){
				LevelComplete.level_Seven_Number = LevelComplete.level_Seven_Number + 1;
				Debug.Log("Level Seven:" + LevelComplete.level_Seven_Number);
				LevelComplete.level_Six_Number = LevelComplete.level_Six_Number + 1;
			}
		}
	}

	void OnParticleCollision ()
	{
		// The mesh is hidden by a 266 or 267 player contact; Wait shows it again and fires the Up
		// trigger.
		if (GetComponent<MeshRenderer>().enabled == false) {
			StartCoroutine(Wait());
		}

		if(gameObject.tag == "2631"){
			gameObject.SetActive(false);
			if(lvl3obj){
				lvl3obj.SetActive(true);
				// Counted only when lvl3obj is set; GameManager needs 16 of these for levels 0 to
				// 2 and 22 for levels 7 to 9.
				LevelComplete.number = LevelComplete.number +1;
			}
		}
	}

	IEnumerator Wait () {
		yield return new WaitForSeconds(0.5f);
		GetComponent<MeshRenderer>().enabled = true;
		animator.SetTrigger("Up");
	}

}
