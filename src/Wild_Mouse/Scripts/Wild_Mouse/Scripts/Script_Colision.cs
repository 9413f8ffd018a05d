/*
 * Sets Colisionando while a trigger named Collider_Delantero or Collider_Trasero enters, and
 * clears it when either of them exits.
 */
using UnityEngine;

public class Script_Colision : MonoBehaviour
{
    public bool Colisionando;
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Collider_Delantero" || other.name == "Collider_Trasero") 
        {
            Colisionando = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.name == "Collider_Delantero" || other.name == "Collider_Trasero") 
        {
            Colisionando = false;
        }
    }
}
