/*
 * On each left mouse press, casts a ray from the main camera through the cursor and moves this
 * object to the hit point, lifted surfaceOffset along the surface normal. It then sends SetTarget
 * with this transform to setTargetOn.
 */
using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{

    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;

        // Update is called once per frame
        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // Example: a hit at (0,0,0) on flat ground with an upward normal and offset 1.5 gives
            // (0,1.5,0).
            transform.position = hit.point + hit.normal*surfaceOffset;

            if (setTargetOn != null)
            {
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
