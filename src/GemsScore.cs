/*
 * Shows the gem count in a child Text label and exposes the first instance as the static _gmS.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GemsScore : MonoBehaviour
{
    public static GemsScore _gmS;
    public Text ui;
    public int gem;

    // Use this for initialization
    void Start()
    {
        if (_gmS == null)
        {
            _gmS = this;
        }

    }

    // Update is called once per frame
    void Update()
    {
        ui = gameObject.GetComponentInChildren<Text>();
        // The label refreshes only while ArrowScript._arrowScript is set.
        if (ArrowScript._arrowScript != null)
        {
            ui.text = gem.ToString();
        }
    }
}
