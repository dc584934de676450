// Stand-in for iTween: a move ends at once at its target position.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		target.transform.position = position;
	}
}
