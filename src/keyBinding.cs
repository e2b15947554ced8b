/*
 * Asset mapping skill names to keys; only the name "Stab" is mapped, to `keyBindingVariable`.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "keyBinding", menuName = "Keybinding")]
public class keyBinding : ScriptableObject
{

    public KeyCode keyBindingVariable;
    public string jumpString;
    void OnEnable(){
    }
    public KeyCode SkillBindingKeys(string keyPress)
    {
        if (keyPress == "Stab")
        {
            return keyBindingVariable;
        }
        else
        {
            // Any other name returns `KeyCode` 0, which is `KeyCode.None`.
            return 0;
        }
    }
}
