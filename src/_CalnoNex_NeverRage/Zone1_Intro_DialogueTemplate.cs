/*
 * Holds the intro zone's dialogue as a scene singleton. Awake fills in the fixed lines for the
 * movement, angel, guardian, inventory and damage tutorials, and each line has a public completion
 * flag beside it. No flag or counter is changed in this class, because other scripts drive them.
 * ZoneOneManager reads textLineTypingComplete, MovementInstruction1_Complete and
 * MovementIntruction_Count to decide when the tutorial moves on. AngelTextBoxTrigger turns itself
 * off once AngelInstructions_Complete is true.
 */
using UnityEngine;
using UnityEngine.UI;

//This class will as a singleton ONLY provide information of the Intro cut scene.
namespace _CalnoNex_NeverRage
{
    public class Zone1_Intro_DialogueTemplate : MonoBehaviour
    {
        #region Singleton
        //Script Reference in here!
        public static Zone1_Intro_DialogueTemplate _Script;
        /// <summary>
        /// UI Text slots for the dialogue boxes. Nothing in this class writes to them, so whichever
        /// script shows the lines must assign them.
        /// </summary>
        public Text DialogueText_Box1, DialogueText_Box2, DialogueText_Box3, DialogueText_Box4;

        public string[] Sentence;
        /// <summary>
        /// ZoneOneManager reads this when Space is pressed: a value of 2 starts the settings-menu
        /// tutorial and 3 closes the dialogue panel, while any other value does nothing there.
        /// </summary>
        public int MovementIntruction_Count;

        public string MovementInstruction1;
        /// <summary>
        /// ZoneOneManager marks the movement tutorial complete only when this is true, typing has
        /// finished, and a W, A, S or D key goes down in that same frame.
        /// </summary>
        public bool MovementInstruction1_Complete;
        public string MovementInstruction2;
        public bool MovementInstruction2_Complete;
        public string MovementInstruction3;
        public bool MovementInstruction3_Complete;

        public string MovementInstruction4;
        public bool MovementInstruction4_Complete;

        /// <summary>
        /// This counter, GuardianEmberTextLine_Count and the other counters are never changed in
        /// this class, so they start at zero unless set in the Inspector.
        /// </summary>
        public int Angel_dialogueLineCount;
        /// <summary>
        /// AngelTextBoxTrigger disables itself once this becomes true.
        /// </summary>
        public bool AngelInstructions_Complete;

        public string AngelInstruction1;
        public bool AngelInstruction1_Complete;
        public string AngelInstruction2;
        public bool AngelInstruction2_Complete;
        public string AngelInstruction3;
        public bool AngelInstruction3_Complete;
        public string AngelInstruction4;
        public bool AngelInstruction4_Complete;

        public int GuardianEmberTextLine_Count;
        public bool GuardianEmber_DialogueComplete;

        public string GuardianEmber_TutorialText1;
        public bool GuardianEmber_TutorialText1_Complete;
        public string GuardianEmber_TutorialText2;
        public bool GuardianEmber_TutorialText2_Complete;
        public string GuardianEmber_TutorialText3;
        public bool GuardianEmber_TutorialText3_Complete;
        public string GuardianEmber_TutorialText4;
        public bool GuardianEmber_TutorialText4_Complete;
        public string GuardianEmber_TutorialText5;
        public bool GuardianEmber_TutorialText5_Complete;
        public string GuardianEmber_TutorialText6;
        public bool GuardianEmber_TutorialText6_Complete;
        public string GuardianEmber_TutorialText7;
        public bool GuardianEmber_TutorialText7_Complete;
        public string GuardianEmber_TutorialText8;
        public bool GuardianEmber_TutorialText8_Complete;

        public int inventoryTutorialDialogueCount;
        public string Inventory_Tutorial_Text1;
        public bool Inventory_Tutorial_Text1_Complete;
        public string Inventory_Tutorial_Text2;
        public bool Inventory_Tutorial_Text2_Complete;
        public string Inventory_Tutorial_Text3;
        public bool Inventory_Tutorial_Text3_Complete;
        public string Inventory_Tutorial_Text4;
        public bool Inventory_Tutorial_Text4_Complete;

        public int DamageTutorial_Count;
        public string Damage_TutorialText1;
        public bool Damage_TutorialText1_Complete;
        public string Damage_TutorialText2;
        public bool Damage_TutorialText2_Complete;

        /// <summary>
        /// All three tutorial steps in ZoneOneManager check this flag, and no step advances while
        /// it is false, so a line must finish typing before key presses count.
        /// </summary>
        public bool textLineTypingComplete;
        /// <summary>
        /// The first instance to be enabled becomes _Script, and a later one destroys only this
        /// component, not its GameObject.
        /// </summary>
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

        /// <summary>
        /// Awake runs before OnEnable on the same component, so every instance fills these strings,
        /// even a duplicate that is about to destroy itself, and any Inspector values for them are
        /// overwritten.
        /// </summary>
        private void Awake()
        {

            MovementInstruction1 = "Use WASD to move and your Mouse to Look around."; 
            MovementInstruction2 = "Excellent! If You click [Escape] you will find ways to adjust yourself to this world!"; 
            MovementInstruction3 = "Now that you know how to move and look around. Try going to your spawner, I'm sure she's waiting to greet you!";
            MovementInstruction4 = "To Jump [SpaceBar].";

            //Awake is to prefill all my variable strings with my NPC's IF iy were data base related they won't be hardcoded but for now we can move further with this!
            AngelInstruction1 = "Welcome To The Astral Plane young spirit.";
            AngelInstruction2 = "Your spawning has a great purpose, which is to increase the population of those existing on the lower plane. ";
            AngelInstruction3 = "In Order to pass through this realm, you must complete few challenges. Are you ready?";
            AngelInstruction4 = "Great! Now I shall manifest the key to the gates. Good Luck!";

            GuardianEmber_TutorialText1 = "Hi There Young Spirit";
            GuardianEmber_TutorialText2 = "I am Garyx, The Guardian Angel of Flames";
            GuardianEmber_TutorialText3 = "I will assit you with power-ups and new vessels.";
            GuardianEmber_TutorialText4 = "If you retrieve an ember from below!";
            GuardianEmber_TutorialText5 = "You are back! Now, let me see the tressure!...";
            GuardianEmber_TutorialText6 = "Splended! Every living spirit has its own dimesion for storing any item, an INVENTORY. It's automatic, all you have to is think about it and BOOM!...";
            GuardianEmber_TutorialText7 = "You are one smart little spirit...Keep listening to your inner voice and you shall never go astray";

            //Inventory Stuff
            Inventory_Tutorial_Text1 = "Click the 'I' button on your keyboard to find out where you kept the tressure.";
            Inventory_Tutorial_Text2 = "That is your inventory. You can only keep 20 items in it, the item's size does not matter.";
            Inventory_Tutorial_Text3 = "You are soul-bound to your inventory and the weight of the item within it adds on to your own weight.";
            Inventory_Tutorial_Text4 = "Remember 'I' is for Inventory. Now, Click 'I' to close your inventory.";

            Damage_TutorialText1 = "Yey! You've taken your very first leap! However, you've also taken a decent amount of fall damage! Sadly, getting damaged is not a good thing.";
            Damage_TutorialText2 = "If your healthbar, which is at the top left drops to zero Deva will have to reset and respawn you.Please be careful, I dont think this place is safe.";

        }
    }
}
