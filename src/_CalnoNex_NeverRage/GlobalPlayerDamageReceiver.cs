using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    //This class is attached to the global player gameobject
    //Well each player instance does not received information about other players for moves and attacks like boss monsters
    //so we will have to make animationstatesync server code and animationstate updater client code
    //so when the damage dealer deals dmg it'll debit it to the damage receiver through the ID its been said that you're targetting

    //when this script class initializes it simply know if its the player model thats been spawned OR the its your player model
    //this method is to negate the existence of more than one input.horizontal axis for you and global!
    //imagine many players running from some side at the same time you couldn't have multiple animator instances reflect one movement!
    //pacing wise.. and its not only pacing its vector wise as well, direction will be wild. and not possible and so you and player one will only
    //react to an input.horizontal.value(.column) of its own.
    public class GlobalPlayerDamageReceiver : MonoBehaviour, IDamagable
    {
        public string GlobalPlayerID;

        public PlayerConditionManager PopUpManagerHandler;
        #region GlobalHealthBar
        /* This class is for global players health, and this class will also contain the stats of each gameobject
         * for health, mana, stamina, etc. And then when this global player damage gets send over through attackreceiver class its dmg value 
         * gets sent here we stop and if the ID matches then this class will debit the value to the gloalHealthbar_UI Panel which is ALREADY assigned for global player
         * and we can simply reference its scripts and use its methods right away.
         */
        //Declaration
        public GameObject globalPlayerModel;
        public string globalPlayerID;

        public string localPlayerID;
        public GameObject GlobalHealthBar_UiPanel;
        /// <summary>
        /// Slider clamps its value to its range, so TakeDamage cannot push the bar below minValue.
        /// A negative amount raises the bar, up to 100.
        /// </summary>
        public Slider Health_Slider;

        public float MaxHealth;

        #endregion

        /// <summary>
        /// The bar always starts at 100 of 100. MaxHealth is not read here.
        /// </summary>
        public void Start()
        {
            Health_Slider.maxValue = 100;
            Health_Slider.value = 100;
        }
        //Override iDamagable interface method
        public void TakeDamage(float amount)
        {
            //Declared Method: through propertyinstance to update globalHealth UI-bar
            Health_Slider.value -= amount;
        }
    }
}
