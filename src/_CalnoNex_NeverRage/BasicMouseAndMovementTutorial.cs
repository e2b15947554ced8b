/*
 * Runs the four-step movement tutorial in dialogue panel 1. Each step clears the shared
 * typing-complete flag, types one instruction through Text_AutoTyper and bumps
 * MovementIntruction_Count. The start, finish and settings steps are public and are not called
 * from this file. Only the jumping step is started here: Update starts it once the Deva chat has
 * closed and set JumpingTutorial_Triggered. While JumpingTutorial_Started is set, a Space press
 * after a fully typed line closes the panel and records JumpingTutorial_Complete.
 */
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class BasicMouseAndMovementTutorial : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            //when the texline is completed we want the trigger to change and start the jump 
            if (Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete && ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Triggered)
            {
                // The trigger is cleared before starting so the jump step runs once. The typing
                // flag is still true from the last finished line, so without this the tutorial
                // would restart every frame.
                ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Triggered = false;
                print("BasicMovement Dialogue Count:" + Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count);
                Start_JumpingTutorial();
            }

            //When user has hit skip in space bar and jumping tutortial has started next space bar hit complete jump
            if (Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete && ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Started && Input.GetKeyDown(KeyCode.Space))
            {
                // Start_JumpingTutorial set the typing flag false, so this Space press is only
                // taken once its instruction has fully typed. CloseDialoguePanel then records the
                // jump step as complete.
                CloseDialoguePanel();
            }

        }//End of Method


        public void Start_Movement_Tutorial()
        {
            // The flag is reset before TypeOutLetters because the typer's coroutine types its
            // first letter during the call. A one-letter line would set the flag true right then,
            // and clearing it afterwards would lose that.
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Reset Boolean value

            DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1(); //Make This Panel Appear
            // The Space prompt stays hidden for this first step; FinishMouseandMovementTutorial
            // turns it back on.
            DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled = false;
            ZoneOneManager._Script.Zone1DataBase.Intro_Movement_Tutorial_Started = true;
            // At 0.1 seconds per letter, a 40-letter instruction takes about 4 seconds before
            // textLineTypingComplete turns true.
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.MovementInstruction1, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.MovementInstruction1_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count++;

        }//End of method

        public void FinishMouseandMovementTutorial()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Set To False

            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1();
            }

            // The typer appends letters and only flags completion when the box text equals the
            // whole line, so leftover text here would keep the flag false.
            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1.text = "";
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.MovementInstruction2, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.MovementInstruction2_Complete = true;
            ZoneOneManager._Script.Zone1DataBase.Intro_MouseMovement_Tutorial_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count++;

            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled)
            {
                DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled = true;
            }
        }//End of method
         

        public void Start_SettingsMenuTutorial()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Set To False


            // Unlike FinishMouseandMovementTutorial, this re-enables the Space prompt only when
            // the panel had been closed.
            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1();

                if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled)
                {
                    DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled = true;
                }
            }

            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1.text = "";
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.MovementInstruction3, 0.1f);
            Zone1_Intro_DialogueTemplate._Script.MovementInstruction3_Complete = true;
            Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count++;
        }//End of method

        public void Start_JumpingTutorial()
        {
            Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete = false;//Set To False

            if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Enable_DialoguePanel_1();
                if (!DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled)
                {
                    DialoguePanel_GameObjectContainer._Script.DialoguePanel_1_SpaceBarText.enabled = true;
                }
            }

            Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1.text = "";
            Text_AutoTyper._Script.TypeOutLetters(Zone1_Intro_DialogueTemplate._Script.DialogueText_Box1, Zone1_Intro_DialogueTemplate._Script.MovementInstruction4, 0.1f);
            //Dont shange this boolean on line complete because this the final thing to close;
            ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Started = true;
            Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count++;

        }//End of Method

        public void CloseDialoguePanel()
        {
            if (DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
            {
                DialoguePanel_GameObjectContainer._Script.Disable_DialoguePanel_1();
            }

            // JumpingTutorial_Complete is recorded only if the jump step began, even when the
            // panel was already closed.
            if (ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Started)
            {
                ZoneOneManager._Script.Zone1DataBase.JumpingTutorial_Complete = true;
            }


        }//End of method


    }//End of class
}//End of Namespace
