/*
 * Locks and hides the cursor once a login client exists. Each Escape press then toggles between a
 * locked, hidden cursor and a free, visible one, with lockMouseCursor tracking the current state.
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{    
    public class MouseCursor : MonoBehaviour
    {
        private bool lockMouseCursor;

        /// <summary>
        /// OnEnable runs before Start, so the flag is already true when Start checks it.
        /// </summary>
        private void OnEnable()
        {
            lockMouseCursor = true;
        }

        void Start()
        {
            // With no login client, Start returns and leaves the cursor as it is.
            if (LoginClient._Script == null)
            {
                print("GameMenu : OFFLINE"); return;
            }

            if (lockMouseCursor)
            {
                Cursor.lockState = CursorLockMode.Locked;
                Cursor.visible = false;
            }
        }
        
        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (lockMouseCursor)
                {
                    lockMouseCursor = false;
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                }
                else
                    LockCursor();
            }
        }

        void LockCursor()
        {
            lockMouseCursor = true;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}
