/*
 * Positions a camera relative to the object tagged "Player" and switches it between a follow view
 * and side shooting views. Start registers the first instance as the static cam, disables the
 * shared background music in build index 3, and places the camera 2.7 units above and about 3.97
 * units behind the player. Each Update follows the player's z in normal mode; in side modes it
 * jumps to a fixed x one unit ahead of the player and slows the player's Animator. Public methods
 * called from elsewhere set the flags and fixed poses that Update reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraControllerTutorial : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to run Start; later instances leave it unchanged.
    /// </summary>
    public static CameraControllerTutorial cam;
    /// <summary>
    /// Set through ChangeValueVariableLeft; if both side flags are true, the left x wins because it
    /// is checked first.
    /// </summary>
    public bool shootCameraLeftSide;
    public bool shootCameraRightSide;
    bool changeCameraToPlayer;
    bool cameraAttached = true;
    /// <summary>
    /// When false, the next Update applies a one-time jump and then sets it back to true: x resets
    /// to 3.615623 in normal mode, or z moves back 6 units in side mode. CameraOnDead clears it.
    /// </summary>
    bool ContinuousUpdationInCamera_z_axis = true;

    // Use this for initialization
    public void Start()
    {
        if (cam == null)
        {
            cam = this;
        }

        // SoundManager.instance must already exist here.
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            SoundManager.instance.background2D.enabled = false;
        }
        GameObject playerERika = GameObject.FindGameObjectWithTag("Player");

        Vector3 posOfPlayer = playerERika.transform.position;
        // Example: a player at (3, 0, 10) puts the camera at (3, 2.7, 6.02908).
        gameObject.transform.position = new Vector3(posOfPlayer.x, posOfPlayer.y + 2.7f, posOfPlayer.z - 3.97092f);
    }

    private void Update()
    {
        if (cameraAttached && !shootCameraLeftSide && cameraAttached && !shootCameraRightSide)
        {
            if (ContinuousUpdationInCamera_z_axis)
            {
                GameObject playerERika = GameObject.FindGameObjectWithTag("Player");
                Vector3 posOfPlayer = playerERika.transform.position;
                // Only z follows the player, so x and y keep whatever the line and jump methods
                // last set.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, posOfPlayer.z - 3.97092f);
            }
            else if(!ContinuousUpdationInCamera_z_axis)
            {
                gameObject.transform.position = new Vector3(3.615623f, gameObject.transform.position.y, gameObject.transform.position.z);
                ContinuousUpdationInCamera_z_axis = true;
            }
        }

        else if (cameraAttached && shootCameraLeftSide || cameraAttached && shootCameraRightSide)
        {
            if (ContinuousUpdationInCamera_z_axis)
            {
                GameObject playerERika = GameObject.FindGameObjectWithTag("Player");
                Vector3 positionOfPlayer = playerERika.transform.position;
                if (shootCameraLeftSide)
                {
                    // Example: with the player at z 20, the camera moves to (7.41, y, 21).
                    gameObject.transform.position = new Vector3(7.41f, gameObject.transform.position.y, positionOfPlayer.z + 1f);
                }
                else if (shootCameraRightSide)
                {
                    gameObject.transform.position = new Vector3(0f, gameObject.transform.position.y, positionOfPlayer.z + 1f);
                }
                // The Animator is set to 0.45 every frame while in side mode;
                // ChangeLineCameraPosition puts it back to 1.
                Animator anim = playerERika.GetComponent<Animator>();
                anim.speed = 0.45f;
            }
            else if (!ContinuousUpdationInCamera_z_axis)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 6f);
                ContinuousUpdationInCamera_z_axis = true;
            }   
        }

        // Runs after the mode branch, so in the same frame it overrides the y and z set there.
        if (changeCameraToPlayer)
        {
            GameObject playerERika = GameObject.FindGameObjectWithTag("Player");
            Vector3 posOfPlayer = playerERika.transform.position;
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, posOfPlayer.y + 2.7f, posOfPlayer.z - 3.97092f);
        }
        //APPLIED TO SHOOT CAMERA GAME SCENE
        if (!cameraAttached)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }

    public void ChangeLineCameraPosition(float valueXaxis)
    {
        GameObject playerERika = GameObject.FindGameObjectWithTag("Player");
        // Translate moves in local space, so with a rotated camera the move is not along world x.
        gameObject.transform.Translate(valueXaxis, 0, 0);
        Animator anim = playerERika.GetComponent<Animator>();
        anim.speed = 1;
    }

    public void JumpUpCameraPosition(float valueYaxis)
    {
        gameObject.transform.Translate(0f, valueYaxis, 0f);
    }
    public void JumpDownCameraPosition(float valueYaxis)
    {
        gameObject.transform.Translate(0f, valueYaxis, 0f);
    }

    public void ChangeShootCameraPositionLeft()
    {
        // Pairs a fixed position with a yaw of -90 degrees and keeps the current z.
        gameObject.transform.position = new Vector3(4.7f, 1.51f, gameObject.transform.position.z);
        gameObject.transform.eulerAngles = new Vector3(0, -90f, 0f);
    }
    public void ChangeShootCameraPositionRight()
    {
        gameObject.transform.position = new Vector3(2.66f, 1.51f, gameObject.transform.position.z);
        gameObject.transform.eulerAngles = new Vector3(0, 90, 0f);
    }

    public void ChangeShootCameraPositionToNormal()
    {
        gameObject.transform.position = new Vector3(3.615623f, 2.824371f, gameObject.transform.position.z);
        gameObject.transform.eulerAngles = new Vector3(15.26f, 0, 0);
    }

    public void DetachCamera()
    {
        cameraAttached = true;
    }

    public void ChangeValueVariableLeft(bool state)
    {
        shootCameraLeftSide = state;
    }

    public void ChangeValueVariableRight(bool state)
    {
        shootCameraRightSide = state;
    }
    public void ChangeCameraToPlayerTrue()
    {
        changeCameraToPlayer = true;
    }
    public void ChangeCameraToPlayerFalse()
    {
        changeCameraToPlayer = false;
    }
    public void CameraOnDead()
    {
        ContinuousUpdationInCamera_z_axis = false;
    }
    public void ChangeCameraAttached()
    {
        // The camera returns to the normal pose only when neither side flag is set.
        if (shootCameraLeftSide || shootCameraRightSide)
        {
            return;
        }
        ChangeShootCameraPositionToNormal();
    }
    public void ChangeCameraAttachedValue(bool State)//via animator
    {
        cameraAttached = State;
    }

}//public class CameraControllerTutorial : MonoBehaviour
