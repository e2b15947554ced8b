/*
 * Hides the lift and its trigger at start, then shows both when LootChestAnimationTrigger raises
 * OnItemCollected.
 */
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class Zone1_Lift : MonoBehaviour
    {
        public GameObject Trigger;
        public GameObject LiftObject;

        // Start is called before the first frame update
        void Start()
        {
            Trigger.SetActive(false);
            LiftObject.SetActive(false);

            // LootChestAnimationTrigger's singleton must already be set when this Start runs.
            LootChestAnimationTrigger._Script.OnItemCollected += EnableLift;
        }

        private void EnableLift()
        {
            Trigger.SetActive(true);
            LiftObject.SetActive(true);
        }
    }
}
