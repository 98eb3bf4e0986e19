/*
 * Keeps this object at a fixed x and y chosen by its tag ("Target" at 0.4, "Target2" at -1.5),
 * matching erikaPlayer's z every frame.
 */
using UnityEngine;

public class FollowPlayerScript : MonoBehaviour
{
    public GameObject erikaPlayer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.tag == "Target")
        {
            gameObject.transform.position = new Vector3(1.1f, 0.4f, erikaPlayer.transform.position.z);
        }
        else if (gameObject.transform.tag == "Target2")
        {
            gameObject.transform.position = new Vector3(1.1f, -1.5f, erikaPlayer.transform.position.z);
        }
        // Left-side shooting on CameraController.cam overrides x to 5.3 after 1.1 was set this
        // frame; objects with other tags never move.
        if (CameraController.cam.shootCameraLeftSide)
        {
            if (gameObject.transform.tag == "Target")
            {
                gameObject.transform.position = new Vector3(5.3f, 0.4f, erikaPlayer.transform.position.z);
            }
            else if (gameObject.transform.tag == "Target2")
            {
                gameObject.transform.position = new Vector3(5.3f, -1.5f, erikaPlayer.transform.position.z);
            }
        }
    }
}
