using UnityEngine;

namespace _CalnoNex_NeverRage
{
    //This script must be in the SceneManager for it to be accessible in the entire scene!
    //Works as a similar script to Deva Manager to check all matching colliders provided by a specific case file that assigns the right state for the triggered collider.
    public class ZoneOneCollectableTriggerColliderManager : MonoBehaviour
    {

        #region Singleton
        //Script Reference in here!
        public static ZoneOneCollectableTriggerColliderManager _Script;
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

        //Reference to the triggered collider
        Game_Zone_CollisionTrigger GameObjectTriggerCollider_Script;


        /// <summary>
        /// Called from the same OnTriggerEnter as ZoneOneTriggerColliderManager, with the trigger's
        /// own object, so the component is always present.
        /// </summary>
        public void CheckColliderObject(GameObject ColliderObject)
        {
            GameObjectTriggerCollider_Script = ColliderObject.GetComponent<Game_Zone_CollisionTrigger>();
            foreach (var ColliderNames in ZoneOneManager._Script.CollectableObjectNames.zoneColliderNames)
            {
                if (GameObjectTriggerCollider_Script.ColliderDataBase.Name == ColliderNames)
                {
                    switch (GameObjectTriggerCollider_Script.ColliderDataBase.Name)
                    {
                        // Only "Zone1GateKey" sets a flag. The name must appear in
                        // CollectableObjectNames and must match ColliderDataBase.Name exactly.
                        case "Zone1GateKey":
                            ZoneOneManager._Script.Zone1DataBase.Zone1_GateKey_Collection_Complete = true;
                            return;
                    }
                    break;
                }
            }

            

            
        }
    }
}
