using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NeverRageServer.Utility;
using System;
using SocketIO;
using UnityEngine.SceneManagement;
using NeverRageServer.BackEndUtility;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Drives the launcher's sign-in screen: registration with an emailed token, login, and
    /// password reset with a token, all over the socket inherited from
    /// NeverRageServerAuthComponent. Each request is emitted first and its reply handlers are
    /// registered right after by the matching callback method, on the first attempt only.
    /// </summary>
    public class LoginClient : NeverRageServerAuthComponent
    {
        // JOINING THE GAME SOURCE

        public bool JoinGameWorldThrough_LoginSystem = false;
        public bool JoinGameWorldThrough_PasswordReset = false;
        public bool JoinGameWorldThrough_ResgisteringNewAccount = false;
        static public string CurrentUser_UniqueID { get; private set; }

        // SINGLE TON PROPERTIES

        public static LoginClient _Script;

        // SINGLE TON CREATION

        void LoginClient_SingleTon()
        {
            // The first instance claims the static slot. Any later copy destroys itself and
            // returns before DontDestroyOnLoad, so only the claimed instance persists across scene
            // loads.
            if (_Script == null)
            {
                _Script = this;
            }
            else
            {
                if (_Script != this)
                {
                    Debug.Log("Destroying LoginClient, theres one in the scene");
                    Destroy(gameObject);
                    return;
                }
            }
            DontDestroyOnLoad(gameObject);
        }


        /// <summary>
        /// Runs before Start, so the singleton check and the initial button states are applied
        /// before any connection handlers are registered.
        /// </summary>
        private void OnEnable()
        {
            LoginClient_SingleTon();
            // The Play button starts hidden and non-interactable. Only a success handler for
            // login, registration or password reset turns it back on.
            LoginButton_.GetComponent<Button>().interactable = true;
            PlayButton_.gameObject.SetActive(false);
            PlayButton_.GetComponent<Button>().interactable = false;
            RegisterButton_.GetComponent<Button>().interactable = true;
            PasswordResetButton_.gameObject.SetActive(false);
            PasswordResetButton_.GetComponent<Button>().interactable = true;
        }

        [Space(10)]
        //  PLAYER PREFERENCE
         private PlayerPreference playerPref;

        // EMAIL TOKEN VERIFICATION

        [Space(10)]
        public InputField emailVerification_Token_InputField;
        [Space(10)]
        [Space(10)]
        private string accountRecoveryEmailTemplateID;
        private string emailVerificationTemplateID;
        [Space(10)]
        public RegisterUserAccountRequestTemplate registerUserAccountRequestTemplate;
        public LoginRequestTemplate loginRequestTemplate;
        public AccountRecoveryTemplate accountRecoveryTemplate;
        private UserAccountPasswordResetVerificationTemplate accountPasswordResetVerificationTemplate;

        // BUTTONS

        [Space(10)]
        public GameObject RegisterButton_;
        [SerializeField]
        private GameObject Register_Form_GameObject;
        public GameObject Register_ProgressBar_GameObject;

        // EMAIL TOKEN VERIFICATION MENU

        [SerializeField]
        private GameObject EmailVerificationToken_Form_GameObject;
        public GameObject RegisterUser_WithToken_SubmissionButton_GameObject;

        // ACCOUNT INFORMATION

        [Space(10)]
        public InputField loginUserName_InputField;
        public InputField loginUserEmail_InputField;
        public InputField loginUserPassword_InputField;


        // BUTTONS
        [Space(10)]
        public GameObject LoginButton_;
        public GameObject ReturnButton_;

        // GAME LOADER INFO

        [Space(10)]
        [Space(10)]
        public GameObject LauncherUi;
        public GameObject LauncherCamera;

        [Space(10)]
        [Space(10)]
        public GameObject PasswordReset_Form_GameObject;
        public GameObject PasswordResetButton_;
        public GameObject PasswordReset_Form_Submission_Button_GameObject;
        public GameObject PasswordReset_Form_ReturnButton_GameObject;
        public InputField PasswordRest_UserName_inputField;
        public InputField PasswordRest_UserEmail_inputField;
        public InputField PasswordRest_UserPassword_inputField;

        // BUTTONS

         public GameObject PasswordResetTOKEN_ReturnButton_GameObject;


        public InputField PasswordReset_VerificationToken_inputField;

        public GameObject PasswordReset_VerificationToken_Form_GameObject;

        public GameObject PasswordRest_WithToken_SubmissionButton_GameObject;

        // FLOW

        [Space(10)]
        public GameObject PlayButton_;
        public Text loginErrorAlert;
        private bool ON_EnterButtonClicked = false;
        private bool NewUserConnected;
        // SERVER IS UP AND ONLINE CONNECTION

        public bool isOnlineAndConnected = false;


        // CHECKS AND BALANCES

        bool isRegistering = false;
        bool inAccoutEmailVerificationMenu = false;
        bool inPasswordResetFormMenu = false;
        bool inPasswordResetVerificationMenu = false;

        // Each request's reply handlers are registered on its first attempt; later attempts reuse them.
        bool isListeningTo_Register = false;
        bool isListeningTo_EmailToken = false;
        bool isListeningTo_Login = false;
        bool isListeningTo_PasswordReset = false;
        bool isListeningTo_PasswordResetToken = false;

        // VISUAL TIMING INDICATOR : REGISTERING ACCOUNT

        public Image RegisteringProgressImage;
        IEnumerator registeringProgress;
        int amountOfTimeClicked_ReturnButton_ = 0;
        // BASE NEVERRAGE SERVER FUNCTIONS

        public override void Awake()
        {
            // AUTHENTICATION

            base.Awake();

            // [WEBGL] DISABLE FULLSCREEN AND SET DEBUG SCREEN

            Screen.SetResolution(1080, 820, false);

        }
        /// <summary>
        /// base.Start runs first so the inherited connection is in place before setConnectionSatus
        /// registers handlers on it.
        /// </summary>
        public override void Start()
        {
            base.Start();

            // If this GameObject has no PlayerPreference component, playerPref stays null, and the
            // success handlers that save the user name and email depend on it.
            if(GetComponent<PlayerPreference>() != null)
            {
                playerPref = GetComponent<PlayerPreference>();
            }
            

            // -------------------

            //ONLINE CONNECTION   [ STATUS ]

            // -------------------

            setConnectionSatus();

            // -------------------

            // TURN OFF GAME OBJECT FORMS FOR AUTHENTICATION

            // -------------------

            if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
            {
                EmailVerificationToken_Form_GameObject.SetActive(false);
            }
            if (PasswordReset_Form_GameObject.activeInHierarchy)
            {
                PasswordReset_Form_GameObject.SetActive(false);
            }
            if (PasswordReset_VerificationToken_Form_GameObject.activeInHierarchy)
            {
                PasswordReset_VerificationToken_Form_GameObject.SetActive(false);
            }
            if (Register_ProgressBar_GameObject.activeInHierarchy)
            {
                Register_ProgressBar_GameObject.SetActive(false);
            }
            if (!Register_Form_GameObject.activeInHierarchy)
            {
                Register_Form_GameObject.SetActive(true);
            }

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------


            if (!isOnlineAndConnected)
            {
                loginErrorAlert.text = "Server : Offline";
                return;
            }

        }

        // -------------------

        // LETS RUN A UPDATE FUNCTION THATS SOLELY DEDICATED TO LOGIN USER WITH ENTER KEY.

        // -------------------

        public override void Update()
        {
            // base.Update runs every frame, even while offline, before the offline early return
            // below.
            base.Update();

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------


            if (!isOnlineAndConnected)
            {
                loginErrorAlert.text = "Server : Offline";
                return;
            }

            
            // -------------------

            // IF IN GAME SERVER IS ONLINE AND RUNNING...LETS ACCEPT USER TRANSACTIONS INTO THE THE LAUNCHER...

            // -------------------

            if (Input.GetKeyDown(KeyCode.Return))
            {

                if (ON_EnterButtonClicked)
                {
                    return;
                }
                OnClick_Login();
                print("EnterButtonClicked");
            }

        }


        /// <summary>
        /// These two handlers are the only writers of isOnlineAndConnected. Every public action
        /// checks that flag before doing anything.
        /// </summary>
        private void setConnectionSatus()
        {
            On("connect", (E) => {

                isOnlineAndConnected = true;

                loginErrorAlert.text = "Connection : Online";

            });

            On("disconnect", (E) => {

            
                Debug.Log("DISCONNECTED FROM NETWORK");
                isOnlineAndConnected = false;
                loginErrorAlert.text = "Connection : Offline";
            });
        }

        /// <summary>
        /// Locks the credential fields and buttons before sending, so the values sent are the ones
        /// left on screen while the server replies.
        /// </summary>
        public void OnClick_Register()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }

            loginErrorAlert.text = "";


            //--------------------

            // LETS GET TEXT...

            //--------------------

             //FIRST [DISABLE BUTTONS]

            RegisterButton_.GetComponent<Button>().interactable = false;
            // The button is hidden here, so the activeInHierarchy check below finds it inactive.
            RegisterButton_.gameObject.SetActive(false);

             if (PasswordResetButton_.activeInHierarchy)
            {
                PasswordResetButton_.GetComponent<Button>().interactable = false;
            }
            if (LoginButton_.activeInHierarchy)
            {
                LoginButton_.GetComponent<Button>().interactable = false;
            }

            if (RegisterButton_.activeInHierarchy)
            {
                RegisterButton_.gameObject.SetActive(false);
            }


            //THEN [ Prevent InputField From Being Editied...] :

            loginUserName_InputField.interactable = false;
            loginUserEmail_InputField.interactable = false;
            loginUserPassword_InputField.interactable = false;

            //THIRD [GET INPUTFIELD CONTENT AND STORE THEM IN REGISTER TEMPLATE] :

            registerUserAccountRequestTemplate.userName = loginUserName_InputField.text;
            registerUserAccountRequestTemplate.userEmail = loginUserEmail_InputField.text;
            registerUserAccountRequestTemplate.userPassword = loginUserPassword_InputField.text;

            // The whole template is serialised with JsonUtility, so only its serialisable fields
            // reach the server.
            Emit("NRSAUTH_Register_New_NeverRageUser_OnServer_Request", new JSONObject(JsonUtility.ToJson(registerUserAccountRequestTemplate)));

            // SERVER CALLBACK

            RegisterCallBack();
        }


        /// <summary>
        /// Shows the progress bar and registers the reply handlers for the register request just
        /// emitted.
        /// </summary>
        private void RegisterCallBack()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }

            // Lets Enable A Spinner Like Bar To Notify This May Take Some Time...

            loginErrorAlert.text = "Creating Account... ";
            Register_ProgressBar_GameObject.SetActive(true);
            RegisteringProgressImage.fillAmount = 0f;
            // fillAmount has just been set to 0, so the coroutine receives 0 and only uses that
            // value for logging.
            StartCoroutine(registeringProgress = fillRegisteringProgress(RegisteringProgressImage.fillAmount));
            if (isListeningTo_Register)
            {
                return;
            }
            isListeningTo_Register = true;

            // SERVER REGISTER SUCCESS CALLBACK

            On("NRSAUTH_Register_New_NeverRageUser_OnServer_CallBack", (E) => {


                if (Register_ProgressBar_GameObject.activeInHierarchy)
                {
                    Register_ProgressBar_GameObject.SetActive(false);
                }

                    RegisteringProgressImage.fillAmount = 0f;

                    // Disable Spinner Like Bar And Submit Buttons + username/email/password inputs...

                    Register_ProgressBar_GameObject.SetActive(false);
                    // On success the player moves to the email token form. Setting
                    // inAccoutEmailVerificationMenu here makes the Return button use its two-step
                    // confirmation.
                    StopCoroutine(registeringProgress);

                    // Enable First Email And Email Verification Token InputField For User To Enter PreGenerated Email Sent.

                    inAccoutEmailVerificationMenu = true;
                    Register_Form_GameObject.SetActive(false);
                    EmailVerificationToken_Form_GameObject.SetActive(true);
                    loginErrorAlert.text = "Check Your Email For A Verification Token...";

                print("Verify User");
            });


            //REGISTERING NEW USER ISSUE CALLBACK : SERVER ERROR

            On("Error_Report", (E) => {


                // Enable First Email And Email Verification Token InputField For User To Enter PreGenerated Email Sent.

                loginUserName_InputField.interactable = true;
                loginUserEmail_InputField.interactable = true;
                loginUserPassword_InputField.interactable = true;

                PasswordResetButton_.GetComponent<Button>().interactable = true;
                inPasswordResetFormMenu = false;

                // Disable Spinner Like Bar And Submit Buttons + username/email/password inputs...

                if (Register_ProgressBar_GameObject.activeInHierarchy)
                {
                    Register_ProgressBar_GameObject.SetActive(false);
                }
                RegisterButton_.GetComponent<Button>().interactable = true;
                RegisterButton_.gameObject.SetActive(true);
                LoginButton_.GetComponent<Button>().interactable = true;
                LoginButton_.gameObject.SetActive(true);

                // Display Error Code To Allow User To Know What Went Wrong... Or What Action To Accept...

                string NewUserErrorReport = E.data["ErrorReport"].ToString();
                loginErrorAlert.text = NewUserErrorReport;
                print("Error : " + NewUserErrorReport);
            });


        }

        // Submission Button Enable When Email Text Box Is Not Empty And Token Text Box Is Not Empty...

        public void OnClick_SendUserEmailVerificationToken()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }

            // Locks Return, Submit and the token field while the server checks the token.
            if (ReturnButton_.activeInHierarchy)
            {
                ReturnButton_.GetComponent<Button>().interactable = false;
            }
            if (RegisterUser_WithToken_SubmissionButton_GameObject.activeInHierarchy)
            {
                RegisterUser_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = false;
            }

            if (emailVerification_Token_InputField.gameObject.activeInHierarchy)
            {
                emailVerification_Token_InputField.GetComponent<InputField>().interactable = false;
            }

            // SUBMIT EMAIL VERIFICATION TOKEN REQUEST

            registerUserAccountRequestTemplate.userName = loginUserName_InputField.text;
            registerUserAccountRequestTemplate.userEmail = loginUserEmail_InputField.text;
            registerUserAccountRequestTemplate.userPassword = loginUserPassword_InputField.text;
            registerUserAccountRequestTemplate.userEmailVerificationToken = emailVerification_Token_InputField.text;

            // Use The Proper Email Verification Token...

           Emit("NRSAUTH_RegisterNewUser_WithToken_Request", new JSONObject(JsonUtility.ToJson(registerUserAccountRequestTemplate)));

            // SERVER CALLBACK

            UserEmailAuthentication_CallBack();

        }

        /// <summary>
        /// On success it saves the name and email, hides Return and the progress bar, and reveals
        /// Play.
        /// </summary>
        private void UserEmailAuthentication_CallBack()
        {
            if (isListeningTo_EmailToken)
            {
                return;
            }
            isListeningTo_EmailToken = true;

            // SERVER REGISTER SUCCESS CALLBACK

            On("NRSAUTH_Authenticate_NewUser_WithToken_CallBack", (E) => {

                // RESPONSE FROM SERVER
                loginErrorAlert.text = E.data["Result"].ToString().RemoveQuotes();
                // Uses the login fields, which hold the same values sent in the registration
                // request.
                playerPref.SaveUserName_SaveUserEmail(loginUserName_InputField.text, loginUserEmail_InputField.text);


                if (ReturnButton_.activeInHierarchy)
                {
                    ReturnButton_.SetActive(false);
                }

                if(Register_ProgressBar_GameObject.activeInHierarchy)
                {
                    Register_ProgressBar_GameObject.SetActive(false);
                }

                if (!PlayButton_.activeInHierarchy)
                {
                    PlayButton_.gameObject.SetActive(true);
                    PlayButton_.GetComponent<Button>().interactable = true;
                }

                // CAN NOW LOGIN

                JoinGameWorldThrough_ResgisteringNewAccount = true;

            });


            //REGISTERING NEW USER ISSUE CALLBACK : SERVER ERROR

            On("Error_Report", (E) => {

                // Enable First Email And Email Verification Token InputField For User To Enter PreGenerated Email Sent.

                inPasswordResetFormMenu = false;
                RegisterUser_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = true;
                emailVerification_Token_InputField.GetComponent<InputField>().interactable = true;

                if (ReturnButton_.activeInHierarchy)
                {
                    ReturnButton_.GetComponent<Button>().interactable = true;
                }
                if(Register_ProgressBar_GameObject.activeInHierarchy)
                {
                    Register_ProgressBar_GameObject.SetActive(false);
                }

                if (ReturnButton_.activeInHierarchy)
                {
                    ReturnButton_.gameObject.SetActive(true);
                    ReturnButton_.GetComponent<Button>().interactable = true;
                }
            });
        }


        /// <summary>
        /// Called by the login button and by the Return key in Update.
        /// </summary>
        public void OnClick_Login()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }



            // [WAIT] BASICALLY BLOCKS THIS FUNCTION TO BE CALLED ONLY ONCE WITH THE SET ON ENTER BOOL, UPDATE/START FUNCTIONS

            ON_EnterButtonClicked = true;

            // ----------

            // FIRST [DISABLE BUTTONS]

            // ----------

            if (RegisterButton_.activeInHierarchy)
            {
                RegisterButton_.GetComponent<Button>().interactable = false;
            }


            if (LoginButton_.activeInHierarchy)
            {
                LoginButton_.GetComponent<Button>().interactable = false;
                LoginButton_.gameObject.SetActive(false);
            }
            if (PasswordResetButton_.activeInHierarchy)
            {
                PasswordResetButton_.SetActive(false);
            }

            loginErrorAlert.text = "";


            // ----------

            // THEN [ PREVENT INPUTFIELDS FROM BEING EDITED...] FROM EMAIL...

            // ----------


            loginUserName_InputField.interactable = false;
            loginUserEmail_InputField.interactable = false;
            loginUserPassword_InputField.interactable = false;

            // ----------

            // THIRD [GET INPUTFIELD CONTENT AND STORE THEM IN LOGIN TEMPLATE] :

            // ----------

            loginRequestTemplate.userName = loginUserName_InputField.text;
            loginRequestTemplate.userEmail = loginUserEmail_InputField.text;
            loginRequestTemplate.userPassword= loginUserPassword_InputField.text;

            // ----------

            // LOGIN TO NEVERRAGE SERVER CUSTOM DB

            // ----------

            Emit("NRSAUTH_UserLogin_Request", new JSONObject(JsonUtility.ToJson(loginRequestTemplate)));

            // Handlers are registered after the emit. Their reply arrives through the socket, not
            // during this call.
            LoginCallBack();
        }

        // LOGIN SYSTEM RESPONSES

        private void LoginCallBack()
        {
            if (isListeningTo_Login)
            {
                return;
            }
            isListeningTo_Login = true;

            // SERVER LOGIN CALLBACKS

            // [SERVER RESPONSE : SUCCESS]

            On("UserLogin_CallBack_Success", (E) =>
            {

                // OPEN LAUNCH PLAYER BUTTON...

                print("Authentication Complete!");
                // After success the login and register buttons stay visible but disabled, leaving
                // Play as the only way forward.
                LoginButton_.GetComponent<Button>().interactable = false;
                LoginButton_.gameObject.SetActive(true);
                RegisterButton_.GetComponent<Button>().interactable = false;
                RegisterButton_.gameObject.SetActive(true);
                PasswordResetButton_.GetComponent<Button>().interactable = false;
                loginErrorAlert.text = "";


                print("User Login Sucess");

                // DISPLAY PLAY BUTTON

                PlayButton_.gameObject.SetActive(true);
                PlayButton_.gameObject.GetComponent<Button>().interactable = true;

                // Saves what was typed in the login fields, not values returned by the server.
                playerPref.SaveUserName_SaveUserEmail(loginUserName_InputField.text, loginUserEmail_InputField.text);

                // CAN NOW LOGIN

                JoinGameWorldThrough_LoginSystem = true;


            });

            // [BAD LOGIN REQUEST RESPONSE BOTH NOT FOUND IN DB]

            On("Error_Report", (E) =>
            {


                loginUserName_InputField.interactable = true;
                loginUserEmail_InputField.interactable = true;
                loginUserPassword_InputField.interactable = true;
                LoginButton_.GetComponent<Button>().interactable = true;
                LoginButton_.gameObject.SetActive(true);
                RegisterButton_.GetComponent<Button>().interactable = true;

                PasswordResetButton_.SetActive(true);
                PasswordResetButton_.gameObject.GetComponent<Button>().interactable = true;

                // DISPLAY ALERT MESSAGE...

                string UserErrorLoginReport = E.data["ErrorReport"].ToString();
                loginErrorAlert.GetComponent<Text>().color = Color.red;
                loginErrorAlert.text = UserErrorLoginReport;
                Debug.Log("Error : " + UserErrorLoginReport);
                // Cleared last so Enter can retry only after the form has been unlocked.
                ON_EnterButtonClicked = false;


            });

        }

        // ----------------------------

        // PASSWORD RESET SYSTEM FORM

        // ----------------------------

        public void OnClick_OpenPasswordResetForm()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }


            // Open Menu Up...

            inPasswordResetFormMenu = true;
            inAccoutEmailVerificationMenu = false;
            Register_ProgressBar_GameObject.SetActive(true);
            RegisteringProgressImage.fillAmount = 0f;
            StartCoroutine(fillRegisteringProgress(RegisteringProgressImage.fillAmount));

            loginErrorAlert.text = "";
            if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
            {
                EmailVerificationToken_Form_GameObject.SetActive(false);
            }
            if(Register_Form_GameObject.activeInHierarchy)
            {
                Register_Form_GameObject.SetActive(false);
            }
            if (!PasswordReset_Form_GameObject.activeInHierarchy)
            {
                PasswordReset_Form_GameObject.SetActive(true);
            }

            // Act Like Login Just Got Clicked And Prevent From Being Clicked

            PasswordResetButton_.GetComponent<Button>().interactable = false;
            // Hidden as well as disabled, so it cannot be clicked while the form is open.
            PasswordResetButton_.SetActive(false);
        }
        /// <summary>
        /// Sends the name, email and new password. The token request that follows sends only the
        /// token.
        /// </summary>
        public void OnClick_SubmitPasswordResetForm()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }


            // Return is hidden while the request is pending. The error handler shows it again.
            if (PasswordReset_Form_ReturnButton_GameObject.activeInHierarchy)
            {
                PasswordReset_Form_ReturnButton_GameObject.gameObject.GetComponent<Button>().interactable = false;
                PasswordReset_Form_ReturnButton_GameObject.SetActive(false);

            }
            PasswordResetButton_.GetComponent<Button>().interactable = false;


            // Lets Verify That The User Data Being Changed Is Correct...

            accountRecoveryTemplate.userName = PasswordRest_UserName_inputField.text;
            accountRecoveryTemplate.userEmail = PasswordRest_UserEmail_inputField.text;
            accountRecoveryTemplate.userPassword = PasswordRest_UserPassword_inputField.text;

            Emit("NRSAUTH_UserPasswordReset_Request", new JSONObject(JsonUtility.ToJson(accountRecoveryTemplate)));

            PasswordResetCallback();
        }

        private void PasswordResetCallback()
        {
            if (isListeningTo_PasswordReset)
            {
                return;
            }
            isListeningTo_PasswordReset = true;


            // SERVER LOGIN CALLBACKS

            // [SERVER RESPONSE : SUCCESS]

            On("NRSAUTH_UserPasswordReset_CallBack_Success", (E) =>
            {

                // The name and email are saved as soon as the reset request succeeds, before the
                // token is confirmed.
                playerPref.SaveUserName_SaveUserEmail(PasswordRest_UserName_inputField.text, PasswordRest_UserEmail_inputField.text);

                loginErrorAlert.text = "";

                if (Register_ProgressBar_GameObject.activeInHierarchy)
                {
                    Register_ProgressBar_GameObject.SetActive(false);
                }

                // CLOSE FORMS...

                if (PasswordReset_Form_GameObject.activeInHierarchy)
                {
                    PasswordReset_Form_GameObject.gameObject.SetActive(false);
                }

                if (Register_Form_GameObject.activeInHierarchy)
                {
                    Register_Form_GameObject.gameObject.SetActive(false);
                }
                if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
                {
                    EmailVerificationToken_Form_GameObject.SetActive(false);
                }

                // OPEN UP VERIFICATION TOKEN SUBMISSION FORM...

                if (!PasswordReset_VerificationToken_Form_GameObject.activeInHierarchy)
                {
                    PasswordReset_VerificationToken_Form_GameObject.SetActive(true);
                }
            });

            // [BAD LOGIN REQUEST RESPONSE BOTH NOT FOUND IN DB]

            On("Error_Report", (E) =>
            {

                if (!PasswordReset_Form_ReturnButton_GameObject.activeInHierarchy)
                {
                    PasswordReset_Form_ReturnButton_GameObject.gameObject.GetComponent<Button>().interactable = true;
                    PasswordReset_Form_ReturnButton_GameObject.SetActive(true);
                }

                PasswordReset_Form_Submission_Button_GameObject.GetComponent<Button>().interactable = true;
            });
        }


        /// <summary>
        /// Sends only the reset token and registers its reply handlers in this method instead of in
        /// a separate callback method.
        /// </summary>
        public void OnClick_SubmitPasswordResetVerificationToken()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }


            loginErrorAlert.text = "";

            if (PasswordResetTOKEN_ReturnButton_GameObject.activeInHierarchy)
            {
                PasswordResetTOKEN_ReturnButton_GameObject.gameObject.GetComponent<Button>().interactable = false;
            }
            PasswordRest_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = false;

            // accountPasswordResetVerificationTemplate is private and is not assigned anywhere in
            // this class, so this line relies on it already holding an instance.
            accountPasswordResetVerificationTemplate.userPasswordResetVerificationToken = PasswordReset_VerificationToken_inputField.text;

            Emit("NRSAUTH_ResetUserPassword_WithToken_Request", new JSONObject(JsonUtility.ToJson(accountPasswordResetVerificationTemplate)));
            if (isListeningTo_PasswordResetToken)
            {
                return;
            }
            isListeningTo_PasswordResetToken = true;


			On("NRSAUTH_ResetUserPassword_WithToken_CallBack_Success", (E) =>
			{

                print("Password Reset Success!");



                if (PasswordResetTOKEN_ReturnButton_GameObject.activeInHierarchy)
                {
                    PasswordResetTOKEN_ReturnButton_GameObject.SetActive(false);
                }

                if (!PlayButton_.activeInHierarchy)
                {
                    PlayButton_.SetActive(true);
                    PlayButton_.gameObject.GetComponent<Button>().interactable = true;
                }

                JoinGameWorldThrough_PasswordReset = true;

      
            });

            On("Error_Report", (E) =>
            {
                if (PasswordResetTOKEN_ReturnButton_GameObject.activeInHierarchy)
                {
                    PasswordResetTOKEN_ReturnButton_GameObject.gameObject.GetComponent<Button>().interactable = true;
                }

                PasswordRest_WithToken_SubmissionButton_GameObject.GetComponent<Button>().interactable = true;

            });
        }

        /// <summary>
        /// Hides the launcher UI and camera before loading, so they do not overlap the loaded
        /// scene. LoadScene runs in single mode, and this object survives because of
        /// DontDestroyOnLoad.
        /// </summary>
        public void Play()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------


            if (!isOnlineAndConnected)
            {
                return;
            }


            LauncherUi.gameObject.SetActive(false);
            LauncherCamera.gameObject.SetActive(false);
            SceneManager.LoadScene("NR_GameLoader");
        }
        

        // RETURN BUTTON FUNCTIONALITY

        public void OnClick_Return()
        {

            // -------------------

            // GAME SERVER IS NOT ONLINE AND RUNNING...BLOCK ALL USER TRANSACTION INTO THE THE LAUNCHER...

            // -------------------

            if (!isOnlineAndConnected)
            {
                return;
            }


            // In Account Emmail Verification Menu
            if (inAccoutEmailVerificationMenu && amountOfTimeClicked_ReturnButton_ == 0)
            {
                // If Its First Time...Give The User A Chance To Finish Up With Form And Verify Email..

                loginErrorAlert.GetComponent<Text>().color = Color.cyan;
                loginErrorAlert.text = "[WAIT!] You will not be able to return to this menu.\n Unless you Register to get an email verification token.";
                amountOfTimeClicked_ReturnButton_ = 1; // Skip This Step Next Second Time Clicked...
            }
            else if (inAccoutEmailVerificationMenu && amountOfTimeClicked_ReturnButton_ > 0)
            {
                // If Its Second Time ...Close This Layout...

                inPasswordResetFormMenu = false;
                inAccoutEmailVerificationMenu = false;
                amountOfTimeClicked_ReturnButton_ = 0;
                RegisteringProgressImage.fillAmount = 0f;
                Register_ProgressBar_GameObject.SetActive(false);
                loginErrorAlert.text = " ";


				// CLOSE FORMS...

				if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
				{
					EmailVerificationToken_Form_GameObject.SetActive(false);
				}

				// Restores the register form and unlocks the fields that registration had locked.
				if (!Register_Form_GameObject.activeInHierarchy)
				{
					loginUserName_InputField.interactable = true;
					loginUserEmail_InputField.interactable = true;
					loginUserPassword_InputField.interactable = true;
					Register_Form_GameObject.SetActive(true);
					RegisterButton_.GetComponent<Button>().interactable = true;
					RegisterButton_.gameObject.SetActive(true);
					LoginButton_.GetComponent<Button>().interactable = true;
					LoginButton_.gameObject.SetActive(true);
				}

			}

            // Is In Password Reset Menu

            if(inPasswordResetFormMenu && amountOfTimeClicked_ReturnButton_ == 0)
            {
                loginErrorAlert.GetComponent<Text>().color = Color.cyan;
                loginErrorAlert.text = "[WAIT!] Leaving this menu will cancel your progress...If that's fine...Click return to exit.";
                amountOfTimeClicked_ReturnButton_++;
            }
            else if (inPasswordResetFormMenu && amountOfTimeClicked_ReturnButton_ > 0)
            {
                // If Its Second Time ...Close This Layout...

                inPasswordResetFormMenu = false;
                inAccoutEmailVerificationMenu = false;
                amountOfTimeClicked_ReturnButton_ = 0;
                RegisteringProgressImage.fillAmount = 0f;
                Register_ProgressBar_GameObject.SetActive(false);
                loginErrorAlert.text = " ";

				// CLOSE FORMS...

				if (EmailVerificationToken_Form_GameObject.activeInHierarchy)
				{
					EmailVerificationToken_Form_GameObject.SetActive(false);
				}

				if (PasswordResetButton_.activeInHierarchy)
				{
					PasswordResetButton_.gameObject.SetActive(false);
				}

				if (PasswordReset_Form_GameObject.activeInHierarchy)
				{
					PasswordReset_Form_GameObject.gameObject.SetActive(false);
				}
				if (PasswordReset_VerificationToken_Form_GameObject.activeInHierarchy)
				{
					PasswordReset_VerificationToken_Form_GameObject.gameObject.SetActive(false);
				}

				if (!Register_Form_GameObject.activeInHierarchy)
				{
					Register_Form_GameObject.SetActive(true);
					RegisterButton_.GetComponent<Button>().interactable = true;
					RegisterButton_.gameObject.SetActive(true);
					LoginButton_.GetComponent<Button>().interactable = true;
					LoginButton_.gameObject.SetActive(true);
				}
			}
		
        }


		/// <summary>
		/// Fills the bar by 0.035 every half second until it reaches 1. For example, from 0 it
		/// takes 29 steps, about 14.5 s, to pass 1 (29 × 0.035 = 1.015). The parameter is only
		/// printed.
		/// </summary>
		private IEnumerator fillRegisteringProgress(float startingFillAmount)
	    {



		    while (true)
		    {

	
			    if(RegisteringProgressImage.fillAmount < 1f)
            {

				    RegisteringProgressImage.fillAmount += 0.035f;
				    print(startingFillAmount);
				
			    }
                else
                {
				    // Stops only when the bar is full. The loop never checks whether the request
				    // has finished.
				    yield break;
                }

			yield return new WaitForSeconds(.5f);

		    }

	    }


    }
}
