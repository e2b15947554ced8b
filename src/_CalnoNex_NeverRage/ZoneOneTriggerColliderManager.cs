using UnityEngine;

namespace _CalnoNex_NeverRage
{
    //This script must be in the SceneManager for it to be accessible in the entire scene!
    //Works as a similar script to Deva Manager to check all matching colliders provided by a specific case file that assigns the right state for the triggered collider.
    public class ZoneOneTriggerColliderManager : MonoBehaviour
    {
        
        #region Singleton
        //Script Reference in here!
        public static ZoneOneTriggerColliderManager _Script;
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
        Game_Zone_CollisionTrigger TriggeredCollider_Script;

        
        /// <summary>
        /// Called by every Game_Zone_CollisionTrigger on enter, before that trigger switches off
        /// its collider or object. Names match by exact, case-sensitive comparison.
        /// </summary>
        public void CheckTriggeredCollider(GameObject TriggeredCollider)
        {
            //Before we check, if the collider contains the collision trigger component(script) then reference it inside this class for functionality of other methods.
            if (TriggeredCollider.GetComponent<Game_Zone_CollisionTrigger>() != null)
            {
                //It does contain it! Reference it!
                TriggeredCollider_Script = TriggeredCollider.GetComponent<Game_Zone_CollisionTrigger>();
            }

            //This loop checks the first of the Zone1TriggerColliders names against the triggered collider
            foreach (var ColliderNames in ZoneOneManager._Script.Zone1TriggerCollidersNames.zoneColliderNames)
            {
                //When its seen to match the right one
                if (ColliderNames == TriggeredCollider_Script.ColliderDataBase.Name)
                {
                    switch (ColliderNames)
                    {
                        // The flag is set first. From then on, ZoneOneManager takes no more
                        // tutorial key presses.
                        case "AngelChatCutSceneTriggerBox":

                            //Inform the 1st hard-points of Intro-Level to allow update and thats notifies the casefile (hardcoded) of Intro Level1 to allow.
                            ZoneOneManager._Script.Zone1DataBase.Angel_Deva_Chat_Triggered = true;

                            //Activate camera to focus on the angel
                            TriggeredCollider_Script.cut_Scene_Camera.SetActive(true);
                            // The camera is activated before it is handed over, so
                            // DevaTheSpiritSpawner receives an active object.
                            DevaTheSpiritSpawner._Script.SetCutSceneCamera(TriggeredCollider_Script.cut_Scene_Camera);

                            //Diable the FirstPanel first off..
                            if (DialoguePanel_GameObjectContainer._Script.DialoguePanel_1.activeInHierarchy)
                                DialoguePanel_GameObjectContainer._Script.Disable_DialoguePanel_1();
                            
                            // The search ends once the matching case has run.
                            return;
                    }
                }
                break;
            }
        }
    }
}
