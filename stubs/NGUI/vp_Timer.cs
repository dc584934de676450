// Stand-in for vp_Timer: runs a callback once after a delay in game time, on a hidden object that survives scene loads.
using System.Collections;
using UnityEngine;

public class vp_Timer : MonoBehaviour
{
	public delegate void Callback();

	static vp_Timer runner;

	public static void In(float delay, Callback callback)
	{
		if (runner == null)
		{
			GameObject go = new GameObject("vp_Timer");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<vp_Timer>();
		}
		runner.StartCoroutine(Run(delay, callback));
	}

	static IEnumerator Run(float delay, Callback callback)
	{
		yield return new WaitForSeconds(delay);
		callback();
	}
}
