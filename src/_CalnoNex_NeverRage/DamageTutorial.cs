using System.Collections;//Not needed for this class
using System.Collections.Generic;//Not needed for this class
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Shows two fall-damage lines on panel 1 after a short delay. DamageTutorial_Count chooses the
    /// Space action.
    /// </summary>
    public class DamageTutorial : MonoBehaviour
    {
        //Singleton Instance
        public static DamageTutorial _Script;

        [SerializeField]
        float time;//Attribute for time giving a delay before pronting dialogue after we fall;

        [SerializeField]bool canGiveFallDamageTutorial; //This is for us to start the timer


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

        void Start()
        {
            // The delay is reset once per scene, so the tutorial can fire only one time unless
            // time is raised again.
            time = 0.6f; //initiate our time for each player

            //Arm the delay when the player lands from a fall
            Falling._Script.AnnoucedEvent_Fell += StartTimer;
        }//End Of Start

        void Update()
        {
            //Force our Damage Tutorial to wait.
           if (canGiveFallDamageTutorial && time > 0f)
            {
                time = time - Time.deltaTime;
                if (time <= 0f)
                {
                    Start_DamageTutorial();
                    // Disarmed after firing, and time is now 0 or below, so the countdown cannot
                    // run again.
                    canGiveFallDamageTutorial = false;
                }
            }

            //When Player Hits Space And Last Dialogue Tex line is true  
            if (Input.GetKeyDown(KeyCode.Space) && Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete)
            {
                print(Zone1_Intro_DialogueTemplate._Script.DamageTutorial_Count);//debug

                // After Start_DamageTutorial the count is 1, so Space gives the warning and then
                // closes the panel.
                switch (Zone1_Intro_DialogueTemplate._Script.DamageTutorial_Count)
                {
                     //start with 1

                    case 1:
                        Warn_PlayerAboutPotentialDanger();
                        break;
                    case 2:
                        CloseDialoguePanel();
                        break;
                }//End of Switch
                return;
            }

        }//end of Update

        void OnTriggerEnter(Collider other)
        {

        }//End of OnTriggerEnter Method

        /// <summary>
        /// Arms the countdown only if the damage tutorial is not yet complete.
        /// </summary>
        void  StartTimer()
        {
            if (!ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Complete)
            {
                canGiveFallDamageTutorial = true;
            }
        }

        public void Start_DamageTutorial()
        {

            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value
            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1();
            }
            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1.text = "";//Empty Box of Previous Text;
            ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Started = true;
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.Damage_TutorialText1, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.Damage_TutorialText1_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.DamageTutorial_Count++;
        }//End of method

        public void Warn_PlayerAboutPotentialDanger()
        {
             // Runs only after the first damage line. Clearing Started right away means a second
             // call cannot repeat the warning.
             if (ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Started)
            {
                Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value
                ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Started = false;
                if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
                {
                    DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1();
                }
                 Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1.text = "";//Empty Box of Previous Text;
                    Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.Damage_TutorialText2, 0.1f);
                    Zone1_Intro_DialogueTemplate._Script.Damage_TutorialText2_Complete = true;
                    Zone1_Intro_DialogueTemplate._Script.DamageTutorial_Count++;
                ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Complete = true; 
                }


            }
        public void CloseDialoguePanel()
        {
            //Check if Boolean of text inside tutorial panel is done before closing it
            if (Zone1_Intro_DialogueTemplate._Script.Damage_TutorialText2_Complete)
            {
                DialoguePanel_GameObjectContainer._Script.Disable_DialoguePanel_1();
                ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Complete = true;
                ZoneOneManager._Script.Zone1DataBase.Player_Damage_Tutorial_Started = true;
            }

        }//End of method
    }//End of class
}//End of Neamspace
