using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Provides functionality for on the fly Instantiation and Destruction of objects
namespace _CalnoNex_NeverRage
{
    public class PoolManager : MonoBehaviour
    {
        /// <summary>
        /// One queue per key, keyed by the instance ID of the object passed in. The callers shown
        /// pass the same objects to add and to spawn.
        /// </summary>
        Dictionary<int, Queue<GameObject>> poolDictionary = new Dictionary<int, Queue<GameObject>>();
        public Transform PopUpText_Panel;

        //Which type of Que do we render at the start of the scene, based on the prefabs associated with this script['Deva Angel of Flames', 'Boots', 'Coins', 'Mask', 'Weapons', 'Characters', etc.]
        public void AddObjectToPool(GameObject prefab)
        {

            //unqiue id for each object
            int id = prefab.GetInstanceID();

            //if the prefab id doesnt appear in the list, add a key for the prefab id and a new queue
            if (!poolDictionary.ContainsKey(id))
            {
                // A repeated add for the same object is ignored, so each queue holds that one
                // object.
                poolDictionary.Add(id, new Queue<GameObject>());

                //tell what which prefab should be rendered from its prefab reference
                poolDictionary[id].Enqueue(prefab);
            }
        }

        /// <summary>
        /// An object that was never added is ignored. The dequeued object is enqueued again, so the
        /// queue never empties.
        /// </summary>
        public void SpawnObjectFromPool(GameObject prefab)
        {
            int id = prefab.GetInstanceID();
            print(id);

            //if key is in the poolDictionary list, then take an object from the queue
            if (poolDictionary.ContainsKey(id))
            {
                //dequeue - takes the first Index of this specific key and saves its value into spawningprefab
                GameObject spawningPrefab = poolDictionary[id].Dequeue();

                // The object comes back active under PopUpText_Panel, at the panel's position and
                // rotation.
                spawningPrefab.SetActive(false);

                //Deva and Angel requires some adjustments, as its world coordinat position has been somehow taken away from it and attach to a transform node
                spawningPrefab.transform.position = PopUpText_Panel.transform.position;
                spawningPrefab.transform.rotation = PopUpText_Panel.transform.rotation;

                spawningPrefab.transform.SetParent(PopUpText_Panel);

                spawningPrefab.SetActive(true);

                //enqueue - adds the prefab back to the index position because its popuptext so its going ot be used again which is the purpose of having a pool! we already know all
                //the objects that will be needed in game, so need to constantly create instatiations in the scene.
                poolDictionary[id].Enqueue(spawningPrefab);
            }
        }
    }
}
