/*
 * Keeps one instance of this component alive across scene loads: the first copy enabled becomes
 * the static DOL and survives loading, while any later copy destroys its own GameObject.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class DontDestoryOnLoad_UiBrain : MonoBehaviour
{
    public static DontDestoryOnLoad_UiBrain DOL;

    public void OnEnable()
    {
        DontDestoryOnLoad_();
    }


    private void DontDestoryOnLoad_()
    {
        if (DOL == null)
        {
            DOL = this;
        }
        else if (DOL != this)
        {
            Debug.Log("Dont own this PlayFabAuthenticator Script, and is not being destroyed");

            Destroy(gameObject);
        }


        DontDestroyOnLoad(gameObject);
    }
}
