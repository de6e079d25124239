/*
 * Turns its object every frame to face a camera, the main camera unless one is assigned. With
 * bClearYRotate set, the Y angle is zeroed after facing, so only X and Z rotation remain.
 */
using UnityEngine;
namespace Utilities
{
    public class LookAtCamera : MonoBehaviour
    {
        public Camera cameraToLookAt;
        public bool bClearYRotate = false;

        private void Start()
        {
            if (cameraToLookAt == null)
                cameraToLookAt = Camera.main;
        }

        private void Update()
        {
            transform.LookAt(cameraToLookAt.transform);
            if (bClearYRotate)
            {
                transform.rotation = Quaternion.Euler(transform.eulerAngles.x, 0, transform.eulerAngles.z);
            }
        }
    }
}
