using UnityEngine;
using UnityEngine.Events;

namespace _CalnoNex_NeverRage
{
    //So if i want to make this for another character, i will take the falling class and apply it to those with the falling class.
    //So each other class of  a character will have it particular method talk to this method and use its variable data for different purposes
    //e.g, the particular class related to calculating the falling damage will absorb this data, but for camera methods another script will
    //absorb this data and do their thing only.
    public class Falling : MonoBehaviour
    {
        #region Singleton
        //Script Reference in here!
        public static Falling _Script;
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

        public CharacterController controller;
        public PopUpText_Manager popUpTextManager;
        
        /// <summary>
        /// Subscribers read damage while AnnoucedEvent_Fell runs, so it is written before the event
        /// is raised.
        /// </summary>
        public float damage;
        /// <summary>
        /// Only landings strictly faster than this deal damage, and it is also the damage
        /// multiplier. A landing at 8 gives 8 × 5 = 40 damage. A landing at exactly 5 gives none.
        /// </summary>
        public float PlayerMaxLandingMagnitude = 5f;
        public float LandingMagnitude;

        public event System.Action AnnoucedEvent_Fell;
        // Start is called before the first frame update
        void Start()
        {
            controller = GetComponent<CharacterController>();
            popUpTextManager = GetComponentInChildren<PopUpText_Manager>();
        }

        //The update method will be used for the best outcome, with fixedUpdate() the physics was seen to not be as untsuccesful as it is with Update(), in general its gonna work best with
        //the general method, regardless its called by the accceleration of the callFrame.
        void Update()
        {

            //Check if player has fell out of the jump
            if (!controller.isGrounded)
            {
                //Keep progressing the Vector3 Y margin
                LandingMagnitude = Mathf.Abs(controller.velocity.y);
            }
            //If a player wasn't touching the ground, if player is, well then what?
            else
            {
                // LandingMagnitude holds the vertical speed of the last airborne frame, not the
                // peak. It resets only after damage, so a soft landing keeps its value until the
                // next fall overwrites it.
                if (LandingMagnitude > PlayerMaxLandingMagnitude)
                {
                    //Avg Health is = 100
                    //For Every 5f Landing Magnitude for an enemy player will automatically receive 25 damages points.
                    damage = LandingMagnitude * PlayerMaxLandingMagnitude;

                    //Event to the player's condition manager script to allow it to get the message and show off the popuptext manager and health bar.
                    AnnoucedEvent_Fell();
                    
                    //Reset the landing magnitudue so it wont cause damage again.
                    LandingMagnitude = 0;
                }
            }
            

        }
    }
}
