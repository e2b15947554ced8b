/*
 * Movement-speed asset; `runSpeed` is a property Unity does not save, reset to 253765 whenever the
 * asset is enabled.
 */
using UnityEngine;
[CreateAssetMenu(fileName ="LocalPlayerDataEmitter",menuName ="TestScriptableObject/ Script")]
public class LocalPlayerDataEmitter : ScriptableObject
{
   public float walkSpeed;
   public float crouchSpeed;
   public float runSpeed {get; set;}
   void OnEnable(){
       runSpeed = 253765;
   }
}
