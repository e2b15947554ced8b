/*
 * Keeps the first enabled instance in a static reference and raises the
 * PlayerEntersAlter_TriggerSphere event whenever any collider enters its trigger, while staying
 * inside or leaving does nothing.
 */
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class Zone1AlterTrigger : MonoBehaviour
    {
        #region Singleton
        //Script Reference in here!
        public static Zone1AlterTrigger _Script;
        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                // Later instances destroy only this component, so their GameObject and collider
                // remain.
                Destroy(this);
            }
        }
        #endregion

        //let other scripts know when player steps onto the trigger!
        public event System.Action PlayerEntersAlter_TriggerSphere;


        private void OnTriggerEnter(Collider other)
        {
            PlayerEntersAlter_TriggerSphere();
        }

        private void OnTriggerStay(Collider other)
        {
            

        }

        private void OnTriggerExit(Collider other)
        {
            
        }
    }
}
