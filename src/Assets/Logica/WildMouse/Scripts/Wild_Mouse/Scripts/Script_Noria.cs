using UnityEngine;
using UnityEngine.UI;

public class Script_Noria : MonoBehaviour
{
    // INPUTS:
    public float Velocidad;

    public bool Invertir_Rotacion;

    public bool Carga;
    public bool Descarga;

    public bool Gente_Andando;

    public bool Gente_Andando_Salida;

    public Script_Rotacion Eje;

    public HingeJoint[] Vagones;

    public GameObject[] Vagones_Obj;

    public Script_People People;

    // BOTONES:
    public Button Boton_Engine;
    public Button Boton_Arneses;
    public Button Boton_Entrada;
    public Button Boton_Salida;

    // Sonidos:
    public Sound_Velocity Motor;
    public Sound_Velocity Vagon;
    public Sound_Velocity Vagon_Top;

    // Boton de cambio de velocidad:
    public void Velocidad_Button_Fun(float x)
    {
        Velocidad = x;
    }

    // Boton de entrada:
    public void Entrada_Button_Fun()
    {
        Carga = !Carga;
        Descarga = false;
    }

    // Boton de salida:
    public void Salida_Button_Fun()
    {
        Descarga = !Descarga;
        Carga = false;        
    }

    // Input de invertir velocidad:
    public void Invertir_Button_Fun()
    {
        Invertir_Rotacion = !Invertir_Rotacion;
    }

    // VOID'S:

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Transmisión de las velocidades:
        Eje.Velocidad_Deseada = Velocidad;
        Eje.Invertir_Rotacion = Invertir_Rotacion;


        // Sonido:
        Motor.Velocidad = Eje.Velocidad_Actual;
        Vagon.Velocidad = Eje.Velocidad_Actual;
        Vagon_Top.Velocidad = Eje.Velocidad_Actual;

        // PARTE PARA LOS FRENOS DE RUEDAS:
        // Ruedas con super frenos:
        foreach (HingeJoint Rueda in Vagones)
        {
            if (Eje.Velocidad_Actual == 0)
            {
                HingeJoint Joint = Rueda.GetComponent<HingeJoint>();
                JointSpring spring = Joint.spring;
                spring.damper = 0.5f;
                Joint.spring = spring;
                Joint.useSpring = true;
            }
            else
            {
                HingeJoint Joint = Rueda.GetComponent<HingeJoint>();
                JointSpring spring = Joint.spring;
                spring.damper = 0f;
                Joint.spring = spring;
                Joint.useSpring = true;
            }
        }

        // VERIFICACIÓN DE SÍ HAY GENTE ANDANDO Y PARTE EN LOS VAGONES:

        // Borrar primero datos erroneos:
        Gente_Andando = false;
        Gente_Andando_Salida = false;

        // Verificación de sí hay gente andando o llendo a la salida:
        foreach (GameObject Vagon in Vagones_Obj)
        {
            if (People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Andando_Salida)
            {
                Carga = false;
                Gente_Andando = true;
                Gente_Andando_Salida = true;
            }

            if (People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Andando)
            {
                Gente_Andando = true;
            }
        }

        // Corregir posible fallo:
        if (Carga) { Descarga = false; }

        foreach (GameObject Vagon in Vagones_Obj)
        {
            // PARTE DE LEVANTAR LOS BRAZOS:
            if (Velocidad > 3)
            {
                People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Paseados = true;
                People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Levantar_Brazos = true;
            }
            else
            {
                People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Levantar_Brazos = false;
            }

            // PARTE PARA CARGAR Y DESCARGAR:
            if (Vagon.GetComponent<Script_Vagones_Noria>().Base)
            {
                // Cargar Gente:
                if (Carga)
                {
                    People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Subir = true;
                }
                else
                {
                    People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Subir = false;
                }

                // Descargar Gente:
                if (Descarga)
                {
                    People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Bajar = true;
                }
                else
                {
                    People.Gondolas[Vagon.GetComponent<Script_Vagones_Noria>().Vagon_Numero].Gondola_Bajar = false;
                }

                // Abrir estado de los vagones:
                if (Carga || Descarga)
                {
                    Vagon.GetComponent<Animator>().SetBool("Abierto", true);
                }
                else
                {
                    Vagon.GetComponent<Animator>().SetBool("Abierto", false);
                }
            }
            else
            {
                Vagon.GetComponent<Animator>().SetBool("Abierto", false);
            }

        }

        // PARTE PARA HABILITAR O NO DIFERENTES BOTONES:

        // Boton principal:
        if (Gente_Andando || Carga || Descarga) { Boton_Engine.interactable = false; }
        else { Boton_Engine.interactable = true; }

        // Boton de los arneses:
        if (Eje.Velocidad_Actual != 0f) { Boton_Arneses.interactable = false; }
        else { Boton_Arneses.interactable = true; }

        // Boton de descargar:
        if (Gente_Andando || Carga) { Boton_Salida.interactable = false; }
        else { Boton_Salida.interactable = true; }

        // Boton de cargar:
        if (Gente_Andando_Salida || Descarga) { Boton_Entrada.interactable = false; }
        else { Boton_Entrada.interactable = true; }
    }
}
