using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// The local player's health bar. It stays hidden until ShowHealthUi, and TakeDamage lowers its
    /// slider as GlobalPlayerDamageReceiver does for global players.
    /// </summary>
    public class LocalPlayerHealthCanvas : MonoBehaviour
    {
        //Singleton Instance
        public static LocalPlayerHealthCanvas _Script;

        public GameObject HealthCanvas;
        public Slider Health_Slider;

        //Guarantees On Enable and Singleton Instantiation happens before start();
        void OnEnable()
        {
            if (_Script == null)
            {
                //Instanciate this script
                _Script = this;
            }
            else if (_Script != this)
            {
                //Try to insure that their is only one of this class for singleton functionality instead of multiple scripts
                Destroy(this);
            }

        }//End of on Enable.

        public void ShowHealthUi()
        {
            HealthCanvas.SetActive(true);
        }

        public void TakeDamage(float amount)
        {
            Health_Slider.value -= amount;
        }
    }//End of class
}//End of NameSpace
