using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class Zone1_Lift_Trigger : MonoBehaviour
    {
        public Animator anim;
        public GameObject Lift;
        // Start is called before the first frame update

        bool inRange;
        void Start()
        {
            // Replaces any Animator assigned in the Inspector with the one on Lift.
            anim = Lift.GetComponent<Animator>();
        }
        //when player is in range it will run the script triggerlift

        private void OnTriggerEnter(Collider other)
        {
            inRange = true;
        }
        
        private void OnTriggerExit(Collider other)
        {
            inRange = false;
            
            // Leaving the zone always lowers the lift.
            anim.SetBool("Up", false);
        }
        private void Update()
        {
            // F raises the lift only while inRange is true. GetKeyDown counts a press only on the
            // frame the key goes down.
            if (Input.GetKeyDown(KeyCode.F) && inRange)
            {
                anim.SetBool("Up", true);
            }
        }
    }
}
