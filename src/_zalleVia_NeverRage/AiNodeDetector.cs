/*
 * Drives the patrol animation from how close the nodes are. While the DataBase Patrol flag is set,
 * each frame sets isPatroling to true and then clears it if any node from the NodeContainer
 * singleton lies within 0.5 units.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class AiNodeDetector : MonoBehaviour
    {
        public AiEntity Ai_Entity;
        public Animator anim;

        void Start()
        {
            Ai_Entity = GetComponent<AiEntity>();
            anim = GetComponentInChildren<Animator>();
        }

        void Update()
        {
            if (Ai_Entity.DataBase.Patrol)
            {
                anim.SetBool("isPatroling",true);
                foreach (var Node in NodeContainer._Script.Nodes)
                {
                    TrackPatrol_Node(Node.transform);
                }
            }
        }

        void TrackPatrol_Node(Transform Target)
        {
            // For example, a node 0.4 units away clears the flag for that frame, but one at
            // exactly 0.5 does not.
            if (Vector3.Distance(Target.transform.position, transform.position) < 0.5)
            {
                print("Collided" + Target.name);
                anim.SetBool("isPatroling", false);
            }
        }
    }
}
