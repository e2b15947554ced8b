/*
 * Unmasks a password input field's text when its click handler runs, by switching the field to
 * standard content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace _zalleVia_NeverRage
{
    public class ShowPasswordInputFieldContent : MonoBehaviour
    {
        public InputField passwordInputField;
        public void OnClick_showPassword()
        {
            // Nothing in this class sets the type back to Password, so the text stays visible
            // after the click.
            passwordInputField.contentType = InputField.ContentType.Standard;
        }
    }
}
