/*
 * Moves and turns a free camera every frame. While a finger is held on the touch canvas, the
 * camera turns from the angles it had when the touch began. The up and down flags move it
 * vertically within a height band. The joystick moves it across the ground until it passes a
 * radius limit.
 */
using UnityEngine;

public class Script_Controls_Camera : MonoBehaviour
{
    public Transform Camera;
    public float Movement_Speed = 0.5f;
    public float Rotate_Speed = 0.5f;

    public bool Arriba, Abajo;

    public Script_Joystick Joystick;
    public Script_Touch_Camera Camera_Canvas;

    public bool Guardar_Camara_Position;
    public Vector3 Camara_Old, Limite_Horizontal_Camera;

    public float Limite_Horizontal;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Verticla_Fun(bool Arriba_Dato)
    {
        Arriba = Arriba_Dato;
    }

    public void Abajo_Fun(bool Abajo_Dato)
    {
        Abajo = Abajo_Dato;
    }

    // Update is called once per frame
    void Update()
    {

        if (Camera_Canvas.Dedo_Pulsado)
        {
            // The start angles are captured only on the first frame of a press, so finger movement
            // offsets them instead of adding up from frame to frame.
            if (!Guardar_Camara_Position)
            {
                Camara_Old = new Vector3(Camera.transform.eulerAngles.x, Camera.transform.eulerAngles.y, Camera.rotation.z);
            }

            Guardar_Camara_Position = true;

            Camera_Rotation_Fun();

        }
        else
        {
            Guardar_Camara_Position = false;
            Camara_Old = new Vector3(0, 0, 0);
        }

        // This is the distance from the parent's origin on the ground plane; for example x 30 and
        // z 40 give 50.
        Limite_Horizontal_Camera = new Vector3(Camera.localPosition.x, Camera.localPosition.z, 0);
        Limite_Horizontal = Limite_Horizontal_Camera.magnitude;

        // The camera snaps up to 0.11 below 0.1, and downward moves only run above 0.2.
        if (Camera.localPosition.y < 0.1f)
        {
            Camera.localPosition = new Vector3(Camera.localPosition.x, 0.11f, Camera.localPosition.z);
        }
        else if (Camera.localPosition.y > 0.2f && Abajo)
        {
            Movement_Vertical_Fun(new Vector3(0.0f, -1.0f, 0.0f));

        }

        if (Camera.localPosition.y > 70)
        {
            Camera.localPosition = new Vector3(Camera.localPosition.x, 69, Camera.localPosition.z);
        }
        else if (Arriba)
        {
            Movement_Vertical_Fun(new Vector3(0.0f, 1.0f, 0.0f));
        }

        // Beyond 50, each frame divides x and z by 1.001, easing the camera back, and joystick
        // input is ignored.
        if (Limite_Horizontal > 50)
        {
            Camera.localPosition = new Vector3(Camera.localPosition.x / 1.001f, Camera.localPosition.y, Camera.localPosition.z / 1.001f);
        }
        else
        {
            Movement_Fun(new Vector3(Joystick.InputDirection.x, 0.0f, Joystick.InputDirection.z));
        }
    }

    void Movement_Fun(Vector3 Direction)
    {
        // Translate moves in the camera's own local axes, so the joystick follows the way the
        // camera faces.
        Camera.Translate(Direction * Movement_Speed * Time.deltaTime);
    }

    void Movement_Vertical_Fun(Vector3 Direction)
    {
        Camera.localPosition += Direction * Movement_Speed * Time.deltaTime;
    }

    void Camera_Rotation_Fun()
    {
        // Finger y sets the pitch with its sign flipped, finger x sets the yaw, and roll is always
        // zero.
        Camera.transform.localRotation = Quaternion.Euler(Camara_Old.x + Camera_Canvas.Posicion_Dedo.y * Rotate_Speed * -1, Camara_Old.y + Camera_Canvas.Posicion_Dedo.x * Rotate_Speed, 0);
    }



}
