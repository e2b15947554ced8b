using UnityEngine;

//Data Storage class for Popup texts
//Popp Up text is the damage that results from attacking enemies, however it will also serve as a health bar which will be visibly on top of  approximately 3meters from the object unless its out
//of reach for approximately 1minute.
//each popuptext has an objectpooling usage.
namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Holds no fields and its Update body is empty. Attaching it changes nothing, except that
    /// Unity still calls the empty Update every frame.
    /// </summary>
    public class PopUpText_DataBase : MonoBehaviour
    {
        /* The scriptable object is where all these textbox prefabs will be saved and when we need them its just going to get initialized in specific area
         * which means index's in order of their id's to reference will be needed. In addition, the list will be kept in order to recycle these prefabs once its considered
         * not visible to the camera.
         * 
         * I shall attach this script to the player, and the player will be the initial object to hold these list in memory and they will act as local and global references.
         */


        // Update is called once per frame
        void Update()
        {
        }
    }
}
