using UnityEngine;

namespace _CalnoNex_NeverRage
{
    public class AngelTextBoxTrigger : MonoBehaviour
    {
        bool Online;
        // Start is called before the first frame update
        void Start()
        {
            Online = true;
        }

        // Update is called once per frame
        void Update()
        {
            // The first frame only prints and returns, so the completion check starts on the
            // second frame.
            if (Online)
            {
                print("Client Not Found By AngelTextBoxTrigger");
                Online = false;
                return;
            }

            //And by then the fist text in the second panel called dialoguetextbox2 will be actived once to display these specific texts.
            if (Zone1_Intro_DialogueTemplate._Script.AngelInstructions_Complete)
            {
                // This stops Update only. Unity still delivers trigger messages to disabled
                // behaviours, so the panel can still be opened.
                this.enabled = false;
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Reacts only to the object tagged CutSceneCamera, not to the player.
            if (other.gameObject.CompareTag("CutSceneCamera"))
            {
                //Then an angel will initiate a dialogue thats externalized on a different panel and so can the text lines be free from executional or name definition conflicts.
                DialoguePanel_GameObjectContainer._Script.DialoguePanel_2.SetActive(true);
            }
           
        }
    }
}
