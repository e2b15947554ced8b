using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Holds the scene's collectable objects in one place so the zone scripts can reach them
    /// through _Script.
    /// </summary>
    public class Collectable_GameObjectContainer : MonoBehaviour
    {
        //Singleton Instance
        public static Collectable_GameObjectContainer _Script;

        public GameObject Gate_key;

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
    }//End of class
}//End of NameSpace
