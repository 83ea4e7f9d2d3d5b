/*
 * Orbits the camera around a fixed target point from a 2D rotate input, keeping it 7 units away
 * and limiting pitch to within maxXRotation degrees of level.
 */
using UnityEngine;
using UnityEngine.InputSystem;

namespace Assets.Scripts
{
    public class MechBuilderCameraControler : MonoBehaviour
    {
        [SerializeField]
        private Vector3 target = new Vector3(0.0f, 3.0f, 0.0f);

        [SerializeField]
        private float maxXRotation = 25.0f;

        public void OnRotate(InputAction.CallbackContext callbackContext)
        {
            if (callbackContext.performed)
            {
                var rotation = callbackContext.ReadValue<Vector2>();

                // Moving to the target first makes both rotations pivot there; the final translate
                // then backs off along local -Z, so the camera keeps facing the target.
                gameObject.transform.position = target;

                gameObject.transform.Rotate(new Vector3(1, 0, 0), rotation.y * 0.2f);
                // Yaw turns about world Y so it never tilts the horizon; each input unit gives 0.2
                // degrees.
                gameObject.transform.Rotate(new Vector3(0, 1, 0), -rotation.x * 0.2f, Space.World);

                // Clamp rotation
                var x = transform.eulerAngles.x;
                // Euler x lies in [0,360), so it is clamped toward the nearer limit: with max 25,
                // x=30 gives 25 and x=300 gives 335.
                var dif1 = System.Math.Abs(maxXRotation - x);
                var dif2 = System.Math.Abs(360.0f - maxXRotation - x);

                if (dif1 < dif2)
                    x = Mathf.Clamp(transform.eulerAngles.x, 0.0f, maxXRotation);
                else
                    x = Mathf.Clamp(transform.eulerAngles.x, 360.0f - maxXRotation, 360.0f);

                transform.eulerAngles = new Vector3(x, transform.eulerAngles.y, transform.eulerAngles.z);

                gameObject.transform.Translate(0.0f, 0.0f, -7.0f);
            }
        }
    }
}
