/*
 * Creates networked player objects when the game-world server asks for them. Start hooks the
 * connect event, and the first connect registers the spawn handlers. A player spawn instantiates
 * the template's player prefab, copies ID and NAME into its DataBase, marks it as this device's
 * user when the ID equals the device ID, and gives it the network reference.
 */
using UnityEngine;
using NeverRageServer.Utility;

namespace _zalleVia_NeverRage
{
    /// <summary>
    /// Spawn handlers are attached only after the first connect event, and only if _Network was
    /// active and enabled at Start.
    /// </summary>
    public class GameWorld_ObjectSpawner : MonoBehaviour
    {
        public GameWorldObjectsDataBase GameObjectsDataBaseTemplate;
        public NeverRageGameWorldManager _Network;
        /// <summary>
        /// Set on the first connect so that Listen runs only once.
        /// </summary>
        bool isListening;

        void Start()
        {
            if (_Network != null)
            {
                if (_Network.isActiveAndEnabled)
                {
                    _Network.On("connect", (E) =>
                    {
                        // A reconnect keeps the handlers it already has.
                        if (!isListening)
                        {
                            isListening = true;
                            Listen();
                        }
                    });
                }
            }
               
        }
        void Listen()
        {
            _Network.On("SpawnObject_InGameWorld_Command", (E) =>
            {
                string Id = E.data["ID"].ToString().RemoveQuotes();
                string Name = E.data["NAME"].ToString().RemoveQuotes();
                print(Id);

                if (GameObjectsDataBaseTemplate.GlobalPlayer_Prefab == null)
                {
                    Debug.LogError("GlobalPlayer_Prefab is missing from objects database template");

                }
                var GlobalPlayer = Instantiate(GameObjectsDataBaseTemplate.GlobalPlayer_Prefab).GetComponent<GlobalPlayer>();

                GlobalPlayer.DataBase.ID = Id;
                GlobalPlayer.DataBase.NAME = Name;


                // NetworkCamera_Handler keeps its camera active only on a player where this is
                // true, unless test mode is on.
                GlobalPlayer.isDeviceUser = Id == _Network.UserDeviceID;

                GlobalPlayer.Connected = true;
                GlobalPlayer._Network = _Network;
            });

            // Reads the AI name and ID and prints only the ID.
            _Network.On("SpawnAi_Command", (E) =>
            {
                string AiSpawnName = E.data["SpawnAi_Data"]["EntityName"].ToString().RemoveQuotes();
                string AiSpawnID = E.data["SpawnAi_Data"]["EntityID"].ToString().RemoveQuotes();

                print(AiSpawnID);
            });

        }
    }
}
