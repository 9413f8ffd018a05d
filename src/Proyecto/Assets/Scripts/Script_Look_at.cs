/*
 * Turns this object to face Target every frame, after Update has run.
 */
using UnityEngine;

public class Script_Look_at : MonoBehaviour
{
	public Transform Target;
	void LateUpdate()
	{
		transform.LookAt(Target);
	}
}
