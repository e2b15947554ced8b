using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Any collider that enters fires this, because there is no tag or layer check. Both collider
    /// managers must be registered before the first contact.
    /// </summary>
    public class Game_Zone_CollisionTrigger : MonoBehaviour
    {
        //State bools
        bool isGameWorldEventTrigger;
        bool isPickUpItem;

        //Other references
        public Game_Zone_ColliderObject_Template ColliderDataBase;
        public GameObject cut_Scene_Camera;

        private void OnEnable()
        {
            // ColliderDataBase is read here, so it must be assigned before the object is enabled.
            // These flags are only ever set, never cleared.
            if (ColliderDataBase.isLootDrop)
            {
                isPickUpItem = true;
            }

            if (ColliderDataBase.isEventTriggerBox)
            {
                isGameWorldEventTrigger = true;
            }
               
        }

        private void OnTriggerEnter(Collider other)
        {
            //This collider can detect what each of them are called so it can call the triggered zonecolliderclass instance off this particular collider!
            ZoneOneTriggerColliderManager._Script.CheckTriggeredCollider(gameObject);

            // Both managers run before the collider or object is switched off below, so they still
            // see it active.
            ZoneOneCollectableTriggerColliderManager._Script.CheckColliderObject(gameObject);

            //Wait, is it a part of the global event triggers?!
            if (isGameWorldEventTrigger)
            {
                //The collider for this trigger will be turned off so it will not be active in the game world!
                GetComponent<Collider>().enabled = false;
            }

            //Wait, is it a part of the pick up items?!
            if (isPickUpItem)
            {
                //The item will instantly be disabled from the game world
                gameObject.SetActive(false); //turn it off!
            }
        }

    }
}
