/*
 * Keeps a player's camera only on the player owned by this device. At Start, the camera objects of
 * other players are untagged and deactivated unless inTestMode is set. The remaining methods
 * switch the camera controller or the Camera component on and off.
 */
using UnityEngine;
using com.ootii.Cameras;

namespace _zalleVia_NeverRage
{
    public class NetworkCamera_Handler : MonoBehaviour
    {
        public bool inTestMode;
        public Camera mainCam;
        public Vector2 mouseInput;
        public CameraController cc_;
        public GlobalPlayer globalPlayer;

        void Start()
        {
            if (globalPlayer == null)
            {
                globalPlayer = GetComponentInParent<GlobalPlayer>();
            }

            if (globalPlayer.isDeviceUser == false && inTestMode == false)
            {
                gameObject.tag = "Untagged";
                gameObject.SetActive(false);
            }
        }

        public void PauseCamera()
        {
            cc_.enabled = false;
        }
        public void UnPauseCamera()
        {
            cc_.enabled = true;
        }

        public void DisableCamera()
        {
            // The Camera is looked up on this object on each call rather than taken from a stored
            // reference.
            mainCam = GetComponent<Camera>();
            mainCam.enabled = false;
        }

        public void EnableCamera()
        {
            mainCam = GetComponent<Camera>();
            mainCam.enabled = true;
        }
    }
}
