using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// What one zone collider is: its name, matched against the zone's name lists, and whether it is
    /// a loot drop or an event trigger box.
    /// </summary>
    [CreateAssetMenu(menuName = "ZoneColliderObjectTemplate", fileName = "Template/ZoneColliderObjectTemplate")]
    public class Game_Zone_ColliderObject_Template : ScriptableObject
    {
        public string Name;
        public bool isLootDrop;
        public bool isEventTriggerBox;
    }
}
