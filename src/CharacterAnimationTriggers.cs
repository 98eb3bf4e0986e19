/*
 * Reacts to the tags of triggers the character passes through, and drives the camera, a canvas,
 * the character's animator and its other components through SendMessage. Left and right enter
 * triggers switch into shooting mode, with the Mirror flag picking the side. Exit triggers leave
 * shooting mode and put the animator speed back to 1. Jump and stair triggers toggle status flags.
 * counter counts the shooting-mode entries, and on each right entry it picks the single enemy in
 * enemyList that stays active.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimationTriggers : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject canvas;

	public List<GameObject> enemyList;
	public int counter;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "ShootLeftTrigger_EnterMode") {
			mainCamera.SendMessage("ChangeValueVariableLeft", true);
			canvas.SetActive (true);
			mainCamera.SendMessage("ChangeShootCameraPositionLeft");

			counter++;
			GetComponent<Animator> ().SetBool ("Mirror", false);
			// SendMessage on this GameObject reaches every component on it that has
			// Changing_ShootingMode. Left entries only advance counter and enable no enemy.
			SendMessage ("Changing_ShootingMode", true);
		} else if (other.tag == "ShootLeftTrigger_ExitMode") {
			mainCamera.SendMessage("ChangeValueVariableLeft", false);
			canvas.SetActive (true);
			GetComponent<Animator> ().speed = 1;
			SendMessage ("Changing_ShootingMode", false);
			mainCamera.SendMessage("ChangeShootCameraPositionToNormal");
		}

		if (other.tag == "ShootRightTrigger_EnterMode") {
			mainCamera.SendMessage("ChangeValueVariableRight", true);
			canvas.SetActive (true);
			mainCamera.SendMessage("ChangeShootCameraPositionRight");

			// counter is read before the increment. After one earlier left entry it is 1, so
			// enemyList[1] is enabled and the others are disabled.
			DisablingEnablingScript (counter);
			counter++;
			GetComponent<Animator> ().SetBool ("Mirror", true);
			SendMessage ("Changing_ShootingMode", true);
		} else if (other.tag == "ShootRightTrigger_ExitMode") {
			mainCamera.SendMessage("ChangeValueVariableRight", false);
			canvas.SetActive (true);
			GetComponent<Animator> ().speed = 1;
			SendMessage ("Changing_ShootingMode", false);
			mainCamera.SendMessage("ChangeShootCameraPositionToNormal");
		}

		if (other.tag == "jump_over_trigger_enter") {
			SendMessage ("Changing_jumpOverTriggerStatus", true);
		} else if (other.tag == "jump_over_trigger_exit") {
			SendMessage ("Changing_jumpOverTriggerStatus", false);
		}

		if (other.tag == "stair_running_trigger_enter") {
			GetComponent<Animator> ().SetBool ("StairsRunning", true);
			mainCamera.SendMessage("ChangeCameraToPlayerTrue");
		} else if (other.tag == "stair_running_trigger_exit") {
			GetComponent<Animator> ().SetBool ("StairsRunning", false);
			mainCamera.SendMessage("ChangeCameraToPlayerFalse");
		}
	}

	public void DisablingEnablingScript(int excluder) {
		// Only the enemy at excluder is enabled; an index past the list leaves all disabled.
		for (int i = 0; i < enemyList.Count; i++) {
			enemyList [i].SetActive (i == excluder);
		}
	}
}
