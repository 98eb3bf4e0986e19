/*
 * Placed on named trigger objects. When a Player-tagged collider enters, the trigger's own name
 * decides which entry of its enemy list reacts. Attack triggers 0 to 6 raise that enemy's
 * EnemyThrow flag for two seconds through a coroutine and switch off their own collider. The
 * running trigger starts enemy 1 running at half animator speed and then deactivates itself. The
 * names are compared exactly, so a renamed trigger does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAnimationTriggers : MonoBehaviour {

	public static int enemyKilledScore = 0;
	public List<GameObject> enemy;
	
	void Start () {
		
	}

	void OnTriggerEnter(Collider other) {

		Debug.Log (name);

		if(other.tag == "Player" && name == "EnemyAttackTrigger_0") {
			StartCoroutine (EnablingDisabling_EnemyThrow (0));
			// Switching off the trigger's collider lets each trigger fire only once; the object stays
			// active so that the coroutine started on it can clear EnemyThrow.
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_1") {
			StartCoroutine (EnablingDisabling_EnemyThrow (1));
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_2") {
			// Trigger 2 also sets enemy 2's animator speed back to 1 before the throw.
			enemy[2].GetComponent<Animator> ().speed = 1;
			StartCoroutine (EnablingDisabling_EnemyThrow (2));
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_3") {
			StartCoroutine (EnablingDisabling_EnemyThrow (3));
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_4") {
			StartCoroutine (EnablingDisabling_EnemyThrow (4));
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_5") {
			StartCoroutine (EnablingDisabling_EnemyThrow (5));
			GetComponent<Collider> ().enabled = false;
		}
		if(other.tag == "Player" && name == "EnemyAttackTrigger_6") {
			StartCoroutine (EnablingDisabling_EnemyThrow (6));
			GetComponent<Collider> ().enabled = false;
		}


		if(other.tag == "Player" && name == "EnemyRunningTrigger_1") {
			enemy[1].GetComponent<Animator> ().SetBool ("EnemyRunning", true);
			enemy[1].GetComponent<Animator> ().speed = 0.5f;
			// Deactivating the whole object is possible here because no coroutine has to keep
			// running on it.
			gameObject.SetActive (false);
		}
	}

	//JUST A CALL METHOD TO SHOW ANIMATIONS
	private IEnumerator EnablingDisabling_EnemyThrow(int enemy_number) {
		enemy [enemy_number].GetComponent<Animator> ().SetBool ("EnemyThrow", true);
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the flag stays set until
		// time resumes.
		yield return new WaitForSeconds (2f);
		enemy [enemy_number].GetComponent<Animator> ().SetBool ("EnemyThrow", false);
	}
}
