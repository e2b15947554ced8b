using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class CollectKey : MonoBehaviour
    {
        // Start is called before the first frame update
        void Start()
        {
        }

        private void OnTriggerEnter(Collider other)
        {
            //The next time a trigger enters here, it needs to call the key as child of player and turn it off without destroying its reference so other works can be done which is removing the key
            Collectable_GameObjectContainer._Script.Gate_key.SetActive(false);
        }
    }
}
