using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// The loot chest's trigger; other scripts subscribe to OnItemCollected through _Script.
    /// </summary>
    public class LootChestAnimationTrigger : MonoBehaviour
    {
        //Singleton Instance
        public static LootChestAnimationTrigger _Script;

        //let other scripts know when the player collects the chest's item!
        public event System.Action OnItemCollected;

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

        private void OnTriggerEnter(Collider other)
        {
            //The player reached the chest, so its item is collected
            OnItemCollected();
        }
    }//End of class
}//End of NameSpace
