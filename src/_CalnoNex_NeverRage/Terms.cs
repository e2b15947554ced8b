using UnityEngine;
using UnityEngine.UI;

namespace _CalnoNex_NeverRage
{
    public class Terms : MonoBehaviour
    {
        public Text UserTerms;
        // Start is called before the first frame update
        void Awake()
        {
            // This is set in Awake, so the credits line is in place before the first frame. It
            // replaces any text set in the Inspector.
            UserTerms.text = "Launcher Version: V.02_10_6_19 | NeverRage, © caltaRia Live Tv, All rights to reserved | All Dungeon & Dragon 4th Edition contents used are ™ © by Wizards of the Coast's Open Game License, in the USA and other countries. Used with permission.| Legal Terms: https://media.wizards.com/2016/downloads/DND/SRD-OGL_V5.1.pdf | Dungeons & Dragons 4th Edition Game System License. ";
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
