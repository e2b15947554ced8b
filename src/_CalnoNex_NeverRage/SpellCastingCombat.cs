/*
 * An empty component that declares no fields, methods or behavior.
 */
using ootii.Actors;
using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class SpellCastingCombat : MonoBehaviour
    {

    }
}
