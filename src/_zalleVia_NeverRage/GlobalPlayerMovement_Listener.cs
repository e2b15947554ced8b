using System.Globalization;
using NeverRageServer.Utility;
using SocketIO;
using UnityEngine;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Moves this object when the server's move command names this player's ID.
    /// </summary>
    public class GlobalPlayerMovement_Listener : MonoBehaviour,EmittedDataReceiver_Interface
    {
        public GlobalPlayer globalPlayer;
        public Vector3 newPosition;

        /// <summary>
        /// globalPlayer may already have been set through Receive_GlobalPlayerData; the component
        /// lookup is only a fallback.
        /// </summary>
        public void Start()
        {
            // Runs if no globalPlayer script has been initzilized
            if(globalPlayer == null && GetComponent<GlobalPlayer>() != null)
            {
                globalPlayer = GetComponent<GlobalPlayer>();
            }

            // We change our objects position
            if (globalPlayer._Network != null)
            {
                // Receive this message first
               globalPlayer._Network.On("MoveGameObject_Command",(E)=>
               {

                        // Build a new Vector3 for the player AND the object is the same so it gets the correct local player
                        string ID = E.data["position"]["ReceiverID"].ToString().RemoveQuotes();
                        // The server writes dot decimals, whatever the device's locale.
                        float x = float.Parse(E.data["position"]["x"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                        float y = float.Parse(E.data["position"]["y"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                        float z = float.Parse(E.data["position"]["z"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);


                        // newPosition is updated for every command, including commands meant for
                        // other players.
                        newPosition = new Vector3(x,y, z);


                        // Move this object if the command is meant for this player
                        if(ID == globalPlayer.ID)
                        {
                                // Only the matching player moves; every listener receives every
                                // command and filters on ID.
                                transform.position = newPosition;
                        }

               });
            }
        }
   
        /// <summary>
        /// Called by GlobalPlayer.Start when Connected and _Network are set.
        /// </summary>
        public void Receive_GlobalPlayerData(GlobalPlayer thisglobalPlayerScript)
        {
            // Grab our local script so that we can get is data
            globalPlayer = thisglobalPlayerScript;
        }
    }


}
