using UnityEngine;

public class inputManager : MonoBehaviour
{
    public keyBinding keyBinding;

    public static inputManager instance;
    /// <summary>
    /// The first enabled instance becomes the shared one; any later one removes this component
    /// and is not kept across scene loads.
    /// </summary>
    private void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(this);

    }
    private void Awake()
    {

    }
    /// <summary>
    /// True only on the frame the bound key goes down.
    /// </summary>
    public bool SkillToBind(string key)
    {
       if(Input.GetKeyDown(this.keyBinding.SkillBindingKeys(key)))
       {
           return true;
           
       }
       return false;
       
    }


    private void Update()
    {
        // Pressing the current Stab key rebinds Stab to R.
        if (SkillToBind("Stab"))
        {
            this.keyBinding.keyBindingVariable = KeyCode.R;
            print("True");
        }
    }
}
