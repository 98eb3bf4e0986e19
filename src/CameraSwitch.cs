using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles through camera rigs so that exactly one is active and the label shows its name.
/// </summary>
public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;                    // A collection of Camears in the scene (including their supports)
    public Text text;                               // A reference to the on screen text label

    int m_CurrentActiveObject;                       // Private int representing the index of the currently active camera
    
    void OnEnable()
    {
        // Set intitially the text of the label to the current camera name
        text.text = objects[m_CurrentActiveObject].name;
    }

    // Public function bound to the on screen button
    public void NextCamera()
    {
        // Wraps to 0 after the last entry; with 3 objects, index 2 goes to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
        for (int i = 0; i < objects.Length; i++)
        {
            // Every object other than the chosen one is deactivated.
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;
        
        text.text = objects[m_CurrentActiveObject].name;
    }
}
