/*
 * Moves a server-driven AI character to the positions the server sends. At Start each instance
 * subscribes to "MoveAi_Command" on the login client. Every instance sees each command, but only
 * the one whose Ai_ID equals the command's EntityID applies it. The ID and name setters write both
 * the public field and the DataBase copy so the two stay the same.
 */
using System.Globalization;
using UnityEngine;
using NeverRageServer.Utility;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Unity adds an AiNodeDetector alongside whenever this component is added.
    /// </summary>
    [RequireComponent(typeof(AiNodeDetector))]
    public class AiEntity : MonoBehaviour
    {
        public string TargetedPlayerID;
        public GameObject AiBodyMesh;
        public Ai_DataBase DataBase;
        public string Ai_ID;
        public string Ai_Name;


        string cacheAnimationType;

        public void setAi_ID(string ID)
        {
            Ai_ID = DataBase.id = ID;
        }
        public void setAi_Name(string Name)
        {
            Ai_Name = DataBase.name = Name;
        }

        void Start()
        {
            StartAi();
        }

        void StartAi()
        {
            LoginClient._Script.On("MoveAi_Command", (E) =>
            {
                string AiID = E.data["MoveAi_Data"]["EntityID"].ToString().RemoveQuotes();
                if (this.Ai_ID == AiID)
                {
                    // Quotes are stripped so that numbers sent as JSON strings parse as well; the
                    // server writes dot decimals, whatever the device's locale.
                    float x = float.Parse(E.data["MoveAi_Data"]["position"]["x"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                    float y = float.Parse(E.data["MoveAi_Data"]["position"]["y"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                    float z = float.Parse(E.data["MoveAi_Data"]["position"]["z"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                    // The position is set directly, with no interpolation between updates.
                    transform.position = new Vector3(x, y, z);


                    float rotY = float.Parse(E.data["MoveAi_Data"]["rotation"]["y"].ToString().RemoveQuotes(), CultureInfo.InvariantCulture);
                    // Only yaw is applied, and pitch and roll are reset to zero.
                    transform.rotation = Quaternion.Euler(0, rotY, 0);
                }
            });
        }
    }
}
