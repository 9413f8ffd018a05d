/*
 * Spins this object about one axis and drives a list of linked mechanisms at speeds proportional
 * to its own, changing the shared speed gradually. Each frame, Velocidades picks a target, rotates
 * the transform and starts the ramp coroutine Velocidad_Fun; Mecanismo_Fun then rotates each
 * mechanism. A change of direction ramps down to zero first and only then flips the sign.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Script_Rotacion : MonoBehaviour
{
	
    public bool Invertir_Rotacion;
	public float Velocidad_Deseada;
	/// <summary>
	/// Target the ramp actually aims for: Velocidad_Deseada normally, and 0 while a reversal is
	/// pending.
	/// </summary>
	private float Velocidad_Deseada_Procesada;
	/// <summary>
	/// Direction currently in effect; it changes only while the speed is zero.
	/// </summary>
	private bool Velocidad_Negativa;
	private bool Invirtiendo_Rotacion_Switch;
	public float Velocidad_Actual;
	private bool Cambiando_Velocidad;
	public bool Eje_X;
	public bool Eje_Y;
	public bool Eje_Z;
	public float Aceleracion;	
	public Mecanismo_Class[] Mecanismo;
	private Vector3 Eje;

    

    public void Invertir_Button_Fun()
    {
        Invertir_Rotacion = !Invertir_Rotacion;
        
    }

    public void Velocidad_Button_Fun(float x)
    {

        Velocidad_Deseada = x;
    }

    void Start()
    {
		// Eje stays Vector3.zero if no axis flag is set, which gives no rotation; if several flags
		// are set, the last one checked (Z) wins.
		if(Eje_X == true)
		{
			Eje = Vector3.right;
		}
		if(Eje_Y == true)
		{
			Eje = Vector3.up;
		}
		if(Eje_Z == true)
		{
			Eje = Vector3.forward;
		}
		foreach(Mecanismo_Class MX in Mecanismo)
		{
			if(MX.Eje_X == true)
			{
				MX.Eje = Vector3.right;
			}
			if(MX.Eje_Y == true)
			{
				MX.Eje = Vector3.up;
			}
			if(MX.Eje_Z == true)
			{
				MX.Eje = Vector3.forward;
			}
		}
    }
	void Update()
	{
		Velocidades();
		Mecanismo_Fun();
	}
	void Mecanismo_Fun()
	{
		foreach(Mecanismo_Class X in Mecanismo)
		{
			// Each mechanism turns at Velocidad_Actual times its own factor. A reversed direction
			// and Invertir each flip the sign, so when both apply they cancel out.
			if(X.Invertir == false)
			{
	        	if(Velocidad_Negativa)
	        	{
					X.Mecanismo.Rotate(X.Eje * (Velocidad_Actual * X.Velocidad * -1 ) * Time.deltaTime);
	        	}
	        	else
	        	{
					X.Mecanismo.Rotate(X.Eje * Velocidad_Actual * X.Velocidad * Time.deltaTime);
	        	}
			}
			else
			{
	        	if(Velocidad_Negativa)
	        	{
					X.Mecanismo.Rotate(X.Eje * (Velocidad_Actual *X.Velocidad) * Time.deltaTime);
	        	}
	        	else
	        	{
					X.Mecanismo.Rotate(X.Eje * Velocidad_Actual * X.Velocidad * -1 * Time.deltaTime);
	        	}

			}
		}
	}
    void Velocidades()
    {
        // Speed has reached zero. This is the only point where a requested reversal takes effect
        // and the reversal latch is released.
        if(Velocidad_Actual == 0)
        {
            Invirtiendo_Rotacion_Switch = false;
            Velocidad_Negativa = Invertir_Rotacion;
            Cambiando_Velocidad = false;   
        }
        // A reversal is requested, so the target drops to 0 until the speed reaches zero. For
        // example, at speed 10 with step 2 the speed goes 10, 8, ... 0, then climbs back up in the
        // new direction.
        if(Invertir_Rotacion != Velocidad_Negativa)
        {
            if(Invirtiendo_Rotacion_Switch == false)
            {
                Invirtiendo_Rotacion_Switch = true;
                Velocidad_Deseada_Procesada = 0;
            }
        }

        if(Invirtiendo_Rotacion_Switch == false)
        {
            Velocidad_Deseada_Procesada  = Velocidad_Deseada;
        }
		if(Velocidad_Negativa == true)
		{
			transform.Rotate(Eje * (Velocidad_Actual*-1) * Time.deltaTime);
		}
		else
		{
			transform.Rotate(Eje * Velocidad_Actual * Time.deltaTime);
		}
		if(Velocidad_Deseada_Procesada != Velocidad_Actual)
		{
			if(Cambiando_Velocidad == false)
			{
				Cambiando_Velocidad = true;
				StartCoroutine(Velocidad_Fun());
			}
		}
    }
    
    IEnumerator Velocidad_Fun()
    {
        if(Velocidad_Deseada_Procesada > Velocidad_Actual)
        {
            // Rising ramp: from speed 0 to target 10 with Aceleracion 2, it sets 2, 4, 6 and 8 at
            // 0.1 s intervals, then the loop ends and the speed snaps to 10.
            for(float i = Velocidad_Actual + Aceleracion;i < Velocidad_Deseada_Procesada;)
            {
                // Stops early if the target has moved below the current speed; the falling branch
                // below then takes over.
                if(Velocidad_Deseada_Procesada < Velocidad_Actual)
                {
                    break;
                }
                Velocidad_Actual = i;
    	        yield return new WaitForSeconds(0.1f);
                i += Aceleracion;
            }
            if(Velocidad_Deseada_Procesada > Velocidad_Actual)
            {
                Velocidad_Actual = Velocidad_Deseada_Procesada;
            }
        }
        
        if(Velocidad_Deseada_Procesada < Velocidad_Actual)
        {
            // The falling ramp starts from the current speed, so its first step holds that value
            // for 0.1 s before dropping by Aceleracion.
            for(float i = Velocidad_Actual;i > Velocidad_Deseada_Procesada;)
            {
                if(Velocidad_Deseada_Procesada > Velocidad_Actual)
                {
                    break;
                }
                Velocidad_Actual = i;
    	        yield return new WaitForSeconds(0.1f);
                i -= Aceleracion;
            }
            if(Velocidad_Deseada_Procesada < Velocidad_Actual)
            {
                Velocidad_Actual = Velocidad_Deseada_Procesada;
            }
        }
        // Re-arms Velocidades, which starts a new ramp next frame if the target changed during
        // this one.
        Cambiando_Velocidad = false;
    }
};
