using UnityEngine;
using UnityEngine.UI;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Keeps the player name and email in PlayerPrefs and fills the input fields.
    /// </summary>
    public class PlayerPreference : MonoBehaviour {

        public InputField playerNameInputField, playerEmailInputField;

        private void Start()
        {
            // PlayerPref player name and user info if they exist
            if (PlayerPrefs.HasKey("UserName") && PlayerPrefs.HasKey("Email"))
            {
                // Logging only; the fields below are filled whether the keys exist or not.
                Debug.Log("UserName:  [" + PlayerPrefs.GetString("UserName") + "] UserEmail:  [" + PlayerPrefs.GetString("Email") + "] ");
            }


            // Get And Set Username and email
            playerEmailInputField.text = LoginClient._Script.loginUserEmail_InputField.text = PlayerPrefs.GetString("Email");
            // A missing key gives an empty string, which clears both fields.
            playerNameInputField.text = LoginClient._Script.loginUserName_InputField.text = PlayerPrefs.GetString("UserName");
        }

        /// <summary>
        /// PlayerPrefs.Save is not called, so the values are written on a normal quit.
        /// </summary>
        public void SaveUserName_SaveUserEmail(string userName, string userEmail)
        {
            // Create a player preference for User Name
            PlayerPrefs.SetString("UserName", userName);


            // Create a player preference for User Email
            PlayerPrefs.SetString("Email", userEmail);
        }
    }
}
