/*
 * Builds the game's scenes in code and hands each one to EngineHost under a fixed scene name.
 * BuildLauncher creates a LoginClient object that carries the launcher camera and UI as children.
 * It then adds the forms, input fields and buttons and connects each button to a LoginClient
 * method. BuildGameLoader makes a camera, a splash image and a GameLoader pointed at the World
 * scene. The small helpers each create one named GameObject, optionally parented, with one
 * component. SetField reaches non-public fields by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using _zalleVia_NeverRage;
using _CalnoNex_NeverRage;

namespace Example
{
    /// <summary>
    /// The game's scenes, built in code the way Unity would load them: objects, components, every
    /// field the scripts read set as the Inspector would set it, and UI events wired to the
    /// scripts' public methods.
    /// </summary>
    public static partial class Scenes
    {
        /// <summary>
        /// These names are the keys Register passes to EngineHost.AddScene, and World is also the
        /// level the game loader is told to load, so a rename changes both.
        /// </summary>
        public const string Launcher = "NR_Launcher";
        public const string GameLoader = "NR_GameLoader";
        public const string World = "NR_GameWorld";

        /// <summary>Server addresses; null keeps the components' loopback defaults.</summary>
        public static string AuthUrl, WorldUrl;

        public static void Register()
        {
            // Each builder is passed as a delegate and not run here.
            EngineHost.AddScene(Launcher, BuildLauncher);
            EngineHost.AddScene(GameLoader, BuildGameLoader);
            EngineHost.AddScene(World, BuildWorld);
        }

        public static void BuildLauncher()
        {
            // The login client survives scene loads with its UI and camera as children; Play hides them.
            var root = Obj("LoginClient");
            // LoginClient and PlayerPreference share this root object; PlayerPreference is fetched
            // back with GetComponent once the fields it needs exist.
            var client = root.AddComponent<LoginClient>();
            root.AddComponent<PlayerPreference>();
            if (AuthUrl != null)
            {
                client.url = AuthUrl;
            }
            // The camera is parented under root and tagged MainCamera, and LauncherCamera holds
            // its GameObject, not the Camera component.
            client.LauncherCamera = Cam("LauncherCamera", root, "MainCamera");
            // Unity's UI only routes clicks and typing through an EventSystem in the scene; this
            // one sits at top level, outside root.
            Obj("EventSystem").AddComponent<EventSystem>();
            var ui = Obj("LauncherUi", root);

            var register = Obj("RegisterForm", ui);
            var userName = Field("UserNameField", register, InputField.ContentType.Standard);
            var email = Field("EmailField", register, InputField.ContentType.EmailAddress);
            var password = Field("PasswordField", register, InputField.ContentType.Password);
            // The show-password component lives on the password field's own object and is pointed
            // at that field, so its button toggles exactly this input.
            var showPassword = password.gameObject.AddComponent<ShowPasswordInputFieldContent>();
            showPassword.passwordInputField = password;
            Btn("ShowPasswordButton", register, showPassword.OnClick_showPassword);
            // Btn returns the GameObject, so the client's button fields hold objects rather than
            // Button components.
            client.RegisterButton_ = Btn("RegisterButton", register, client.OnClick_Register);
            client.LoginButton_ = Btn("LoginButton", register, client.OnClick_Login);
            client.PasswordResetButton_ = Btn("PasswordResetButton", register, client.OnClick_OpenPasswordResetForm);
            // The user name and email fields are shared: PlayerPreference is given the same two
            // inputs further down.
            client.loginUserName_InputField = userName;
            client.loginUserEmail_InputField = email;
            client.loginUserPassword_InputField = password;
            // This field is non-public, so it is set through reflection instead of a plain
            // assignment.
            SetField(client, "Register_Form_GameObject", register);

            var bar = Obj("RegisterProgressBar", ui);
            client.Register_ProgressBar_GameObject = bar;
            client.RegisteringProgressImage = bar.AddComponent<Image>();

            var tokenForm = Obj("EmailTokenForm", ui);
            SetField(client, "EmailVerificationToken_Form_GameObject", tokenForm);
            client.emailVerification_Token_InputField = Field("EmailTokenField", tokenForm, InputField.ContentType.Standard);
            client.RegisterUser_WithToken_SubmissionButton_GameObject = Btn("EmailTokenSubmitButton", tokenForm, client.OnClick_SendUserEmailVerificationToken);
            // The three return buttons built here all call the same OnClick_Return.
            client.ReturnButton_ = Btn("ReturnButton", tokenForm, client.OnClick_Return);

            var resetForm = Obj("PasswordResetForm", ui);
            client.PasswordReset_Form_GameObject = resetForm;
            client.PasswordRest_UserName_inputField = Field("ResetUserNameField", resetForm, InputField.ContentType.Standard);
            client.PasswordRest_UserEmail_inputField = Field("ResetEmailField", resetForm, InputField.ContentType.EmailAddress);
            client.PasswordRest_UserPassword_inputField = Field("ResetPasswordField", resetForm, InputField.ContentType.Password);
            client.PasswordReset_Form_Submission_Button_GameObject = Btn("ResetSubmitButton", resetForm, client.OnClick_SubmitPasswordResetForm);
            client.PasswordReset_Form_ReturnButton_GameObject = Btn("ResetReturnButton", resetForm, client.OnClick_Return);

            var resetTokenForm = Obj("ResetTokenForm", ui);
            client.PasswordReset_VerificationToken_Form_GameObject = resetTokenForm;
            client.PasswordReset_VerificationToken_inputField = Field("ResetTokenField", resetTokenForm, InputField.ContentType.Standard);
            client.PasswordRest_WithToken_SubmissionButton_GameObject = Btn("ResetTokenSubmitButton", resetTokenForm, client.OnClick_SubmitPasswordResetVerificationToken);
            client.PasswordResetTOKEN_ReturnButton_GameObject = Btn("ResetTokenReturnButton", resetTokenForm, client.OnClick_Return);

            // Play sits directly on the UI root, outside every form.
            client.PlayButton_ = Btn("PlayButton", ui, client.Play);
            // The alert starts empty, and the client keeps the Text component.
            client.loginErrorAlert = Label("AlertText", ui, "");
            var light = Obj("StatusLight", ui);
            light.AddComponent<Image>();
            light.AddComponent<ConnectionStatusColorSignal>();
            var terms = Label("TermsText", ui, "");
            // Terms gets the Text component on its own object as UserTerms.
            terms.gameObject.AddComponent<Terms>().UserTerms = terms;
            client.LauncherUi = ui;

            var prefs = root.GetComponent<PlayerPreference>();
            prefs.playerNameInputField = userName;
            prefs.playerEmailInputField = email;

            Obj("UiBrain").AddComponent<DontDestoryOnLoad_UiBrain>();
        }

        public static void BuildGameLoader()
        {
            // The result is discarded; only the camera and its MainCamera tag matter.
            Cam("LoaderCamera", null, "MainCamera");
            var loader = Obj("GameLoader").AddComponent<GameLoader>();
            loader.splashImage = Obj("SplashImage").AddComponent<Image>();
            // loadLevel takes the scene name, here the same World constant registered above.
            loader.loadLevel = World;
        }

        // ---- helpers ----

        static GameObject Obj(string name, GameObject parent = null)
        {
            // With no parent the object stays at the scene's top level.
            var go = new GameObject(name);
            if (parent != null)
            {
                // SetParent keeps the object's world position by default, so a child does not move
                // when parented.
                go.transform.SetParent(parent.transform);
            }
            return go;
        }

        static GameObject At(GameObject go, float x, float y, float z)
        {
            // This sets the world position and returns the same object so calls can be chained, as
            // TriggerBox does.
            go.transform.position = new Vector3(x, y, z);
            return go;
        }

        static GameObject Cam(string name, GameObject parent, string tag)
        {
            var go = Obj(name, parent);
            go.AddComponent<Camera>();
            go.tag = tag;
            return go;
        }

        static Text Label(string name, GameObject parent, string text)
        {
            var label = Obj(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        static GameObject Btn(string name, GameObject parent, UnityAction onClick)
        {
            var go = Obj(name, parent);
            // The delegate is added as a listener on onClick, so each click calls that method with
            // no arguments.
            go.AddComponent<Button>().onClick.AddListener(onClick);
            return go;
        }

        static InputField Field(string name, GameObject parent, InputField.ContentType type)
        {
            var field = Obj(name, parent).AddComponent<InputField>();
            // The content type decides masking and validation, for example Password hides the
            // typed characters.
            field.contentType = type;
            return field;
        }

        static Slider NewSlider(string name, GameObject parent, float max, float value)
        {
            var slider = Obj(name, parent).AddComponent<Slider>();
            // maxValue must come first because Slider clamps value to its range: with the default
            // max of 1, setting value 50 first would store 1.
            slider.maxValue = max;
            slider.value = value;
            return slider;
        }

        /// <summary>A trigger box: BoxCollider with isTrigger set.</summary>
        static GameObject TriggerBox(string name, float x, float y, float z)
        {
            var go = At(Obj(name), x, y, z);
            // With isTrigger set, the box reports OnTriggerEnter to scripts and does not block
            // movement.
            go.AddComponent<BoxCollider>().isTrigger = true;
            return go;
        }

        /// <summary>Sets a private [SerializeField] field, as the Inspector does.</summary>
        static void SetField(object target, string field, object value)
        {
            var type = target.GetType();
            FieldInfo info = null;
            // The loop starts at the runtime type and climbs BaseType, because GetField with
            // NonPublic does not return private fields declared on a base class.
            while (info == null && type != null)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            // A name found on no type in the chain leaves info null, so SetValue throws
            // NullReferenceException.
            info.SetValue(target, value);
        }
    }
}
