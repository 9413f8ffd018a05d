using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VR : MonoBehaviour
{

    // INPUTS:

    public bool Entrada;

    public bool Capa;

    public bool Arneses = true;

    public bool Invertir_Rotacion;

    public float Velocidad_Deseada;

    // FUNCIONAMIENTO DE LAS VELOCIDADES:

    public float Velocidad_Deseada_Procesada;

    /// <summary>
    /// Direction actually applied to the animator; it changes only while Velocidad_Actual is
    /// exactly 0.
    /// </summary>
    private bool Velocidad_Negativa;

    private bool Invirtiendo_Rotacion_Switch;

    public float Velocidad_Actual;

    public bool Cambiando_Velocidad;

    // ESTADO:

    public bool Carpa_Obj = true;

    public bool Tunel_Obj = true;

    public bool Capa_Obj = true;

    public bool Tela_Central_Obj = true;

    // ANIMADOR:

    public Animator Animator_Var;

    public Animator Animator_Entrada_Var;

    public Animator Animator_Entrada_Nav_Var;

    // SONIDOS:

    public Sound_Velocity Sound;

    public Sound_Velocity Gondola_Sound;

    public AudioSource Sonido_Vagones;


    // BOTONES:

    public void Entrada_Button_Fun()
    {
        Entrada = !Entrada;
    }

    public void Arneses_Button_Fun()
    {
        Arneses = !Arneses;
    }

    public void Capa_Button_Fun()
    {
        Capa = !Capa;
    }

    public void Invertir_Button_Fun()
    {
        Invertir_Rotacion = !Invertir_Rotacion;
    }

    // Nivel de velocidad del boton:
    public void Velocidad_Button_Fun(float x)
    {
        Velocidad_Deseada = x;
    }

    // VOID'S:

    void Start()
    {
        Animator_Var.SetBool("Arneses", false);
    }

    // Update is called once per frame
    void Update()
    {
        // Estado de la capa:
        Animator_Var.SetBool("Capa", Capa);
        // The animator parameter is the inverse of Arneses, so the default true gives false, as
        // Start sets.
        Animator_Var.SetBool("Arneses", !Arneses);
        Animator_Entrada_Var.SetBool("Bool", Entrada);
        Animator_Entrada_Nav_Var.SetBool("Bool", Entrada);

        // Inputs:
        if (Input.GetButtonDown("Fire1")) { Velocidad_Deseada = 2.5f; }
        if (Input.GetButtonDown("Fire2")) { Velocidad_Deseada = 0; }
        if (Input.GetButtonDown("Fire3")) { Capa = !Capa; }
        if (Input.GetButtonDown("Jump")) { Invertir_Rotacion = !Invertir_Rotacion; }

        // Velocidades:
        Velocidades();

        // Sonido:
        Sound.Velocidad = Velocidad_Actual;
        Gondola_Sound.Velocidad = Velocidad_Actual;
    }

    // Funcionamiento de las velocidades:
    void Velocidades()
    {
        // Si la velocidad en 0, se cambia la dirección y el (bool) que indica que la dirección esta cambiando:
        if (Velocidad_Actual == 0)
        {
            Invirtiendo_Rotacion_Switch = false;
            // Direction is taken only at exactly zero speed, so a reversal never flips a moving
            // ride.
            Velocidad_Negativa = Invertir_Rotacion;
            Cambiando_Velocidad = false;

        }

        // Necesita una velocidad intermedia de 0 entre cambio de dirección.
        // Cerciorarse que la velocidad deseada es 0 y que no esta cambiando de dirección.
        if (Invertir_Rotacion != Velocidad_Negativa && !Invirtiendo_Rotacion_Switch)
        {
            // Holds the target at 0 until speed reaches 0 and the branch above clears this switch.
            Invirtiendo_Rotacion_Switch = true;
            Velocidad_Deseada_Procesada = 0;
        }

        // Si no se está invirtiendo la dirección, se usa la velocidad deseada:
        if (!Invirtiendo_Rotacion_Switch) { Velocidad_Deseada_Procesada = Velocidad_Deseada; }

        // Pasarselo al animador:
        if (Velocidad_Negativa) { Animator_Var.SetFloat("Velocidad", Velocidad_Actual * -1); }
        else { Animator_Var.SetFloat("Velocidad", Velocidad_Actual); }

        // Necesario para que no se ejecute otra vez:
        if (Velocidad_Deseada_Procesada != Velocidad_Actual && !Cambiando_Velocidad)
        {
            // Blocks a second coroutine; only the end of Velocidad_Fun clears it.
            Cambiando_Velocidad = true;
            StartCoroutine(Velocidad_Fun());
        }
    }

    IEnumerator Velocidad_Fun()
    {
        if (Velocidad_Deseada_Procesada > Velocidad_Actual)
        {
            // Steps of 0.025 every 0.1 s give 0.25 per second, so 0 to 2.5 takes about 10 s.
            for (float i = Velocidad_Actual + 0.025f; i < Velocidad_Deseada_Procesada; i += 0.025f)
            {
                // If the target drops mid-ramp, stop and let the decreasing block below continue.
                if (Velocidad_Deseada_Procesada < Velocidad_Actual) { break; }
                Velocidad_Actual = i;
                yield return new WaitForSeconds(0.1f);
            }
            // The float steps stop short of the target, so snap to it exactly.
            if (Velocidad_Deseada_Procesada > Velocidad_Actual) { Velocidad_Actual = Velocidad_Deseada_Procesada; }
        }

        if (Velocidad_Deseada_Procesada < Velocidad_Actual)
        {
            // Starts at the current value, so the first pass only waits 0.1 s.
            for (float i = Velocidad_Actual; i > Velocidad_Deseada_Procesada; i -= 0.025f)
            {
                if (Velocidad_Deseada_Procesada > Velocidad_Actual) { break; }
                Velocidad_Actual = i;
                yield return new WaitForSeconds(0.1f);
            }
            // The exact snap lets speed reach precisely 0, which the zero check in Velocidades
            // needs.
            if (Velocidad_Deseada_Procesada < Velocidad_Actual) { Velocidad_Actual = Velocidad_Deseada_Procesada; }
        }
        Cambiando_Velocidad = false;
    }
}
