/*
 * Moves the scene camera between viewpoints by reparenting it and zeroing its local pose. Button
 * handlers only set flags and show the highlight objects, and Update applies the flags each frame.
 * Cinematic mode stays on and re-attaches every frame to the mouse camera the chosen wagon
 * reports. Free and numbered views are one-shot requests that Update clears after applying them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wrapper so each wagon's list of camera anchors can be edited as a nested array in the Unity
/// inspector.
/// </summary>
[System.Serializable]
public class Camera_Vagon_Class
{
    public GameObject[] Camera_Vagon;
}

public class Script_Camera_Wild_Mouse : MonoBehaviour
{
    // Variables:

    // Estado desactivado:
    public bool Free_Camera;

    // Cámara seleccionada:
    public bool Selected_Camera;
    public int Camera_Numero;

    // Cinematic_Camear:
    public bool Cinematic_Camera;
    public int Cinematic_Camera_Number;

    // Variables externas:

    // Camara de cada indio:
    public GameObject[] Camaras;

    // Camara de cada raton:
    public GameObject[] Camaras_Raton;

    // Script_Estado_Vagon de cada vagón:
    public Script_Estados_Vagon[] Vagon;

    /// <summary>
    /// Indexed first by wagon number (Cinematic_Camera_Number), then by camera button number minus
    /// 6.
    /// </summary>
    public Camera_Vagon_Class[] Camera_Vagon;


    // Figura padre global que representa al jugador:
    public GameObject Camera_Padre_Central;
         
    // Boton camara cinematica color:
    public Image Color_Vagon_Boton;

    public Color[] Colores;

    // Número de botones:
    public GameObject[] Camara_Numero_Boton_Var;

    public GameObject Free_Camera_Boton_Var;

    public GameObject Cinematic_Camera_Boton_Var;

    // Void's
    void Start()
    {
        
    }

    // Funciones de los botones:
    public void Free_Camera_Boton()
    {
        Resetear_Numeros_Botones();
        Free_Camera_Boton_Var.SetActive(true);
        Cinematic_Camera_Boton_Var.SetActive(false);
        Cinematic_Camera = false;
        Free_Camera = true;
    }

    public void Cinematic_Camera_Boton()
    {
        Resetear_Numeros_Botones();
        Free_Camera_Boton_Var.SetActive(false);
        Cinematic_Camera_Boton_Var.SetActive(true);
        Cinematic_Camera = true;
    }

    public void Camera_Boton(int numero)
    {
        Resetear_Numeros_Botones();
        Free_Camera_Boton_Var.SetActive(false);
        Cinematic_Camera_Boton_Var.SetActive(false);
        Camara_Numero_Boton_Var[numero].SetActive(true);
        Cinematic_Camera = false;
        Camera_Numero = numero;
        Selected_Camera = true;
    }

    public void Camera_Vagon_Boton(int numero)
    {
        Color_Vagon_Boton.color = Colores[numero];
        Cinematic_Camera_Number = numero;
        // Outside cinematic mode, this requests a fixed-view refresh so a wagon-mounted view
        // (number 6 or more) moves to the newly chosen wagon.
        if (!Cinematic_Camera) { Selected_Camera = true; }
    }

    // Funcionamiento:
    private void Resetear_Numeros_Botones()
    {
        foreach (GameObject Obj in Camara_Numero_Boton_Var) { Obj.SetActive(false); }
    }

    void Update()
    {
        if (Cinematic_Camera)
        {
            Cinematic_Camera_Fun();
        }

        if (Free_Camera)
        {
            // Runs after the cinematic step, so a free request also ends cinematic mode. The
            // camera keeps its x and y angles and drops any roll.
            Cinematic_Camera = false;
            this.transform.parent = Camera_Padre_Central.transform;
            this.gameObject.transform.localRotation = Quaternion.Euler(this.transform.eulerAngles.x, this.transform.eulerAngles.y, 0f);
            Free_Camera = false;
        }

        // Runs last and clears all three flags, so it overrides any other request raised in the
        // same frame.
        if (Selected_Camera)
        {
            Free_Camera = false;
            Cinematic_Camera = false;
            Selected_Camera = false;
            Static_Camera_Fun();
        }
    }

    void Cinematic_Camera_Fun()
    {
        // The wagon's Camera_Number, set through Script_Estados_Vagon.Camera_Number_Fun, picks
        // which mouse camera to follow.
        this.transform.parent = Camaras_Raton[Vagon[Cinematic_Camera_Number].Camera_Number].transform;
        this.gameObject.transform.localPosition = new Vector3(0,0,0);
        this.gameObject.transform.localRotation = Quaternion.identity;
    }

    void Static_Camera_Fun()
    {
        // Numbers 0 to 5 use Camaras, and higher numbers index the chosen wagon's anchors; e.g.
        // Camera_Numero 7 with wagon 2 gives Camera_Vagon[2].Camera_Vagon[1].
        if (Camera_Numero <= 5) 
        {
            this.transform.parent = Camaras[Camera_Numero].transform;
            this.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            this.gameObject.transform.localRotation = Quaternion.identity;
        }
        else
        {
            this.transform.parent = Camera_Vagon[Cinematic_Camera_Number].Camera_Vagon[Camera_Numero-6].transform;
            this.gameObject.transform.localPosition = new Vector3(0, 0, 0);
            this.gameObject.transform.localRotation = Quaternion.identity;
        }
    }
}
