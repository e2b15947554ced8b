/*
 * Declares an empty MonoBehaviour that adds no fields or behaviour to its GameObject.
 */
using UnityEngine;
using ootii.Messages;

public class EmberMissile : MonoBehaviour
{
}
