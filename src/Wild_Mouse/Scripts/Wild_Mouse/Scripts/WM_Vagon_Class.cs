using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so its arrays appear nested in the Inspector of the component holding it.
/// </summary>
[System.Serializable]
public class WM_Ruedas_Class
{
    public GameObject[] Ruedas_Carga;
    public GameObject[] Ruedas_Descarga;
    public GameObject[] Ruedas_Otras;
}

/// <summary>
/// Plain serialized data, not a component; it lives inside whatever script holds it.
/// </summary>
[System.Serializable]
public class WM_Vagon_Class
{
    public bool Arnes;
    public bool En_Movimiento;
    public bool Estacion_Carga;
    public bool Estacion_Descarga;
    public bool Estacion_PreDescarga;
    public bool Bloqueo;
    public bool Paseados;

    public float Velocidad_Target;
    public float Velocidad_Actual;

    // Definición de los estados:
    public int Estado_Actual;
    public int Estado_Anterior;

    // Vacío padre del vagón:
    public GameObject Vagon_Obj;

    // Piezas reales del raton:
    public GameObject[] Giro = new GameObject[7];

    public Animator Animator_Arnes;
    public Animator Animator_Vagon;

    public Script_Estados_Vagon Script_Estados;

    public Script_Colision Colision_Delantera;

    // Solo existen por culpa de la idiotez de Unity con los booleanos:
    public bool Fallo_tecnico_Switch = true;
    public bool Estado_Switch = true;
}
