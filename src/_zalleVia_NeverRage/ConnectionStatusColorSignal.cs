/*
 * Shows connection state by polling the LoginClient singleton's isOnlineAndConnected flag every
 * three seconds and setting this GameObject's Image to green when it is true, red otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace _zalleVia_NeverRage
{
    public class ConnectionStatusColorSignal : MonoBehaviour
    {

        private void Start()
        {
            StartCoroutine(checkConnection());
        }

        IEnumerator checkConnection()
        {
            // Checked once per pass; deactivating the object also stops the coroutine, and Start
            // does not run again to restart it.
            while (gameObject.activeInHierarchy)
            {
                if (LoginClient._Script.isOnlineAndConnected)
                {
                    // We connected
                    gameObject.GetComponent<Image>().color = Color.green;
                }
                else
                {
                    gameObject.GetComponent<Image>().color = Color.red;
                }

                yield return new WaitForSeconds(3);
            }
        }
    }
}
