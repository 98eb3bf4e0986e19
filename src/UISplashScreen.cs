using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISplashScreen : MonoBehaviour {


	// Use this for initialization
	void Awake () {

	}

	void Start () {
		StartCoroutine (NextScene (2f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Waits waitTime scaled seconds, 2 when started from Start, then loads MainMenu by name.
	/// </summary>
	IEnumerator NextScene (float waitTime) {
		Debug.Log ("I am in this method");
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel ("MainMenu");
	}
}
