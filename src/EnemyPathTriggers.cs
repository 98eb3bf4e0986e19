/*
 * Drives an enemy's own animator from the tags of path triggers it runs into. Jump and running
 * triggers swap those two flags. An attack trigger turns the enemy, stops both movement flags and
 * sets EnemyThrow for 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyPathTriggers : MonoBehaviour {

	public void OnTriggerEnter(Collider other) {

		if(other.tag == "EnemyJumpTrigger") {
			GetComponent<Animator> ().SetBool ("EnemyJump", true);
			GetComponent<Animator> ().SetBool ("EnemyRunning", false);
		}
		if(other.tag == "EnemyRunningTrigger") {
			GetComponent<Animator> ().SetBool ("EnemyRunning", true);
			GetComponent<Animator> ().SetBool ("EnemyJump", false);
		}
		if(other.tag == "EnemyAttackTrigger") {
			// The turn is relative, so each further attack trigger rotates the enemy another 85
			// degrees.
			transform.Rotate(0,-85,0);
			GetComponent<Animator> ().SetBool ("EnemyRunning", false);
			GetComponent<Animator> ().SetBool ("EnemyJump", false);
			StartCoroutine (EnablingDisabling_EnemyThrow ());
		}
	}

	//JUST A CALL METHOD TO SHOW ANIMATIONS
	private IEnumerator EnablingDisabling_EnemyThrow () {
		GetComponent<Animator> ().SetBool ("EnemyThrow", true);
		yield return new WaitForSeconds (0.2f);
		GetComponent<Animator> ().SetBool ("EnemyThrow", false);
	}
}
