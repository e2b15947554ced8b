/*
 * An empty MonoBehaviour with no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;

namespace Com.MyCompany.MyGame{  
    public class Organizating : MonoBehaviour
    {
    }
}
