using System.Collections;//Not Needed For this Script
using System.Collections.Generic;//Not Needed For this Script
using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Holds the scene's dialogue panel objects in one place so the tutorial and NPC scripts can
    /// reach them through _Script. All four panel fields must be assigned in the Inspector.
    /// </summary>
    public class DialoguePanel_GameObjectContainer : MonoBehaviour
    {
        //Singleton Instance
        public static DialoguePanel_GameObjectContainer _Script;

        public GameObject DialoguePanel_1;
        /// <summary>
        /// The tutorial scripts turn this prompt off while the first movement line types and back
        /// on for later lines.
        /// </summary>
        public Text DialoguePanel_1_SpaceBarText;
        public GameObject DialoguePanel_2;
        public GameObject DialoguePanel_3;
        public GameObject DialoguePanel_4;

        //Guarantees On Enable and Singleton Instantiation happens before start();
        void OnEnable()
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
        //-----------------------------------------------------|Dialogue Panel 1 Methods|-------------------------------------------------------------
        public void Disable_DialoguePanel_1()
        {
            DialoguePanel_1.SetActive(false);

        }
        public void Enable_DialoguePanel_1()
        {
            DialoguePanel_1.SetActive(true);
        }

        //-----------------------------------------------------|Dialogue Panel 2 Methods|-------------------------------------------------------------

        public void Disable_DialoguePanel_2()
        {
            DialoguePanel_2.SetActive(false);
        }
        public void Enable_DialoguePanel_2()
        {
            DialoguePanel_2.SetActive(true);
        }

        //-----------------------------------------------------|Dialogue Panel 3 Methods|-------------------------------------------------------------
        public void Disable_DialoguePanel_3()
        {
            DialoguePanel_3.SetActive(false);
        }
        public void Enable_DialoguePanel_3()
        {
            DialoguePanel_3.SetActive(true);
        }

        //-----------------------------------------------------|Dialogue Panel 4 Methods|-------------------------------------------------------------

        public void Disable_DialoguePanel_4()
        {
            DialoguePanel_4.SetActive(false);
        }
        public void Enable_DialoguePanel_4()
        {
            DialoguePanel_4.SetActive(true);
        }

        // Start is called before the first frame update
        void Start()
        {

        }

    }//End of class
}//End of NameSpace
