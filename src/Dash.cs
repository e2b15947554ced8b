/*
 * Each Left Control press starts a coroutine that waits `dashDuration` seconds and then ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dash : MonoBehaviour
{
    [SerializeField] float dashForce;
    [SerializeField] float dashDuration;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            StartCoroutine(Cast());
        }
    }
    IEnumerator Cast()
    {
        yield return new WaitForSeconds(dashDuration);
    }
}
