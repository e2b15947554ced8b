using UnityEngine;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Prefabs GameWorld_ObjectSpawner instantiates for the game world server's spawn commands.
    /// </summary>
    [CreateAssetMenu(menuName = "GameWorldObjectsDataBase", fileName = "Template/GameWorldObjectsDataBase")]
    public class GameWorldObjectsDataBase : ScriptableObject
    {
        public GameObject GlobalPlayer_Prefab;
    }
}
