/*
 * Moves the object it sits on between fixed camera mounts and a free-look parent. The button
 * methods only set flags and indicators; Update applies the reparenting on the next frame and
 * clears the flag.
 */
using UnityEngine;

public class Script_Camera : MonoBehaviour
{
    public bool Free_Camera, Selected_Camera;

    public int Camera_Numero;

    public GameObject[] Camaras;

    public GameObject Camera_Padre_Central;

    public GameObject[] Camara_Numero_Boton_Var;

    public GameObject Free_Camera_Boton_Var;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Free_Camera_Boton()
    {
        Resetear_Numeros_Botones();
        Free_Camera_Boton_Var.SetActive(true);

        Free_Camera = true;
    }

    /// <summary>
    /// numero must be a valid index into both Camara_Numero_Boton_Var and Camaras; Update uses the
    /// stored value.
    /// </summary>
    public void Camera_Boton(int numero)
    {
        Resetear_Numeros_Botones();
        Free_Camera_Boton_Var.SetActive(false);
        Camara_Numero_Boton_Var[numero].SetActive(true);
        Camera_Numero = numero;
        Selected_Camera = true;
    }

    void Resetear_Numeros_Botones()
    {
        foreach (GameObject i in Camara_Numero_Boton_Var)
        {
            i.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Assigning transform.parent keeps the world position, so only roll is cleared here. If
        // both flags are set in one frame, the selected-camera branch runs last and wins.
        if (Free_Camera)
        {
            transform.parent = Camera_Padre_Central.transform;

            gameObject.transform.localRotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);

            Free_Camera = false;
        }

        if (Selected_Camera)
        {
            Free_Camera = false;
            Selected_Camera = false;
            
            // Unlike the free branch, position and rotation snap to the mount.
            transform.parent = Camaras[Camera_Numero].transform;

            gameObject.transform.localPosition = new Vector3(0, 0, 0);

            gameObject.transform.localRotation = Quaternion.identity;
        }
    }
}
