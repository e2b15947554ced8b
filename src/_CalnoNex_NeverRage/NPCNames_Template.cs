using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Names of zone one's characters; ZoneOneManager holds it and reads no member yet.
    /// </summary>
    [CreateAssetMenu(menuName = "NPCNamesTemplate", fileName = "Template/NPCNamesTemplate")]
    public class NPCNames_Template : ScriptableObject
    {
    }
}
