using UnityEngine;
namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Turns this object every frame so its forward axis matches the main camera's forward,
    /// which makes a world-space canvas read the right way round instead of mirrored.
    /// </summary>
    public class CanvasLookAtCamera : MonoBehaviour
    {
     private void Update()
        {
            if (Camera.main != null && Camera.main.isActiveAndEnabled)
            {
                // The target is the camera's forward direction offset from this position, and the
                // up vector is the camera's up, so the label also matches camera roll.
                transform.LookAt(transform.position + Camera.main.gameObject.transform.rotation * Vector3.forward, Camera.main.gameObject.transform.rotation * Vector3.up);
            }
        }

    }
}
