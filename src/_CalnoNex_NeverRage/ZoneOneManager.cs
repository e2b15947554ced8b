using UnityEngine;
using UnityEngine.UI;
using ootii.Actors;

namespace _CalnoNex_NeverRage
{
    //Deva Introduction Tutorial and Movement Tutorial will both have its own complete check
    //when they both are true ONLY then the tutorial example files will allow player to go to the gate
    //Triggers for Intro_MouseMovement_Tutorial_Complete is controlled by TutorialCutScene.cs

    //The script manager makes the required other scripts required as well.
    //This manager script is intensive and overlaps many scripts. However, each script is cached in memory and has a function call to initiate the process.
    //Meaning say the ZoneOneManager()[asking if this is startiong movement tutorial or not, as long as ONE camera position is triggered it will remain closed.]
    [RequireComponent(typeof(BasicMouseAndMovementTutorial)),RequireComponent(typeof(ZoneOneTriggerColliderManager))]
    public class ZoneOneManager : MonoBehaviour
    {
        #region Singleton
        //Script Reference in here!
        public static ZoneOneManager _Script;
        /// <summary>
        /// This list is read by ZoneOneTriggerColliderManager and the next one by
        /// ZoneOneCollectableTriggerColliderManager. Both must be assigned before any trigger
        /// fires.
        /// </summary>
        public Game_Zone_TriggerCollidersNames_Template Zone1TriggerCollidersNames;
        public Game_Zone_TriggerCollidersNames_Template CollectableObjectNames;
        /// <summary>
        /// Shared tutorial state. The collider managers set its flags, and Update reads them every
        /// frame.
        /// </summary>
        public Zone1DataBase_Template Zone1DataBase;
        public NPCNames_Template NPCNames;
        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Destroy(this);
            }
        }
        #endregion

        //script references to call on a specific method that will initiate the tutorial
        public BasicMouseAndMovementTutorial basicTutorial;

        //Constant changing variable used to disable the non-local movement tutorial once the player starts.
        int MovedMouse;

        

        //ACTION-EVENT
        //This singleton will trigger when the script succesfully loads
        //(1) anything that requires to notified when the script is done loading - know when it happens?
        public event System.Action Zone1LoadingComplete;

        /// <summary>
        /// RequireComponent guarantees BasicMouseAndMovementTutorial, so GetComponent finds it on
        /// this object. HideGateKey needs Collectable_GameObjectContainer._Script to be set before
        /// this Start runs.
        /// </summary>
        void Start()
        {
            //Each time the singleton script is succesfully loaded, it will automatically look for the same script inside its game object
            basicTutorial = GetComponent<BasicMouseAndMovementTutorial>();

            //Start the basic 4 dialogue chat-box tutorial for the player -1
            basicTutorial.Start_Movement_Tutorial();

            //Disable Jumping and Sprinting
            Disable_Jumping_Sprinting();

            //hide the gate key
            HideGateKey();
        }

        // Update is called once per frame
        void Update()
        {
            #region -1 Movement Tutorial
            //Check if the movement tutorial has started
            if (Zone1DataBase.Intro_Movement_Tutorial_Started && !Zone1DataBase.Intro_Movement_Tutorial_Complete && !Zone1DataBase.Angel_Deva_Chat_Triggered)
            {
                //If the player clicks once + text is printed AND text is done!
                if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D))
                {
                    // GetKeyDown counts only the frame a key goes down, so a key held from earlier
                    // does not count. The press must come after the line has finished typing.
                    if (Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete)
                    {
                        // Both flags must be true on the frame of the press. Otherwise the press
                        // is lost and the player must press again.
                        if (Zone1_Intro_DialogueTemplate._Script.MovementInstruction1_Complete)
                        {
                            //Step 2 Allow Next Dialogue
                            Zone1DataBase.Intro_Movement_Tutorial_Complete = true;
                        }
                    }
                    
                }
                
            }
            #endregion

            #region -2 MouseMovement Tutorial
            //Step 3 Allow Next Dialogue
            if (Zone1DataBase.Intro_Movement_Tutorial_Complete && !Zone1DataBase.Intro_MouseMovement_Tutorial_Complete)
            {
                // This call repeats every frame while the condition holds. It stops only once
                // Intro_MouseMovement_Tutorial_Complete is set.
                if (Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete && !Zone1DataBase.Angel_Deva_Chat_Triggered)
                {
                    //Start next lines of dialogue based on the basic tutorial which is the mouse movement.
                    //Start the basic 4 dialogue chat-box tutorial for the player -2
                    basicTutorial.FinishMouseandMovementTutorial();
                }
            }
            #endregion

            #region -3 Jumping Tutorial(Spacebar) and Escape(Pause-Game Panel)
            //To KeyboardShortKey
            //when the final case indexes have reached their positions and condition is true, allow it to execute the Escape-PauseGamePanel dialogue via BasicMouseAndMovementTutorial_Manager.cs method

            //Allow Proceeding to the next sentence when the escape case key is pressed at 1
            if (Input.GetKeyDown(KeyCode.Space) && !Zone1DataBase.Angel_Deva_Chat_Triggered)
            {
                //get the state of the type writing
                if (Zone1_Intro_DialogueTemplate._Script.textLineTypingComplete && Zone1DataBase.Intro_MouseMovement_Tutorial_Complete && Zone1DataBase.Intro_Movement_Tutorial_Complete)
                {
                    //Then the first index of the sentence array in the 1st panel which is dialoguetextbox is now activated.
                    print("BasicMovement Dialogue Count:" + Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count);
                    // A count other than 2 or 3 leaves the Space press unused. All three steps
                    // stop reacting once Angel_Deva_Chat_Triggered is set.
                    switch (Zone1_Intro_DialogueTemplate._Script.MovementIntruction_Count)
                    {
                        //Settings Tutorial: If the intro movement tutorial has reached the 4th dialogue and space bar is pressed, the dialogue for settings tutorial will play out!
                        case 2:
                            //This method has the animation inside and will finalize itself with the text dialogue public variable.
                            basicTutorial.Start_SettingsMenuTutorial();
                            break;
                        case 3:
                            //he has reached the settings panel and the close dialogues has been shown, you are expected to close this panel now.
                            basicTutorial.CloseDialoguePanel();
                            break;
                    }
                }
            }
            #endregion

        }

        public void Disable_Jumping_Sprinting()
        {
            //We dont need to for they do not jump
            
        }

        public void HideGateKey()
        {
            // The key is deactivated, not destroyed, so the reference in
            // Collectable_GameObjectContainer stays usable for showing it again.
            Collectable_GameObjectContainer._Script.Gate_key.SetActive(false);
        }
    }
}
