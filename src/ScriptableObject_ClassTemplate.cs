/*
 * Defines an asset type, made from the editor's Create menu, that holds one character class's
 * display data as fixed named fields: a class symbol and name, 18 ability slots, a named basic
 * feat tree of 12 slots, and three named advancement paths of 10 slots each. Every slot pairs a
 * Sprite with a description string. The type has no methods, so it only stores what is set in the
 * Inspector for other code to read.
 */
using UnityEngine;

/// <summary>
/// Adds Template/ClassTemplate to the editor's Assets &gt; Create menu, and new assets made from it
/// get the default file name "Class".
/// </summary>
[CreateAssetMenu(fileName = "Class", menuName = "Template/ClassTemplate")]

public class GameClassTemplate : ScriptableObject
{

    /// <summary>
    /// Symbol for the class as a whole, kept apart from the per-slot sprites below.
    /// </summary>
    public Sprite ClassSymbol;
    /// <summary>
    /// Ability slots 1 to 18 each pair a sprite with a description, and the slot number is part of
    /// the field name rather than an array index. Code therefore cannot loop over the slots, and
    /// adding slot 19 means declaring two new fields by hand.
    /// </summary>
    public Sprite abilityPower_slot_1_Sprite;
    public string abilityPower_slot_1_power_Description;
    public Sprite abilityPower_slot_2_Sprite;
    public string abilityPower_slot_2_power_Description;
    public Sprite abilityPower_slot_3_Sprite;
    public string abilityPower_slot_3_power_Description;
    public Sprite abilityPower_slot_4_Sprite;
    public string abilityPower_slot_4_power_Description;
    public Sprite abilityPower_slot_5_Sprite;
    public string abilityPower_slot_5_power_Description;
    public Sprite abilityPower_slot_6_Sprite;
    public string abilityPower_slot_6_power_Description;
    public Sprite abilityPower_slot_7_Sprite;
    public string abilityPower_slot_7_power_Description;
    public Sprite abilityPower_slot_8_Sprite;
    public string abilityPower_slot_8_power_Description;
    public Sprite abilityPower_slot_9_Sprite;
    public string abilityPower_slot_9_power_Description;
    public Sprite abilityPower_slot_10_Sprite;
    public string abilityPower_slot_10_power_Description;
    public Sprite abilityPower_slot_11_Sprite;
    public string abilityPower_slot_11_power_Description;
    public Sprite abilityPower_slot_12_Sprite;
    public string abilityPower_slot_12_power_Description;
    public Sprite abilityPower_slot_13_Sprite;
    public string abilityPower_slot_13_power_Description;
    public Sprite abilityPower_slot_14_Sprite;
    public string abilityPower_slot_14_power_Description;
    public Sprite abilityPower_slot_15_Sprite;
    public string abilityPower_slot_15_power_Description;
    public Sprite abilityPower_slot_16_Sprite;
    public string abilityPower_slot_16_power_Description;
    public Sprite abilityPower_slot_17_Sprite;
    public string abilityPower_slot_17_power_Description;
    public Sprite abilityPower_slot_18_Sprite;
    public string abilityPower_slot_18_power_Description;

    /// <summary>
    /// Title for the basic feat tree made of the 12 slots that follow.
    /// </summary>
    public string BasicFeatTree_Name;

    /// <summary>
    /// Basic feat slots keep the spirte spelling as it stands. Unity stores serialized values under
    /// the field name, so renaming any of these fields drops the values saved in existing assets.
    /// </summary>
    public Sprite basicFeat_slot1_spirte;
    public string basicFeat_slot1_Description;
    public Sprite basicFeat_slot2_spirte;
    public string basicFeat_slot2_Description;
    public Sprite basicFeat_slot3_spirte;
    public string basicFeat_slot3_Description;
    public Sprite basicFeat_slot4_spirte;
    public string basicFeat_slot4_Description;
    public Sprite basicFeat_slot5_spirte;
    public string basicFeat_slot5_Description;
    public Sprite basicFeat_slot6_spirte;
    public string basicFeat_slot6_Description;
    public Sprite basicFeat_slot7_spirte;
    public string basicFeat_slot7_Description;
    public Sprite basicFeat_slot8_spirte;
    public string basicFeat_slot8_Description;
    public Sprite basicFeat_slot9_spirte;
    public string basicFeat_slot9_Description;
    public Sprite basicFeat_slot10_spirte;
    public string basicFeat_slot10_Description;
    public Sprite basicFeat_slot11_spirte;
    public string basicFeat_slot11_Description;
    public Sprite basicFeat_slot12_spirte;
    public string basicFeat_slot12_Description;

    /// <summary>
    /// Path 1 has a name and 10 advanced feat slots, and paths 2 and 3 repeat this layout exactly,
    /// so a change to one path's slot count has to be made to all three by hand.
    /// </summary>
    public string Path1_Name;
    public Sprite path1_advanceFeat_slot1_spirte;
    public string path1_advanceFeat_slot1_Description;
    public Sprite path1_advanceFeat_slot2_spirte;
    public string path1_advanceFeat_slot2_Description;
    public Sprite path1_advanceFeat_slot3_spirte;
    public string path1_advanceFeat_slot3_Description;
    public Sprite path1_advanceFeat_slot4_spirte;
    public string path1_advanceFeat_slot4_Description;
    public Sprite path1_advanceFeat_slot5_spirte;
    public string path1_advanceFeat_slot5_Description;
    public Sprite path1_advanceFeat_slot6_spirte;
    public string path1_advanceFeat_slot6_Description;
    public Sprite path1_advanceFeat_slot7_spirte;
    public string path1_advanceFeat_slot7_Description;
    public Sprite path1_advanceFeat_slot8_spirte;
    public string path1_advanceFeat_slot8_Description;
    public Sprite path1_advanceFeat_slot9_spirte;
    public string path1_advanceFeat_slot9_Description;
    public Sprite path1_advanceFeat_slot10_spirte;
    public string path1_advanceFeat_slot10_Description;

    /// <summary>
    /// Second path, laid out the same way as path 1.
    /// </summary>
    public string Path2_Name;
    public Sprite path2_advanceFeat_slot1_spirte;
    public string path2_advanceFeat_slot1_Description;
    public Sprite path2_advanceFeat_slot2_spirte;
    public string path2_advanceFeat_slot2_Description;
    public Sprite path2_advanceFeat_slot3_spirte;
    public string path2_advanceFeat_slot3_Description;
    public Sprite path2_advanceFeat_slot4_spirte;
    public string path2_advanceFeat_slot4_Description;
    public Sprite path2_advanceFeat_slot5_spirte;
    public string path2_advanceFeat_slot5_Description;
    public Sprite path2_advanceFeat_slot6_spirte;
    public string path2_advanceFeat_slot6_Description;
    public Sprite path2_advanceFeat_slot7_spirte;
    public string path2_advanceFeat_slot7_Description;
    public Sprite path2_advanceFeat_slot8_spirte;
    public string path2_advanceFeat_slot8_Description;
    public Sprite path2_advanceFeat_slot9_spirte;
    public string path2_advanceFeat_slot9_Description;
    public Sprite path2_advanceFeat_slot10_spirte;
    public string path2_advanceFeat_slot10_Description;

    /// <summary>
    /// Third path, laid out the same way as path 1.
    /// </summary>
    public string Path3_Name;
    public Sprite path3_advanceFeat_slot1_spirte;
    public string path3_advanceFeat_slot1_Description;
    public Sprite path3_advanceFeat_slot2_spirte;
    public string path3_advanceFeat_slot2_Description;
    public Sprite path3_advanceFeat_slot3_spirte;
    public string path3_advanceFeat_slot3_Description;
    public Sprite path3_advanceFeat_slot4_spirte;
    public string path3_advanceFeat_slot4_Description;
    public Sprite path3_advanceFeat_slot5_spirte;
    public string path3_advanceFeat_slot5_Description;
    public Sprite path3_advanceFeat_slot6_spirte;
    public string path3_advanceFeat_slot6_Description;
    public Sprite path3_advanceFeat_slot7_spirte;
    public string path3_advanceFeat_slot7_Description;
    public Sprite path3_advanceFeat_slot8_spirte;
    public string path3_advanceFeat_slot8_Description;
    public Sprite path3_advanceFeat_slot9_spirte;
    public string path3_advanceFeat_slot9_Description;
    public Sprite path3_advanceFeat_slot10_spirte;
    public string path3_advanceFeat_slot10_Description;


    /// <summary>
    /// ClassName is the only field given an initial value, an empty string. The other strings have
    /// no initializer in code.
    /// </summary>
    public string ClassName = "";
}
