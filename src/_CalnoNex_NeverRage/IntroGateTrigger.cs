/*
 * Opens the gate's animator while a collider is inside this trigger and closes it again on exit.
 */
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class IntroGateTrigger : MonoBehaviour
    {
        public GameObject Gate;

        private void OnTriggerEnter(Collider other)
        {
            
            // No tag check here, so any collider opens it.
            Gate.GetComponent<Animator>().SetBool("Open", true);
        }

        private void OnTriggerExit(Collider other)
        {
            
            Gate.GetComponent<Animator>().SetBool("Open", false);
        }
    }
}
