/*
 * Drives the three-line chat with Deva in dialogue panel 2 and then hands off to the jumping
 * tutorial. Update starts the greeting once when Angel_Deva_Chat_Triggered is set, using
 * Angel_Deva_Chat_Started as a one-shot guard. After that, each Space press following a fully
 * typed line advances the chat based on Angel_dialogueLineCount. Every dialogue step clears the
 * shared typing flag, types one line through Text_AutoTyper and increments the count, so the count
 * picks the next step. Closing hides the panel and the cutscene camera, sets
 * JumpingTutorial_Triggered and shows the gate key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    public class DevaTheSpiritSpawner : MonoBehaviour
    {
        public static DevaTheSpiritSpawner _Script;
        /// <summary>
        /// This camera is turned off when the chat closes, so it must be assigned, here or through
        /// SetCutSceneCamera, before CloseDialoguePanel runs.
        /// </summary>
        public GameObject CutSceneCameraReff;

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


        void Update()
        {
            if (ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Triggered && !ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Started)//If the angel chat is triggered and has not started yet
            {
                ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Started = true;//Set boolean to true to prevent overuse
                // Type reads the typer's textBox field on every letter, so a Type coroutine still
                // running would append to whatever box the greeting assigns. It is halted first.
                Text_AutoTyper._Script.StopCoroutine("Type");
                this.GreetPlayer(); //Start scripted greeting
            }

            //Controls the count of the dialogue switch statement
            if (Input.GetKeyDown(KeyCode.Space) && Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete && ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Triggered)
            {
                print("Deva Dialogue Count:" + Zone1_Intro_DialogueTemplate._Script.Angel_dialogueLineCount);
                // Trace: the greeting leaves the count one higher, so with it at 1, Space gives
                // the purpose line (count goes to 2), then the challenge (to 3), then closes.
                // Closing does not increment, so later presses at 3 reach CloseDialoguePanel again
                // and find the panel inactive.
                switch (Zone1_Intro_DialogueTemplate._Script.Angel_dialogueLineCount)
                {
                    case 1:
                        GivePlayerAPurpose();
                        break;
                    case 2:
                        GivePlayerChallenge();
                        break;
                    case 3:
                        CloseDialoguePanel();
                        break;
                    default:
                        print("Diva chat default");
                        break;
                }
            }
        }

        public void SetCutSceneCamera(GameObject camera)
        {
            CutSceneCameraReff = camera;
        }


        public void GreetPlayer()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value


            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_2.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_2();
            }


            // The greeting types into whatever the box already holds; the later steps clear it
            // first.
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box2, Zone1_Intro_DialogueTemplate._Script.AngelInstruction1, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.AngelInstruction1_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.Angel_dialogueLineCount++;


        }//End of method

        public void GivePlayerAPurpose()
        {

            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value


            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_2.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_2();
            }


            // Clearing matters because the typer only flags completion when the box text equals
            // the full line.
            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box2.text = "";
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box2, Zone1_Intro_DialogueTemplate._Script.AngelInstruction2, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.AngelInstruction2_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.Angel_dialogueLineCount++;

        }//End of method

        public void GivePlayerChallenge()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value


            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_2.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_2();
            }


            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box2.text = "";
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box2, Zone1_Intro_DialogueTemplate._Script.AngelInstruction3, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.AngelInstruction3_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.Angel_dialogueLineCount++;

        }//End of method

        public void CloseDialoguePanel()
        {
            // The active check makes repeat calls do nothing, so the hand-off flags below are set
            // at most once per opening of the panel.
            if (DialoguePanel_GameObjectContainer._Script.DialoguePanel_2.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Disable_DialoguePanel_2();
                CutSceneCameraReff.SetActive(false);
                ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Complete = true;
                // This is the flag that BasicMouseAndMovementTutorial.Update watches to start the
                // jumping tutorial.
                ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Triggered = true;
                Collectable_GameObjectContainer._Script.Gate_key.SetActive(true);
            }//If is active panel

        }//End of method
    }//End of Class
}//End of namespace
