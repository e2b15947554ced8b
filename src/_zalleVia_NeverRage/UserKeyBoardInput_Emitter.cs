/*
 * Forwards the local player's keyboard axes to the game-world server. UserKeyBoard_Mouse_Input
 * fills its public fields each frame, and Update copies them into a serializable template and
 * emits the axis part through GlobalPlayer._Network while connected. GlobalPlayer.Start supplies
 * the player via Get_GlobalPlayer_Identity, and copies on players that are not the device user
 * disable themselves.
 */
using SocketIO;
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class UserKeyBoardInput_Emitter : MonoBehaviour, DataEmitter_Interface
    {

        #region references 
        public GlobalPlayer globalPlayer;
        public UserKeyBoardMouseInput_Emitter_Template userInputEmitterTemplate = new UserKeyBoardMouseInput_Emitter_Template();
        public UserKeyBoard_Mouse_Input userInput;
        #endregion
        public void Start()
        {
            if (globalPlayer == null && GetComponent<GlobalPlayer>() != null)
            {
                globalPlayer = GetComponent<GlobalPlayer>();
            }

            // Disable scripts if this isnt the local user's account
            if(globalPlayer != null && !globalPlayer.isDeviceUser)
            {
                // Disabling stops Update, so these copies never emit; the rest of Start still
                // runs.
                this.enabled = false;
            }

            if (userInput == null)
            {
                userInput = GetComponent<UserKeyBoard_Mouse_Input>();
            }
        }

        private void Update()
        {
            if (globalPlayer != null && globalPlayer.Connected)
            {
                if (userInput.MouseInput != Vector2.zero)
                {
                    userInputEmitterTemplate.UserMouseInput.x = userInput.MouseInput.x;
                    userInputEmitterTemplate.UserMouseInput.y = userInput.MouseInput.y;
                }


                // Frames with zero axes send nothing, so the last message sent holds the last
                // nonzero values.
                if (userInput.HorizontalVertical_Input != Vector2.zero)
                {
                    userInputEmitterTemplate.UserKeyboard_Axis_Input.Horizontal = userInput.HorizontalVertical_Input.x;
                    userInputEmitterTemplate.UserKeyboard_Axis_Input.Vertical = userInput.HorizontalVertical_Input.y;

                    // The payload holds only Horizontal and Vertical, which can be fractions while
                    // the smoothed axis ramps toward ±1.
                    globalPlayer._Network.Emit("NeverRageGameWorldManager_UserHorizontalVerticalInput_Request", new JSONObject(JsonUtility.ToJson(userInputEmitterTemplate.UserKeyboard_Axis_Input)));
                }
            }
        }

    

        public void Get_GlobalPlayer_Identity(GlobalPlayer thisGlobalPlayer)
        {
            // Grab our identity so our server can send this script to the correct gameobject on the client
            globalPlayer = thisGlobalPlayer;
        }

        public void Get_Ai_Identity(AiEntity ai) {}
    }
}
