/*
 * At start, reads `crouchSpeed` from the shared speed asset, sets its walk and run speeds to 2 and
 * 7, and prints all three.
 */
using UnityEngine;

public class EmitterHandler : MonoBehaviour
{
    [SerializeField]float dex;
    public LocalPlayerDataEmitter PlayerDataEmitter;
    void Start()
    {
        dex = PlayerDataEmitter.crouchSpeed;
        PlayerDataEmitter.walkSpeed = 2;
        PlayerDataEmitter.runSpeed = 7;
        print(PlayerDataEmitter.runSpeed + " " + PlayerDataEmitter.walkSpeed + " " +  PlayerDataEmitter.crouchSpeed);
    }
}
