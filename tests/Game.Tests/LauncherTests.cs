/*
 * Drives the launcher scene through Session. Each test builds a session, feeds it commands such as
 * type, click, wait, press and show through Do, and waits on conditions with Until. It then
 * asserts on the named objects' text, color, activity and interactability. The online tests call
 * Online before they type into the forms, and Fill types a user name, an email made from that
 * name, and a password. SecondClient registers or logs in alongside the launcher and supplies the
 * last token. L7 gives one prefs file path to two sessions in turn, so the second session starts
 * from what the first saved.
 */
using System;
using System.IO;
using _zalleVia_NeverRage;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void L1_WithNoServerTheLauncherReadsOfflineAndTheLightTurnsRed()
        {
            // Built without true as the second argument, unlike every test that calls Online.
            using var game = new Session(Scenes.Launcher);
            // The wait ends only when the client reports itself not connected and the output holds
            // DISCONNECTED, so the status text below is read after both have happened.
            game.Until(() => !game.Get<LoginClient>("LoginClient").isOnlineAndConnected && game.Output.ToString().Contains("DISCONNECTED"));
            game.Do("wait 3.5");

            Assert.Equal("Server : Offline", game.Text("AlertText"));
            Assert.Equal(Color.red, game.Get<Image>("StatusLight").color);
            // Offline, the launcher takes no requests.
            game.Do("type UserNameField ann", "click LoginButton");
            // The login button stays interactable, so the click locked nothing; compare L2, where
            // the online register click makes the form non-interactable at once.
            Assert.True(game.Get<Button>("LoginButton").interactable);
        }

        [Fact]
        public void L1_WithTheServerTheLauncherReadsOnlineAndTheLightTurnsGreen()
        {
            using var game = new Session(Scenes.Launcher, true);
            Online(game);
            game.Do("wait 3.5");

            Assert.Equal("Connection : Online", game.Text("AlertText"));
            Assert.Equal(Color.green, game.Get<Image>("StatusLight").color);
        }

        [Fact]
        public void L2_RegisterLocksTheFormShowsTheBarThenTheTokenForm()
        {
            using var game = new Session(Scenes.Launcher, true);
            Online(game);
            game.Do("type UserNameField ann", "type EmailField ann@example.org", "click RegisterButton");
            // No password has been typed yet, so the launcher only asks for all three fields; the
            // checks below confirm that nothing was locked and that no progress bar appeared.
            game.Until(() => game.Text("AlertText").Contains("Fill in user name, email and password"));
            Assert.True(game.Get<InputField>("UserNameField").interactable);
            Assert.True(game.Get<Button>("RegisterButton").isActiveAndEnabled && game.Get<Button>("RegisterButton").interactable);
            Assert.False(game.Find("RegisterProgressBar").activeSelf);

            game.Do("type PasswordField secret");
            // Clicked without running a frame, so the server's reply is not handled yet.
            EngineHost.Click(game.Find("RegisterButton"));
            // These asserts read the state right after the click: the fields are locked, the bar
            // is shown, and the alert text ends with a trailing space.
            Assert.False(game.Get<InputField>("UserNameField").interactable);
            Assert.False(game.Get<InputField>("PasswordField").interactable);
            Assert.True(game.Find("RegisterProgressBar").activeSelf);
            Assert.Equal("Creating Account... ", game.Text("AlertText"));
            game.Until(() => game.Find("EmailTokenForm").activeSelf);
            Assert.False(game.Find("RegisterForm").activeSelf);
            Assert.False(game.Find("RegisterProgressBar").activeSelf);
            Assert.Equal("Check Your Email For A Verification Token...", game.Text("AlertText"));
        }

        [Fact]
        public void L3_TheMailedTokenCreatesTheAccountShowsPlayAndSavesTheUser()
        {
            using var game = new Session(Scenes.Launcher, true);
            Online(game);
            // Fill builds the email from the name, and the PlayerPrefs check at the end expects
            // that email.
            Fill(game, "ann", "secret");
            game.Do("click RegisterButton");
            game.Until(() => game.Find("EmailTokenForm").activeSelf);
            game.Do("type EmailTokenField wrong", "click EmailTokenSubmitButton");
            // A wrong token must leave the form usable: the wait ends when the submit button is
            // interactable again, and the token field must be interactable too.
            game.Until(() => game.Get<Button>("EmailTokenSubmitButton").interactable);
            Assert.Contains("Wrong email verification token", game.Text("AlertText"));
            Assert.True(game.Get<InputField>("EmailTokenField").interactable);
            Assert.False(game.Find("PlayButton").activeSelf);

            // The token from LastToken follows the refused wrong one; with it the Play button
            // appears and the name and email are written to PlayerPrefs.
            game.Do("type EmailTokenField " + SecondClient.LastToken(game), "click EmailTokenSubmitButton");
            game.Until(() => game.Find("PlayButton").activeSelf);
            Assert.Equal("Account ann created", game.Text("AlertText"));
            Assert.True(game.Get<Button>("PlayButton").interactable);
            Assert.Equal("ann", PlayerPrefs.GetString("UserName"));
            Assert.Equal("ann@example.org", PlayerPrefs.GetString("Email"));
        }

        [Fact]
        public void L4_LoginByButtonOrEnterShowsPlayAndAWrongPasswordOffersAReset()
        {
            using var game = new Session(Scenes.Launcher, true);
            // The account is registered alongside the launcher before it connects, so the
            // launcher's own form is used only to log in.
            SecondClient.Register(game, "ann", "secret");
            Online(game);
            Fill(game, "ann", "wrong");
            game.Do("click LoginButton");
            game.Until(() => game.Find("PasswordResetButton").activeSelf);
            Assert.Contains("Wrong user name, email or password", game.Text("AlertText"));
            Assert.Equal(Color.red, game.Get<Text>("AlertText").color);
            Assert.False(game.Find("PlayButton").activeSelf);

            // Return is pressed instead of clicking; the output must show EnterButtonClicked, and
            // the corrected password must log in.
            game.Do("type PasswordField secret", "press Return");
            game.Until(() => game.Find("PlayButton").activeSelf);
            Assert.True(game.Get<Button>("PlayButton").interactable);
            Assert.Contains("EnterButtonClicked", game.Output.ToString());
            // The failed attempt's reply handlers are not added again: the success runs once.
            Assert.Equal(2, game.Output.ToString().Split("Authentication Complete!").Length);
        }

        [Fact]
        public void L5_PasswordResetWithTheMailedTokenSetsTheNewPassword()
        {
            using var game = new Session(Scenes.Launcher, true);
            // Registered with one password and logged in with another, so the failed login brings
            // up the reset button.
            SecondClient.Register(game, "ann", "old");
            Online(game);
            Fill(game, "ann", "forgot");
            game.Do("click LoginButton");
            game.Until(() => game.Find("PasswordResetButton").activeSelf);
            game.Do("click PasswordResetButton");
            // The click switches the forms without any wait: the reset form is shown and the
            // register form is hidden.
            Assert.True(game.Find("PasswordResetForm").activeSelf);
            Assert.False(game.Find("RegisterForm").activeSelf);

            game.Do("type ResetUserNameField ann", "type ResetEmailField ann@example.org", "type ResetPasswordField new", "click ResetSubmitButton");
            game.Until(() => game.Find("ResetTokenForm").activeSelf);
            Assert.False(game.Find("PasswordResetForm").activeSelf);
            game.Do("type ResetTokenField wrong", "click ResetTokenSubmitButton");
            game.Until(() => game.Get<Button>("ResetTokenSubmitButton").interactable);
            Assert.Contains("Wrong password reset token", game.Text("AlertText"));
            Assert.False(game.Find("PlayButton").activeSelf);

            game.Do("type ResetTokenField " + SecondClient.LastToken(game), "click ResetTokenSubmitButton");
            game.Until(() => game.Find("PlayButton").activeSelf);
            // A separate login through SecondClient with the new password shows that the reset
            // took effect for the registered user, not only on the launcher's screen.
            Assert.Equal("UserLogin_CallBack_Success", SecondClient.LogIn("ann", "new"));
        }

        [Fact]
        public void L6_ReturnWarnsFirstThenRestoresTheRegisterForm()
        {
            using var game = new Session(Scenes.Launcher, true);
            Online(game);
            Fill(game, "ann", "secret");
            game.Do("click RegisterButton");
            game.Until(() => game.Find("EmailTokenForm").activeSelf);

            // The first Return click only warns, in cyan, and leaves the token form up; the second
            // click goes back.
            game.Do("click ReturnButton");
            Assert.StartsWith("[WAIT!]", game.Text("AlertText"));
            Assert.Equal(Color.cyan, game.Get<Text>("AlertText").color);
            Assert.True(game.Find("EmailTokenForm").activeSelf);

            game.Do("click ReturnButton");
            Assert.False(game.Find("EmailTokenForm").activeSelf);
            Assert.True(game.Find("RegisterForm").activeSelf);
            // Going back must unlock the fields and the button that the register click locked.
            Assert.True(game.Get<InputField>("UserNameField").interactable);
            Assert.True(game.Get<Button>("RegisterButton").interactable);

            // The password reset form, in a launcher of its own (the press count is kept for the launcher's life).
            using var reset = new Session(Scenes.Launcher, true);
            Online(reset);
            // The second user is never registered in this test, so the login is expected to fail
            // and offer the reset button.
            Fill(reset, "bob", "wrong");
            reset.Do("click LoginButton");
            reset.Until(() => reset.Find("PasswordResetButton").activeSelf);
            reset.Do("click PasswordResetButton", "click ResetReturnButton");
            Assert.StartsWith("[WAIT!]", reset.Text("AlertText"));
            Assert.True(reset.Find("PasswordResetForm").activeSelf);
            reset.Do("click ResetReturnButton");
            Assert.False(reset.Find("PasswordResetForm").activeSelf);
            Assert.True(reset.Find("RegisterForm").activeSelf);
            Assert.True(reset.Get<Button>("LoginButton").interactable);
        }

        [Fact]
        public void L7_TheNextStartFillsTheRememberedNameAndEmail()
        {
            // Both sessions get this same path, so the second launcher starts from what the first
            // one stored; the GUID makes the file name unique to this run.
            string prefs = Path.Combine(Path.GetTempPath(), "nr_test_prefs_" + Guid.NewGuid().ToString("N") + ".json");
            using var first = new Session(Scenes.Launcher, true, prefs);
            SecondClient.Register(first, "ann", "secret");
            Online(first);
            Fill(first, "ann", "secret");
            first.Do("click LoginButton");
            first.Until(() => first.Find("PlayButton").activeSelf);

            // The second session passes false and is read at once, with no command or wait, so its
            // fields must already hold what the first login saved.
            using var next = new Session(Scenes.Launcher, false, prefs);
            Assert.Equal("ann", next.Get<InputField>("UserNameField").text);
            Assert.Equal("ann@example.org", next.Get<InputField>("EmailField").text);
        }

        [Fact]
        public void L8_ShowPasswordPrintsThePasswordUnmasked()
        {
            using var game = new Session(Scenes.Launcher);
            // While the field is a Password field, the six letters of secret print as six
            // asterisks; after the show-password click the same field prints as Standard with the
            // plain text.
            game.Do("type PasswordField secret", "show");
            Assert.Contains("PasswordField: input \"******\" (Password)", game.Output.ToString());

            game.Do("click ShowPasswordButton", "show");
            Assert.Contains("PasswordField: input \"secret\" (Standard)", game.Output.ToString());
        }

        [Fact]
        public void L9_TheTermsLineIsShown()
        {
            using var game = new Session(Scenes.Launcher);
            game.Do("show");
            // Only the start of the terms line, up to the version, is fixed here; the legal terms
            // part is checked only for its label.
            Assert.Contains("TermsText: text \"Launcher Version: V.02_10_6_19 | ", game.Output.ToString());
            Assert.Contains("| Legal Terms: ", game.Text("TermsText"));
        }

        [Fact]
        public void L10_PlayHidesTheLauncherFadesTheSplashAndLoadsTheWorld()
        {
            using var game = new Session(Scenes.Launcher, true);
            SecondClient.Register(game, "ann", "secret");
            Online(game);
            Fill(game, "ann", "secret");
            game.Do("click LoginButton");
            game.Until(() => game.Find("PlayButton").activeSelf);

            game.Do("click PlayButton");
            // Checked right after the Play click: the launcher's UI and its camera are both
            // inactive in the hierarchy.
            Assert.False(game.Find("LauncherUi").activeInHierarchy);
            Assert.False(game.Find("LauncherCamera").activeInHierarchy);
            // The waits add up to 1, 2.4 and 3.9 seconds after Play. The alpha must rise from
            // above zero to its peak and then fall, whatever the exact fade times are.
            game.Do("wait 1");
            float fadingIn = Splash(game);
            game.Do("wait 1.4");
            float shown = Splash(game);
            game.Do("wait 1.5");
            float fadingOut = Splash(game);
            Assert.True(0 < fadingIn && fadingIn < shown && fadingOut < shown, fadingIn + " " + shown + " " + fadingOut);

            // The world scene loads some frames later; after the load the splash image is gone,
            // but LoginClient is still found.
            game.Until(() => EngineHost.LoadedScene == Scenes.World);
            Assert.NotNull(game.Find("GameWorldManager"));
            Assert.Null(game.Find("SplashImage"));
            Assert.NotNull(game.Find("LoginClient"));
        }

        /// <summary>Waits for the launcher's connection to the authentication server.</summary>
        internal static void Online(Session game)
        {
            // L1 waits for the opposite state, a disconnected client, on its own instead of using
            // this helper.
            game.Until(() => game.Get<LoginClient>("LoginClient").isOnlineAndConnected);
        }

        /// <summary>Types a user name, its email (NAME@example.org) and a password into the register/login form.</summary>
        internal static void Fill(Session game, string name, string password)
        {
            game.Do("type UserNameField " + name, "type EmailField " + name + "@example.org", "type PasswordField " + password);
        }

        static float Splash(Session game)
        {
            // Read from the CanvasRenderer because CrossFadeAlpha in the UI stub changes that
            // alpha and leaves Image.color unchanged; the getter adds a CanvasRenderer when the
            // image has none.
            return game.Get<Image>("SplashImage").canvasRenderer.GetAlpha();
        }
    }
}
