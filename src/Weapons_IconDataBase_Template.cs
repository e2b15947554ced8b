/*
 * Defines an asset made from the Template/WeaponIconsDataBase menu that holds one weapon sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DataBaseTemplate", menuName = "Template/WeaponIconsDataBase")]

public class Weapons_IconDataBase_Template : ScriptableObject
{

    public Sprite ShortSword_sprite;

}
