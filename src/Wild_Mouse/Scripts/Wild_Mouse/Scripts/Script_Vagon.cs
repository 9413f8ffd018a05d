/*
 * Ramps Velocidad_Actual toward Velocidad_Target in steps of 0.05 every 0.1 s, which is 0.5 per
 * second. With Emergencia it ramps down to 0 in steps of 0.5 every 0.1 s instead. The coroutine
 * restarts itself after each pass, so the target and Emergencia are only read at the start of a
 * pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Script_Vagon : MonoBehaviour
{
    public float Velocidad_Target;

    public float Velocidad_Actual;

    public bool Emergencia;
    void Start()
    {
        StartCoroutine(Aceleracion_IE());
    }

    void Update()
    {
    }

    IEnumerator Aceleracion_IE()
    {
        if (!Emergencia) 
        {
            if (Velocidad_Target > Velocidad_Actual)
            {
                for (float i = Velocidad_Actual; i <= Velocidad_Target; i += 0.05f)
                {
                    yield return new WaitForSeconds(0.1f);
                    Velocidad_Actual = i;
                }
            }

            if (Velocidad_Target < Velocidad_Actual)
            {
                for (float i = Velocidad_Actual; i >= Velocidad_Target; i -= 0.05f)
                {
                    yield return new WaitForSeconds(0.1f);
                    Velocidad_Actual = i;
                }
            }

            // Snaps to the exact target, since the float steps can stop short; e.g. going from 1
            // to 2 takes about 2 s before this line.
            Velocidad_Actual = Velocidad_Target;
        }
        else
        {
            for (float i = Velocidad_Actual; i >= 0; i -= 0.5f)
            {
                yield return new WaitForSeconds(0.1f);
                Velocidad_Actual = i;
            }
            Velocidad_Actual = 0;
        }
        
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(Aceleracion_IE());
    }
}
