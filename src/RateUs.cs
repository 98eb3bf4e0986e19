using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Opens this game's store page outside the app.
	/// </summary>
	public void rateUs() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.ninja.runner");
	}
}
