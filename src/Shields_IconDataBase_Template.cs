/*
 * Defines an asset made from the Template/ShieldIconsDataBase menu that holds one shield sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShieldIconsDataBase", menuName = "Template/ShieldIconsDataBase")]

public class Shields_IconDataBase_Template : ScriptableObject
{

    public Sprite KinghtShield_Sprite;

}
