/*
 * Samples keyboard axes, raw mouse movement and Left Shift into public fields each frame while its
 * GlobalPlayer is connected, for UserKeyBoardInput_Emitter to read. Copies on players that are not
 * the device user disable themselves in Start.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class UserKeyBoard_Mouse_Input : MonoBehaviour
    {
        GlobalPlayerDataBase globalPlayerData;

        public GlobalPlayer globalPlayer;
        public float Vertical;
        public float Horizontal;
        public Vector2 MouseInput;
        public Vector2 HorizontalVertical_Input;
        public Vector2 HorizontalVertical_Input_Direction;
        public bool LeftShift_Press;


        private void Start()
        {
            if (globalPlayer == null)
            {
                globalPlayer = GetComponent<GlobalPlayer>();
            }


            if (!globalPlayer.isDeviceUser)
            {
                this.enabled = false;
            }
        }
        void Update()
        {
            if (globalPlayer != null && globalPlayer.Connected)
            {
                // GetAxis is smoothed while the mouse uses GetAxisRaw; the direction field below
                // normalizes the pair, so (1,1) becomes about (0.707,0.707) and (0,0) stays zero.
                Vertical = Input.GetAxis("Vertical");
                Horizontal = Input.GetAxis("Horizontal");
                MouseInput = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
                LeftShift_Press = Input.GetKey(KeyCode.LeftShift);

                // Forward Back left right input
                HorizontalVertical_Input = new Vector2(Horizontal, Vertical);
                // Forward Back left right input direction
                HorizontalVertical_Input_Direction = HorizontalVertical_Input.normalized;
            }
        }
    }
}
