using System.Collections; //IEnumerator feature
using UnityEngine;
using UnityEngine.UI; //To Access UI 

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Only one instance is kept through _Script; every dialogue script calls TypeOutLetters on
    /// that one instance.
    /// </summary>
    public class Text_AutoTyper : MonoBehaviour
    {
        //Singleton Instance
        public static Text_AutoTyper _Script;

        int index; //Used to iterate thru splitchar array
        public Text textBox;
        public string sentences;
        public float typingSpeed;




        //Guarantees On Enable and Singleton Instantiation happens before start();
        private void OnEnable()
        {
            if (_Script == null)
            {
                //Instanciate this script
                _Script = this;
            }
            else if (_Script != this)
            {
                //Try to insure that their is only one of this class for singleton functionality instead of multiple scripts
                Destroy(this);
            }

        }//End of on Enable.

        /// <summary>
        /// Starts by string name, so only StopCoroutine("Type") can stop it. A second call while
        /// typing runs two coroutines that append into the same box.
        /// </summary>
        public void TypeOutLetters(Text textBoxValue, string sentencesValue, float typingSpeedValue)
        {

            textBox = textBoxValue;
            sentences = sentencesValue;
            typingSpeed = typingSpeedValue;

            StartCoroutine("Type");


        }//End of method

        IEnumerator Type()
        {

            // The box is not cleared here, so callers empty it first. Otherwise the equality check
            // below never matches and the completion flag is never set.
            foreach (char letter in sentences.ToCharArray())
            {
                textBox.text += letter;//This takes text from given textbox and adds the new character
                // Completion is found by comparing the whole box text with the sentence. For an
                // 11-letter line this is true after the 11th letter, and the dialogue scripts wait
                // for the flag before accepting the next key.
                if (textBox.text == sentences)
                {
                    Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = true;
                    StopCoroutine("Type");

                }
                yield return new WaitForSeconds(typingSpeed);
            }
        }//End of Type method that uses IEnumerator Type Function. 


        public void stop_Typing()
        {
            StopCoroutine("Type");
        }//End of stop_Typing

        public void increase_TypingSpeed()
        {
            // Raising the delay between letters slows typing down. For example, 0.1 becomes 0.8
            // seconds per letter.
            typingSpeed += 0.7f;
        }//End of increase_TypingSpeed

    }//End of Class
}//End of NameSpace
