using UnityEngine;
using UnityEngine.UI;

public class MoreApps : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Opens the developer's store listing outside the app.
	/// </summary>
	public void moreApps() {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
