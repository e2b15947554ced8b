using NeverRageServer.Utility;
using SocketIO;
using UnityEngine;


namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Game world client; it joins the world server and, once the login client is online, forwards
    /// the account request the login client was started with.
    /// </summary>
    public class NeverRageGameWorldManager : NeverRageServerGameWorldComponent
    {
        #region SingleTon
        /// <summary>
        /// Single shared instance, set by NeverRageGameWorldManager_SingleTon; null until that runs.
        /// </summary>
        public static NeverRageGameWorldManager _Script;
        #endregion


        [Space(10)]
        [Header("Test Mode")]
        public bool isConnectedAndOnline;

        // Login Device User ID
        public string UserDeviceID;

        // Set once the reply handlers are registered, so a reconnect does not add them again.
        bool isListening;
        bool areGameProcessesStarted;

        #region SingleTon
        /// <summary>
        /// Keeps the first instance alive across scene loads and destroys any later duplicate, so
        /// handlers are registered once.
        /// </summary>
        void NeverRageGameWorldManager_SingleTon()
        {

            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Debug.Log("Destroying LoginClient, theres one in the scene");
                Destroy(gameObject);
                return;
            }

            DontDestroyOnLoad(gameObject);
        }
        #endregion


        public override void Start()
        {
            // Base Start must run first so the socket exists before On and Emit are used below.
            base.Start();

            // Connect here to our device server
            On("connect", (E) =>
            {
                // The request is sent on every "connect" event, so a reconnect sends it again; its
                // handlers are registered once.
                Connect_To_InGameServer();
            });
        }


        void Connect_To_InGameServer()
        {
            // The request is sent before the success handler is registered, so a reply that
            // arrives first is not handled here.
            Emit("NeverRageGameWorldManager_Connection_Request");
            if (isListening)
            {
                return;
            }
            isListening = true;

            // Connection is successfull
            On("NeverRageGameWorldManager_Connection_CallBack_Success", E =>
            {

                    // Nothing is started unless the login client exists and reports online;
                    // otherwise a success reply is ignored.
                    if (LoginClient._Script != null && LoginClient._Script.isOnlineAndConnected)
                    {
                        // Tell our server we are loaded into gameworld
                        LoginClient._Script.Emit("GameWorld_Loaded_Event");
                    // Start Our Game processes
                    StartGameProcesses();
                    }

            });


            // Server error reports are only printed; they do not stop or retry the join.
            On("Error_Report", e =>
            {
                print(e.data["ErrorReport"]);
            });
        }


        /// <summary>
        /// Every handler here is registered on the login client's socket, not this one, so it only
        /// fires while that object exists.
        /// </summary>
        void StartGameProcesses()
        {
            if (areGameProcessesStarted)
            {
                return;
            }
            areGameProcessesStarted = true;

            // Check our User Status on NRSAuth
            LoginClient._Script.On("NRSAUTH_Listening", e =>
            {

                // Debugging
                print("User Loaded Into GameWorld");


                // Game Manager Request new Accounts
                if (LoginClient._Script.JoinGameWorldThrough_ResgisteringNewAccount)
                {
                    // Get Our Device UserID
                    Get_DeviceUserID();

                    // Tell auth server we are registering an account
                    LoginClient._Script.Emit("NRSAUTH_CheckUser", new JSONObject(JsonUtility.ToJson(LoginClient._Script.registerUserAccountRequestTemplate)));

                    // Tell our local gameworldmanager to register us
                    Emit("JoinGameWorldThrough_ResgisteringNewAccount_Request", new JSONObject(JsonUtility.ToJson(LoginClient._Script.registerUserAccountRequestTemplate)));

                }


                // Game Manager Requests as a user login to the game
                if (LoginClient._Script.JoinGameWorldThrough_LoginSystem)
                {
                    // Tell auth server we are logging in
                    LoginClient._Script.Emit("NRSAUTH_CheckUser", new JSONObject(JsonUtility.ToJson(LoginClient._Script.loginRequestTemplate)));

                    // Tell our local gameworldmanager to log us in
                    Emit("JoinGameWorldThrough_LoginSystem_Request", new JSONObject(JsonUtility.ToJson(LoginClient._Script.loginRequestTemplate)));


                    // In this branch the device ID handler is registered after both requests are
                    // sent, unlike the other two branches.
                    Get_DeviceUserID();
                }



                // Game manager requests to have a account recovered
                if (LoginClient._Script.JoinGameWorldThrough_PasswordReset)
                {
                    // Get our Device UserID
                    Get_DeviceUserID();

                    // Tell already joined auth server about our request
                    LoginClient._Script.Emit("NRSAUTH_CheckUser", new JSONObject(JsonUtility.ToJson(LoginClient._Script.accountRecoveryTemplate)));

                    // Tell our local gameworldmanager about the password reset
                    Emit("JoinGameWorldThrough_PasswordReset_Request", new JSONObject(JsonUtility.ToJson(LoginClient._Script.accountRecoveryTemplate)));
                }
            });


            // Remove from auth server after succesfull login
            LoginClient._Script.On("NRSAUTH_UserRemovedFromServer_Event", e =>
            {
                print("User Removed From Auth Server");
                // Destroying the login client leaves LoginClient._Script to Unity's
                // destroyed-object null check, so later reads of it see null.
                Destroy(LoginClient._Script.gameObject);
            });
        }


        /// <summary>
        /// Only registers a handler; the ID arrives later, and isConnectedAndOnline stays false
        /// until that command is received.
        /// </summary>
        void Get_DeviceUserID()
        {
             On("GameWorldManager_Take_UserDeviceID_Command",E =>
            {
                // The value arrives as a quoted JSON string, so the quotes are stripped before it
                // is stored.
                UserDeviceID = E.data["User_DeviceID"].ToString().RemoveQuotes();
                isConnectedAndOnline = true;
            });
        }
    }
}
