/*
 * Each LateUpdate, aims at the target whose index is the camera script's selected wagon number.
 */
using UnityEngine;

public class Script_Look_at_Raton : MonoBehaviour
{
    public Script_Camera_Wild_Mouse Camera;
    public Transform[] Target;

    private void LateUpdate()
    {
        transform.LookAt(Target[Camera.Cinematic_Camera_Number]);
    }
}
