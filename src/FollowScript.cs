using UnityEngine;

public class FollowScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Pins the object to its parent's origin every frame, undoing any local movement.
        gameObject.transform.localPosition = Vector3.zero;
    }
}
