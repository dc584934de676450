/*
 * Two public methods, each writing a fixed word to Unity's log.
 */
using UnityEngine;

public class LogTest : MonoBehaviour
{
    void Start() { }

    void Update() { }

    public void ss()
    {
        Debug.Log("ss");
    }

    public void rr()
    {
        Debug.Log("rr");
    }
}
