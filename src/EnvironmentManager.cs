using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays track pieces end to end along z.
/// </summary>
public class EnvironmentManager : MonoBehaviour
{

    public GameObject[] environmentPrefab;
    #region private vars
    List<GameObject> objectPool = new List<GameObject>();
    int objectPoolIndex;
    /// <summary>
    /// Start z for the next piece. Each spawn advances it by that piece's length, so a length of 50
    /// moves it to 191.63.
    /// </summary>
    float globalPathLength = 141.63f;
    #endregion

    public float[] environmentLengthZaxis;

    public int initiallevel;

    public Text uim;

    // Use this for initialization
    void Start()
    {
        SpawnEnvironment(initiallevel);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SpawnEnvironment(int randomNumber)
    {
        // randomNumber indexes both environmentPrefab and environmentLengthZaxis, so the two
        // arrays must line up.
        objectPool.Add(Instantiate(environmentPrefab[randomNumber]));
        objectPool[objectPoolIndex].transform.position = new Vector3(4.5f, 1f, globalPathLength);
        globalPathLength = globalPathLength + environmentLengthZaxis[randomNumber];

        objectPool[objectPoolIndex].SetActive(true);
        // Keeps at most three pieces active; spawning the fourth hides the first.
        if (objectPoolIndex >= 3)
        {
            objectPool[objectPoolIndex - 3].SetActive(false);
        }

        objectPoolIndex++;
    }
}
