using System.Collections;//Not Needed For This one
using System.Collections.Generic;//Not Needed For This one
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// The guardian's dialogue runs on F presses. GreetPlayer leaves GuardianEmberTextLine_Count at
    /// 1, and the switch below moves it through lines 2 to 4.
    /// </summary>
    public class GuardianEmber : MonoBehaviour, Ai_Interface
    {
        //Singleton Instance
        public static GuardianEmber _Script;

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
            //Subscribe To Event 
            //Player Enter alter Trigger Volume
            Zone1AlterTrigger._Script.PlayerEntersAlter_TriggerSphere += this.GreetPlayer; //Subscribing
        }//End of Start();

        void Update()
        {
            //Controls the count of the dialogue switch statement
            //When Player Hits F And The Last Text Line Is Complete
            if (Input.GetKeyDown(KeyCode.F) && Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete)
            {

                // Counts of 4 or more match no case, so F does nothing once the fourth line has
                // been given. CloseDialoguePanel is never reached from here.
                switch (Zone1_Intro_DialogueTemplate._Script.GuardianEmberTextLine_Count)
                {
                    //start with 1
                    case 1:
                        IntroduceSelf();
                        break;
                    case 2:
                        GivePlayerQuest();
                        break;
                    case 3:
                        GiveHitAboutPlayerQuest();
                        break;
                }
            }
        }//End of Update Controlling Dialogue;

        public void GreetPlayer() //First Dialogue With Player
        {

            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value


            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_3.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_3();
            }

            // This flag and TutorialText1_Complete are the conditions IntroduceSelf checks before
            // it runs.
            ZoneOneManager._Script.Zone1DataBase.Alter_Greeting_Started = true;//To Prevent Dialogue overuse,even tho this script should be triggered only once
            // Panel 3's box is not cleared before this first line, so it must start empty for the
            // completion check to work.
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3, Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText1, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText1_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.GuardianEmberTextLine_Count++;

        }//End of GreetPlayer();

        public void IntroduceSelf()
        {
            // Without the greeting having run, F at count 1 does nothing and the count stays where
            // it is.
            if (ZoneOneManager._Script.Zone1DataBase.Alter_Greeting_Started && Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText1_Complete)
            {
                Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value


                if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_3.activeInHierarchy)
                {
                    DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_3();
                }



                Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3.text = "";//Empty Box of Previous Text;
                ZoneOneManager._Script.Zone1DataBase.Alter_IntroduceSelf_Complete = true;
                Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3, Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText2, 0.1f);
                Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText2_Complete = true;
                Zone1_Intro_DialogueTemplate._Script.GuardianEmberTextLine_Count++;
            }


        }//End of method

        public void GivePlayerQuest()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value
            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_3.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_3();
            }


            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3.text = "";//Empty Box of Previous Text;
            ZoneOneManager._Script.Zone1DataBase.Alter_IntroduceSelf_Complete = true;
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3, Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText3, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText3_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.GuardianEmberTextLine_Count++;

        }

        public void GiveHitAboutPlayerQuest()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value
            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_3.activeInHierarchy)//If we are viewing that certain panel let s not enable it/turn on
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_3();
            }


            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3.text = "";//Empty Box of Previous Text;
            ZoneOneManager._Script.Zone1DataBase.Alter_IntroduceSelf_Complete = true;
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box3, Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText4, 0.1f);
            // The health UI first appears with this fourth line, together with the flag marking
            // the fetch quest as given.
            LocalPlayerHealthCanvas._Script.ShowHealthUi();
            Zone1_Intro_DialogueTemplate._Script.GuardianEmber_TutorialText4_Complete = true;
            ZoneOneManager._Script.Zone1DataBase.Alter_GiveFetchQuest_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.GuardianEmberTextLine_Count++;

        }
        public void CloseDialoguePanel()
        {
            if (DialoguePanel_GameObjectContainer._Script.DialoguePanel_3.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Disable_DialoguePanel_3();

            }//If is active panel

        }//End of method
    }//End of GuardianEmber Class
}//End of NameSpace
