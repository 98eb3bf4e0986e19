/*
 * Spins a thrown axe and moves it each frame toward the object tagged Target, then destroys it on
 * its first collision. If the collider hit is tagged Player, the Player-tagged object gets
 * PlayerDeath and the main camera gets ChangeCameraAttached through SendMessage.
 */
using UnityEngine;

public class AxeScript : MonoBehaviour {

	float axeSpeed;
    public GameObject player;
    public GameObject player2;
    public GameObject mainCamera;
    public GameObject erika;

    Vector3 playerPosition;



    Vector3 axeTargetPosition;

	int value;

    bool isDestroyed;

	// Use this for initialization
	void Start () {

		value = Random.Range(0, 2);

		axeSpeed = 0.3f;

		transform.eulerAngles = new Vector3(0, -96 , 0);
        player = GameObject.FindGameObjectWithTag("Target");
        player2 = GameObject.FindGameObjectWithTag("Target2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        erika = GameObject.FindGameObjectWithTag("Player");

        Debug.Log(gameObject.name);

    }
	
	// Update is called once per frame
	void Update () {

		transform.Rotate (10, 0, 0);

		// MoveTowards steps at most axeSpeed (0.3) units per frame and stops on the target instead
		// of overshooting it.
		transform.position = Vector3.MoveTowards(transform.position, player.transform.position, axeSpeed);
    }

	void OnCollisionEnter(Collision collision)
	{
        // Destroy only takes effect at the end of the frame, so this flag stops later collisions
        // in the same step from running again.
        if (isDestroyed)
        {
            return;
        }

        Debug.Log(collision.gameObject.name);

        if (collision.collider.tag == "Player")
        {
            erika.SendMessage("PlayerDeath");
            mainCamera.SendMessage("ChangeCameraAttached");
        }

        isDestroyed = true;
        value = Random.Range(0, 2);
        Destroy(gameObject);

        Debug.Log("value is : " + value);
    }
}
