/*
 * An empty component with no state or behaviour of its own.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class GlobalPlayerModel : MonoBehaviour {}
}
