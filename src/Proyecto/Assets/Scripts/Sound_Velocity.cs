/*
 * Each frame sets the AudioSource's volume and pitch to Velocidad as a fraction of
 * Velocidad_Maxima; for example, 30 of 120 gives 25 percent, so both are set to 0.25.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sound_Velocity : MonoBehaviour
{
    private AudioSource AudioSource_Component;
    public float Velocidad_Maxima;
    public float Velocidad;
    public float Porcentaje;
    public float Pitch;
    public float Volumen;
    void Start()
    {
       AudioSource_Component = GetComponent<AudioSource>();
    }
    private void Update()
    {
        Porcentaje = Velocidad*100/Velocidad_Maxima;
        AudioSource_Component.volume = Porcentaje/100f;
        AudioSource_Component.pitch = Porcentaje/100f;

    }

    






};
