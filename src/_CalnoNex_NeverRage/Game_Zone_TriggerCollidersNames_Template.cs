using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Entries are compared by exact, case-sensitive match with ColliderDataBase.Name in the
    /// collider managers.
    /// </summary>
    [CreateAssetMenu(menuName = "ZoneTriggerCollidersNamesTemplate", fileName = "Template/ZoneTriggerCollidersNameTemplate")]
    public class Game_Zone_TriggerCollidersNames_Template : ScriptableObject
    {
        //Each collider will have the name of an object, and for each name there should be an object scriptableobject with the data needed for that particular collider!
        public string[] zoneColliderNames;
    }
}
