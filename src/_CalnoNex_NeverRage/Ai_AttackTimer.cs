using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace _CalnoNex_NeverRage
{
    public class Ai_AttackTimer : MonoBehaviour
    {
        /// <summary>
        /// Waits a whole number of seconds on each pass of the loop and never ends by itself. It
        /// stops only when stopped or when this object is destroyed.
        /// </summary>
        IEnumerator Wait_And_Attack(int timeBetweenAttacks)
        {
            while (true)//perpetual loop that never stops unless unity exits playmode
            {
                yield return new WaitForSeconds(timeBetweenAttacks);

            }//end of whileloop
        }//End of method
    }//End of Ai_AttackTimer
}
