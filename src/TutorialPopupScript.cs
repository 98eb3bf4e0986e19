/*
 * Runs the tutorial as a chain of coroutines. Each one waits four seconds, shows the next panel,
 * pauses by setting Time.timeScale to 0 and starts the next wait. Because WaitForSeconds counts
 * scaled time, that next wait only advances once an OK button resumes the game. Each OK handler
 * hides its panel and starts wait5, which resumes after one real-time second. The chain ends with
 * the enemy panel; readyToPlay, reached from an arrow kill, shows the final panel. Its OK stores
 * tutorialCheck and loads scene 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialPopupScript : MonoBehaviour {

	public GameObject MoveRightPanel;
	public GameObject MoveLeftPanel;
	public GameObject JumpPanel;
	public GameObject rollOverPanel;
	public GameObject readyToPlayPanel;
	public GameObject enemyKillPanel;
	public static TutorialPopupScript tps;


	int tutorialCheckNum = 1;

	int delay = 3;
	int delay2 = 8;

	int checkPopupNum = 1;
	Camera mainCam;

	// Use this for initialization
	void Start () {
		if (tps == null) {
			tps = this;
		}
		SoundManager.instance.background2D.enabled = true;
        mainCam = Camera.main;
        tutorial ();
	}

	// Update is called once per frame
	void Update ()
	{
        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            // In the scene named Tutorial, this pins the camera height to 132 every frame,
            // overriding any other change to y.
            mainCam.transform.position = new Vector3(mainCam.transform.position.x, 132, mainCam.transform.position.z);
            Debug.Log(mainCam);
        }
		
	}

	void tutorial () {

		StartCoroutine (wait());
	}

	IEnumerator wait() {
		yield return new WaitForSeconds (4);
		MoveRightPanel.SetActive (true);

		PauseGame ();
		StartCoroutine (wait1 ());
	}
	IEnumerator wait1() {
		yield return new WaitForSeconds (4);
		MoveLeftPanel.SetActive (true);

		PauseGame ();
		StartCoroutine (wait2 ());
	}
	IEnumerator wait2() {
		yield return new WaitForSeconds (4);
		JumpPanel.SetActive (true);

		PauseGame ();
		StartCoroutine (wait3 ());
	}
	IEnumerator wait3() {
		yield return new WaitForSeconds (4);
		rollOverPanel.SetActive (true);

		PauseGame ();
		StartCoroutine (waitEnemy ());
	}
	IEnumerator waitEnemy() {
		yield return new WaitForSeconds (4);
		enemyKillPanel.SetActive (true);

		PauseGame ();
	}

	public void readyToPlay () {
		StartCoroutine (wait4 ());
	}

	public IEnumerator wait4 () {
		yield return new WaitForSeconds (1);
		readyToPlayPanel.SetActive (true);

		PauseGame ();
	}

	IEnumerator wait5 ()
	{
		// WaitForSeconds would never finish while timeScale is 0, so this loop counts unscaled
		// real time. The game stays paused for one second after a panel closes.
		float ResumeTime = Time.realtimeSinceStartup + 1;
		while (Time.realtimeSinceStartup < ResumeTime)
			yield return null;

		ResumeGame ();
	}



	public void moveRightOK () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		MoveRightPanel.SetActive (false);

	}

	public void moveLeftOK () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		MoveLeftPanel.SetActive (false);
	}

	public void JumpOK () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		JumpPanel.SetActive (false);
	}

	public void rollOverOK () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		rollOverPanel.SetActive (false);

	}

	public void enemyOk () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		enemyKillPanel.SetActive (false);
	}

	public void readyToPlayOK () {
		checkPopupNum = checkPopupNum + 1;
		StartCoroutine (wait5());
		readyToPlayPanel.SetActive (false);

		PlayerPrefs.SetInt ("tutorialCheck", tutorialCheckNum);

		// The load ends wait5 with this object, so time resumes here.
		ResumeGame ();
		Application.LoadLevel (3);
	}

	public void PauseGame ()
	{
		Time.timeScale = 0;
	}

	public void ResumeGame ()
	{
		Time.timeScale = 1;
	}
}
