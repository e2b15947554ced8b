/*
 * Defines an asset made from the Template/SpellIconsDataBase menu that holds one spell sprite.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SpellDataBaseTemplate", menuName = "Template/SpellIconsDataBase")]

public class SpellDataBase_Template : ScriptableObject
{

    public Sprite EmberSprite;

}
