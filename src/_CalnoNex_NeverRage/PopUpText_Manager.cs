using UnityEngine;
using UnityEngine.UI;
using NeverRageServer.Utility;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Needs a PoolManager on the same object. Put_PopUpText_In_ObjectPool fetches it, and
    /// ShowPopUpText relies on that.
    /// </summary>
    public class PopUpText_Manager : MonoBehaviour
    {
        //Reference 
        PoolManager SpawningPool_Manager;


        public GameObject[] PopUpText_Objects;

        public int PopUpText_OutOfQue_Count;
        public Transform PopUpText_Ref_Parent;


        // Start is called before the first frame update
        void Start()
        {
            if (PopUpText_Ref_Parent == null)
            {
                // Used only when nothing is assigned. In that case a child with
                // PopUpText_Ref_Parent must exist.
                PopUpText_Ref_Parent = GetComponentInChildren<PopUpText_Ref_Parent>().transform;
            }

            // Hiding runs before pooling, so every pooled object starts inactive under
            // PopUpText_Ref_Parent.
            HidePopUpText_Objects();

            Put_PopUpText_In_ObjectPool();
        }

        // Update is called once per frame
        void Update()
        {
            // Checked every frame. Once every object has been shown, all active ones are hidden
            // together and the count starts again.
            ResetQue();
        }

        //call this method at start().
        public void Put_PopUpText_In_ObjectPool()
        {
            for (int i = 0; i < PopUpText_Objects.Length; i++)
            {
                SpawningPool_Manager = GetComponent<PoolManager>();
                SpawningPool_Manager.AddObjectToPool(PopUpText_Objects[i]);
            }
        }

        // Once a popuptext is found in the pre-defined que to be inactinve it'll be displayed and invoke the contact through object pooling script SpawnObjectFromPool method!
        // Calling ShowPopUpText method will trigger the process!
        public void ShowPopUpText(float amount, Color colorValue)
        {
            // Text and color are set before spawning. After spawning under PopUpText_Panel, the
            // object is moved under this transform, and SetParent keeps its world position.
            foreach (var PopUpObject in PopUpText_Objects)
            {
                // The first inactive object is used. If all are active, nothing is shown and the
                // count stays the same.
                if (!PopUpObject.activeInHierarchy)
                {
                   
                    //Since the gameobject is not active we can break into this if function and do process outside of a ForEach Loop.
                    //First convert the float-param(amount) to a string, then war with a chance the string contains quotes, if so we need to clear the ""
                    //Because it will be an "1" PopUp TExt otherwise so we dont want it -_-
                    PopUpObject.GetComponent<Text>().text = "-" + amount.ToString().RemoveQuotes();

                    //Then take the colorValue cast it
                    PopUpObject.GetComponent<Text>().color = colorValue;
                    
                    //then spawn it, as this signifies the gameobject is active somewhere in the scene with the current active camera lens settings!
                    SpawningPool_Manager.SpawnObjectFromPool(PopUpObject);

                    //The que count is actively being incremented!
                    PopUpText_OutOfQue_Count += 1;

                    //Assign it as child of Popuptext_Manager, since this script is a part of the character which also happens to be the child target of which spawned this
                    //component(script).
                    PopUpObject.transform.SetParent(transform);

                    //Then end this method it executed succesfully!
                    return;
                }

            }

            return;
        }

        public void ResetQue()
        {
            // With 4 objects, the fourth ShowPopUpText raises the count to 4, and the next Update
            // hides all four. With no objects, 0 equals 0 every frame and nothing happens.
            if (PopUpText_OutOfQue_Count == PopUpText_Objects.Length)
            {
                //Que has reached the limit thats the beginning, reset everything
                foreach (var PopUpObject in PopUpText_Objects)
                {
                    //If the objects is active in the scene, deactive it so they can regenerate.
                    if (PopUpObject.activeInHierarchy)
                    {
                        PopUpObject.SetActive(false);
                        PopUpText_OutOfQue_Count = 0;

                        PopUpObject.transform.SetParent(PopUpText_Ref_Parent);
                    }
                }
            }

            return;
        }

        public void HidePopUpText_Objects()
        {
            foreach (var PopUpObject in PopUpText_Objects)
            {
                if (PopUpObject.activeInHierarchy)
                {
                    PopUpObject.transform.SetParent(PopUpText_Ref_Parent);

                    PopUpObject.SetActive(false);
                }
            }

            return;
        }

        
    }
}
