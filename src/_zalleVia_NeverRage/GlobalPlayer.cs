/*
 * Copies the player's name and ID from its GlobalPlayerDataBase at Start. Only when Connected with
 * a network manager assigned does it hand itself to the receiver and emitter components on the
 * same GameObject, so they know which player they serve.
 */
using UnityEngine;


namespace _zalleVia_NeverRage
{
    [RequireComponent(typeof(HashIDs))]
    [RequireComponent(typeof(CharacterController))]
    [RequireComponent(typeof(UserKeyBoard_Mouse_Input))]
    [RequireComponent(typeof(UserKeyBoardInput_Emitter))]
    public class GlobalPlayer : MonoBehaviour
    {

        #region references 
        public NeverRageGameWorldManager _Network;
        public GlobalPlayerDataBase DataBase;
        public string NAME;
        public string ID;

        public bool isDeviceUser;
        public bool Connected;
        #endregion
        void Start()
        {
            NAME = DataBase.NAME;
            ID = DataBase.ID;


            if (Connected && _Network != null)
            {
                // GetComponent returns the first component implementing the interface, such as
                // GlobalPlayerMovement_Listener or UserKeyBoardInput_Emitter.
                if (GetComponent<EmittedDataReceiver_Interface>() != null)
                {
                    GetComponent<EmittedDataReceiver_Interface>().Receive_GlobalPlayerData(this);
                }

                if (GetComponent<DataEmitter_Interface>() != null)
                {
                    GetComponent<DataEmitter_Interface>().Get_GlobalPlayer_Identity(this);
                }
            }
        }
    }
}
