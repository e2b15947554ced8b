/// <summary>
/// Plain value struct holding one AI character's behaviour flags, target ID, identity and stat
/// block. It has no methods, so as a struct it is copied on assignment: changing a field on a copy
/// leaves the original unchanged. Each stat is kept as an int with a matching string field beside
/// it.
/// </summary>
public struct Ai_DataBase
{
    public bool Patrol, Attack, Die;
    public string TargetID;
    //people or monster type
    public string name;
    public string id;
    //Attributes      
    public string type;
    public string category;
    public string alignment;
    public string hitpointsattribute;
    public float tier;
    public float HitPoints, maximumhitpoint;
    public float armorClass;
    /// <summary>
    /// Nothing in the struct links an int stat to its string twin, so callers must set both.
    /// </summary>
    public int strength;
    public string strengthString;//stat_sheet_generator
    public int dexterity;
    public string dexterityString;//stat_sheet_generator
    public int constitution;
    public string constitutionString;//stat_sheet_generator
    public int wisdom;
    public string wisdomString;//stat_sheet_generator
    public int charisma;
    public string charismaString;//stat_sheet_generator
    /*Advanced Attributes*/
    public int perception;
    public string perceptionString;//stat_sheet_generator
    public int stealth;
    public string stealthString;//stat_sheet_generator
    public int darkvision;
    public string darkvisionString;//stat_sheet_generator
    public int passiveperception;
    public string passiveperceptionString;//stat_sheet_generator
    public string language;
    public int challengexp;
    public string challengexpString;
    //Ai SpecialFunction/s
    public bool Ai_Enter_PlayerView;
}
