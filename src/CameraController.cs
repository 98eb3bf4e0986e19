/*
 * Moves the camera to follow the object tagged Player. Start places it at a fixed offset above and
 * behind the player. Each frame, Update either follows the player's z at that offset or, when a
 * left or right shoot flag is set, pins x to a side value, sits just ahead of the player and slows
 * the player's animator. CameraOnDead clears the follow flag, so the next Update applies a
 * one-time jump and then re-enables following. Other scripts call the public members to flip these
 * flags or to set the fixed shoot poses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Shared reference held by the first instance to run Start.
    /// </summary>
    public static CameraController cam;
    public bool shootCameraLeftSide;
    public bool shootCameraRightSide;
    /// <summary>
    /// When true, Update also tracks the player's y and z after the branches above have run.
    /// </summary>
    bool changeCameraToPlayer;
    bool cameraAttached=true;
    /// <summary>
    /// False for a single frame after CameraOnDead. During that frame Update applies its one-time
    /// jump instead of following, then sets this back to true.
    /// </summary>
    bool ContinuousUpdationInCamera_z_axis = true;
    public void Start()
    {
        // Later instances leave the earlier reference in place.
        if (cam == null) { cam = this; }

        // Build index 3 is the scene RestartGameOnClick reloads. There, the background audio that
        // AdsInitialization switches on is turned off.
        if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            SoundManager.instance.background2D.enabled = false;
        }
        // FindGameObjectWithTag returns null when nothing is tagged Player, and the next line then
        // throws, so the scene needs a Player-tagged object.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Vector3 position = player.transform.position;
        // For example, a player at (3, 0, 10) puts the camera at (3, 2.7, 6.02908).
        this.gameObject.transform.position = new Vector3(position.x, position.y+2.7f, position.z-3.97092f);
    }
    void Update()
    {

        if (cameraAttached && !shootCameraLeftSide && cameraAttached && !shootCameraRightSide)
        {
            if (ContinuousUpdationInCamera_z_axis)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                Vector3 position = player.transform.position;
                // Only z follows the player, so x and y keep whatever the pose methods or Start
                // last set.
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, position.z-3.97092f);

            }

            else if (!ContinuousUpdationInCamera_z_axis)
            {
                // After death in normal mode, x snaps to the same value
                // ChangeShootCameraPositionToNormal uses, and following resumes on the next frame.
                this.gameObject.transform.position = new Vector3(3.615623f, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                ContinuousUpdationInCamera_z_axis = true;

            }

        }
        else if (cameraAttached && shootCameraLeftSide || cameraAttached && shootCameraRightSide)
        {
            if (ContinuousUpdationInCamera_z_axis)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                Vector3 position = player.transform.position;


                if (shootCameraLeftSide)
                {

                    // Left-side x is 7.41 and right-side x is 0, and in both the camera sits one
                    // unit ahead of the player in z.
                    this.gameObject.transform.position = new Vector3(7.41f, this.gameObject.transform.position.y, position.z + 1f);
                }
                else if (shootCameraRightSide)
                {
                    this.gameObject.transform.position = new Vector3(0f, this.gameObject.transform.position.y, position.z + 1f);

                }
                Animator anim = player.GetComponent<Animator>();
                // Slows the player's animation while a shoot side is active.
                // ChangeLineCameraPosition sets the speed back to 1.
                anim.speed = 0.45f;

            }

            else if (!ContinuousUpdationInCamera_z_axis)
            {
                // After death in shoot mode, the camera is pulled back 6 units in z once.
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - 6f);
                ContinuousUpdationInCamera_z_axis = true;

            }


        }


        if (changeCameraToPlayer)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            Vector3 position = player.transform.position;
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, position.y + 2.7f, position.z - 3.97092f);
        }
        if (!cameraAttached)
        {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);

        }

    }
    public void ChangeLineCameraPosition(float valueXaxis)
    {

        // Translate defaults to local space, so in the side poses rotated by ±90° this moves along
        // the camera's own x axis, not world x.
        this.gameObject.transform.Translate(valueXaxis, 0, 0);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Animator anim = player.GetComponent<Animator>();
        anim.speed = 1f;


    }

    public void JumpUpCameraPosition(float valueYaxis)
    {
        // The jump up and jump down methods both apply the value as given, so the caller's sign
        // decides the direction.
        this.gameObject.transform.Translate(0, valueYaxis, 0);
    }
    public void JumpDownCameraPosition(float valueYaxis)
    {
        this.gameObject.transform.Translate(0, valueYaxis, 0);

    }
    public void ChangeShootCameraPositionLeft()
    {
        this.gameObject.transform.position = new Vector3(4.7f, 1.51f, this.gameObject.transform.position.z);
        // A yaw of -90° turns the camera to look along world -x; the right pose uses +90°.
        this.gameObject.transform.eulerAngles = new Vector3(0, -90, 0);
    }
    public void ChangeShootCameraPositionRight()
    {
        this.gameObject.transform.position = new Vector3(2.66f, 1.51f, this.gameObject.transform.position.z);
        this.gameObject.transform.eulerAngles = new Vector3(0, 90, 0);
    }

    public void ChangeShootCameraPositionToNormal()
    {
        this.gameObject.transform.position = new Vector3(3.615623f, 2.824371f, this.gameObject.transform.position.z);
        this.gameObject.transform.eulerAngles = new Vector3(15.26f, 0, 0);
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
        // Leaves cameraAttached unchanged and restores the normal pose only when neither shoot
        // flag is set.
        if (shootCameraLeftSide || shootCameraRightSide)
        {
        }
        else
        {
            ChangeShootCameraPositionToNormal();
        }
    }

    public void ChangeCameraAttachedValue(bool State)
    {
        // While this is false, neither follow branch in Update runs, so the camera holds its
        // position.
        cameraAttached = State;
    }


}
