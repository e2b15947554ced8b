using UnityEngine;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Casts a ray from this object along its forward axis each frame and remembers the last
    /// character looked at.
    /// </summary>
    public class Player_ViewRayCaster : MonoBehaviour
    {
        public GameObject NPC;

        void Update()
        {
            Ray rayDirection = new Ray(transform.position, transform.forward);

            RaycastHit hit;
            // The ray reaches 100 units. Hits beyond that count as misses.
            if (Physics.Raycast(rayDirection, out hit, 100))
            {
                //If what we are hitting is an NPC
                if (hit.transform.GetComponent<Ai_Interface>() != null)
                {
                    NPC = hit.transform.gameObject;
                }
               
                // The debug lines appear only in the Scene view, green for a hit and cyan for the
                // full 100-unit ray on a miss.
                Debug.DrawLine(rayDirection.origin, hit.point, Color.green);//If we hit something in a straight line 
            }
            else
                Debug.DrawLine(rayDirection.origin, rayDirection.origin + rayDirection.direction * 100, Color.cyan);//if we hit nothting 
        }
    }

}
