using System.Collections;
using UnityEngine;

/// <summary>
/// The runner: runs along z, changes lanes, jumps and rolls by swipes, shoots an arrow by a tap in a
/// shooting zone and lays the next track piece at each EnvironmentTrigger. The other scripts pause,
/// kill and bring it back by messages.
/// </summary>
public class CharacterController : MonoBehaviour
{
    // The live score, mirrored by ScoreCalculator.
    public static int value;
    public GameObject mainCamera;
    public GameObject arrowPrefab;
    public GameObject characterPrefab;
    public EnvironmentManager environmentManager;
    public float runSpeed;
    public float laneWidth;
    public float jumpHeight;

    int lane;
    bool shootingMode;
    bool dead;
    Vector3 touchStart;

    void Start()
    {
        // A pause before a restart may have left time stopped.
        Time.timeScale = 1;
    }

    void Update()
    {
        if (dead)
        {
            return;
        }
        transform.Translate(0, 0, runSpeed * Time.deltaTime);

        if (Input.GetMouseButtonDown(0))
        {
            touchStart = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // A short touch is a tap; a longer one is a swipe along its main direction.
            Vector3 swipe = Input.mousePosition - touchStart;
            if (swipe.magnitude < 50)
            {
                Shoot();
            }
            else if (swipe.x * swipe.x > swipe.y * swipe.y)
            {
                ChangeLane(swipe.x > 0 ? 1 : -1);
            }
            else if (swipe.y > 0)
            {
                StartCoroutine(Jump());
            }
            else
            {
                StartCoroutine(Roll());
            }
        }
    }

    void ChangeLane(int direction)
    {
        // Three lanes, -1, 0 and 1; a swipe past the outer one does nothing.
        if (lane + direction < -1 || lane + direction > 1)
        {
            return;
        }
        lane = lane + direction;
        transform.Translate(direction * laneWidth, 0, 0);
        mainCamera.SendMessage("ChangeLineCameraPosition", direction * laneWidth);
    }

    IEnumerator Jump()
    {
        transform.Translate(0, jumpHeight, 0);
        mainCamera.SendMessage("JumpUpCameraPosition", jumpHeight);
        GetComponent<Animator>().SetBool("Jump", true);
        yield return new WaitForSeconds(0.6f);
        transform.Translate(0, -jumpHeight, 0);
        mainCamera.SendMessage("JumpDownCameraPosition", -jumpHeight);
        GetComponent<Animator>().SetBool("Jump", false);
    }

    IEnumerator Roll()
    {
        GetComponent<Animator>().SetBool("Roll", true);
        yield return new WaitForSeconds(0.6f);
        GetComponent<Animator>().SetBool("Roll", false);
    }

    void Shoot()
    {
        if (!shootingMode)
        {
            return;
        }
        // Mirror, set by CharacterAnimationTriggers, is true for the right side.
        GameObject arrow = Instantiate(arrowPrefab);
        arrow.transform.position = transform.position;
        arrow.transform.eulerAngles = new Vector3(0, GetComponent<Animator>().GetBool("Mirror") ? 90 : -90, 0);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "EnvironmentTrigger")
        {
            environmentManager.SpawnEnvironment(Random.Range(0, environmentManager.environmentPrefab.Length));
        }
    }

    void GameSpeedControlFunction(float speed)
    {
        Time.timeScale = speed;
    }

    void Changing_ShootingMode(bool status)
    {
        shootingMode = status;
        GetComponent<Animator>().SetBool("Shooting", status);
    }

    void Changing_jumpOverTriggerStatus(bool status)
    {
        GetComponent<Animator>().SetBool("JumpOver", status);
    }

    void PlayerDeath()
    {
        if (dead)
        {
            return;
        }
        dead = true;
        GetComponent<Animator>().SetBool("Death", true);
        // RestartGameOnClick reads both back for a revive.
        PlayerPrefs.SetInt("score", value);
        PlayerPrefs.SetInt("gems", GemsScore._gmS.gem);
        mainCamera.SendMessage("CameraOnDead");
        RestartGameOnClick.rev.gameStatsPanel.SetActive(true);
    }

    /// <summary>
    /// A fresh runner takes this one's place and lane; ScoreCalculator starts it from
    /// RestartGameOnClick.continueScore.
    /// </summary>
    public void InstantiatingCharacter()
    {
        GameObject character = Instantiate(characterPrefab);
        character.transform.position = transform.position;
        character.GetComponent<CharacterController>().lane = lane;
        Destroy(gameObject);
    }
}
