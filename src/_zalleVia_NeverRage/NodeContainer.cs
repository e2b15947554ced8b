/*
 * Keeps one shared list of patrol nodes: the first enabled instance becomes _Script, and any later
 * instance removes its own component.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class NodeContainer : MonoBehaviour
    {
        public static NodeContainer _Script;

        public GameObject[] Nodes;

        void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }

            else if (_Script != this)
                Destroy(this);
        }
    }
}
