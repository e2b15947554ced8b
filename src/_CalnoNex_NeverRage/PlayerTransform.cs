using ootii.Data;
using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    //This is a custom component that will give us some flexibility with the transform players were a local player is hit.
    //In NeverRage there is only one local player which is the soldier or example on which the camera or playercontroller resides. However, the global players
    //need to get hit somehow so currentplayertransform which basically is a reference to the spawn position of enemies if they have no animation or model -
    //will be applied to them so their health bar is visible in the game and visible to us so we can deduct their health through damge.

    //The reason for this class was we can't get rid of a RectTransform and if we change it to transform(which we shall do for global enemies using validation system and such)
    //we will not be able to source it, we will get an error which says can't convert transform to rect, but it is also not possible for me to exlucded it.
    //Hence, this class that will act as mediator and bridge.
    public class PlayerTransform : MonoBehaviour
    {

    }
}
