/*
 * Scene component whose only method, setQuitTime, has an empty body.
 */
using UnityEngine;

public class JavaCallBradge : MonoBehaviour
{
    public void setQuitTime() {
        
    }

}
