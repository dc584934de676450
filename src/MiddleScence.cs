/*
 * Starts loading the level named by GlobalClass.LoadLevelName asynchronously and logs its start
 * and finish.
 */
using UnityEngine;
using System.Collections;

public class MiddleScence : RoomParent
{
	void Awake()
    {
    }
    
    IEnumerator Start()
    {
        Debug.Log("LoadLeve :   " + GlobalClass.LoadLevelName);
        AsyncOperation  async= Application.LoadLevelAsync(GlobalClass.LoadLevelName);
        // Suspends the coroutine until loading finishes, so the completion log follows the load.
        yield return async;
        Debug.Log("Loading complete");
    }

    void Update()
    {

    }

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }
}
