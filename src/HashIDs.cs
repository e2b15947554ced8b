using UnityEngine;

/// <summary>
/// Animator parameter ids, hashed once, for the controllers that drive the player's animator.
/// </summary>
public class HashIDs : MonoBehaviour
{
    // The free locomotion state's speed, the parameter FreeMovementControllerTest sets by name.
    public int freeLocomotion_State_MovementSpeed_Float = Animator.StringToHash("freeStateMovementSpeed");
}
