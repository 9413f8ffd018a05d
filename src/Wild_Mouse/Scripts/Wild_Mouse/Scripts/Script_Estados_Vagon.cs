/*
 * Holds per-wagon state that its public methods set from simple int arguments: state, camera
 * number and sound on or off. Start finds the shared FX script and the scene-wide cat sound by
 * object name, and this wagon's chain and running sounds by child path. Script_Camera_Wild_Mouse
 * reads Camera_Number to choose the cinematic view.
 */
using UnityEngine;

public class Script_Estados_Vagon : MonoBehaviour
{
    public int Estado;

    public int Rotacion_Numero;

    public bool Activar_Tramo;

    // Llamada al script de los FX:
    public Script_FX Script_FX_Var;

    // Número para la cámara:
    public int Camera_Number;

    // Sonidos:
    public AudioSource Cadenas;
    public AudioSource Sonido_Vagon;
    public AudioSource Sonido_Gato;

    void Start()
    {
        // Llamada al script de los FX:
        Script_FX_Var = GameObject.Find("GameState").GetComponent<Script_FX>();

        // Paths are relative to this wagon, so each wagon needs this child hierarchy; a missing
        // child makes Find return null and GetComponent throw.
        Cadenas = transform.Find("Raton/ControlRuedasTaseras/Sonido_Vagon_Cadenas").GetComponent<AudioSource>();
        Sonido_Vagon = transform.Find("Raton/ControlRuedasTaseras/Sonido_Vagon").GetComponent<AudioSource>();
        Sonido_Gato = GameObject.Find("Sonido_Gato").GetComponent<AudioSource>();
    }

    public void Gato_Fun()
    {
        Sonido_Gato.Play();
    }

    public void Situacion_Fun(int x)
    {
        Estado = x;
    }

    public void Activar_Tramo_Fun()
    {
        Activar_Tramo = true;
    }

    public void Humo()
    {
        Script_FX_Var.Humo = true;
    }

    public void Camera_Number_Fun(int x)
    {
        Camera_Number = x;
    }

    public void Cadena_Fun(int x)
    {
        // 1 starts the sound; any other value stops it.
        if (x == 1)
        {
            Cadenas.Play();
        }
        else
        {
            Cadenas.Stop();
        }
    }

    public void Velocidad_Sonido_Fun(int x)
    {
        if (x == 1)
        {
            Sonido_Vagon.Play();
        }
        else
        {
            Sonido_Vagon.Stop();
        }
    }
}
