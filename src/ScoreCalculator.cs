/*
 * Keeps a static coin score that starts from RestartGameOnClick.continueScore. It copies the score
 * to CharacterController.value at start and on each Coin trigger, and writes it to the first Text
 * under the canvas every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCalculator : MonoBehaviour
{

    public GameObject canvas;
    public static int score = 0;
    private Text scoreText;
    public static ScoreCalculator sc;

    // Use this for initialization
    void Start()
    {
        if (sc == null)
        {
            sc = this;
        }
        Debug.Log("debug");
        // A static keeps its value across scene loads, so Start sets it again here.
        score = RestartGameOnClick.continueScore;
        CharacterController.value = score;

        scoreText = canvas.GetComponentInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = " " + score;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Coin")
        {
            score = score + 1;
            CharacterController.value = score;
        }
    }
}
