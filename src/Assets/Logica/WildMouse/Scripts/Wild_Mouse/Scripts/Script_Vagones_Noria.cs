using UnityEngine;

public class Script_Vagones_Noria : MonoBehaviour
{
    public int Vagon_Numero;
    public float Posicion;
    public float Altura;
    public bool Base;

    public GameObject Eje;

    public Transform Posicion_Vagon;

    public Vector3 Posicion_Vagon_Relativa;

    // VOID'S:

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Posiciones del modelo base de la noria con respecto a los vagones:
        if (Altura < 0f && Posicion < 4.03 && Posicion > -4.03) { Base = true; }
        else { Base = false; }

        // Posición del vagón en el mundo:
        Posicion_Vagon = transform;
        
        // Posición en el eje del vagon:
        Vector3 Posicion_Vagon_Relativa = Eje.transform.InverseTransformPoint(transform.position);
        // In Eje's local space y runs along the wheel and z is height; Base above uses last
        // frame's values.
        Posicion = Posicion_Vagon_Relativa.y;
        Altura = Posicion_Vagon_Relativa.z;
    }
}
