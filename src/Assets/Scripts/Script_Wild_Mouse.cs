/*
 * Simulates a ride's cars and station controls. Each frame it reads every car's state number from
 * its Script_Estados_Vagon, sets target speed and emergency on its Script_Vagon, drives the
 * harness and car animators, and writes passenger flags into the Script_People gondola entry with
 * the same array index. The public button methods only set fields, and Update reads them on the
 * next frame. Inicializar must run before the first Actualizar_Vagones, because it fills each
 * car's animator, Giro, state and collider references by walking a fixed hierarchy. A coroutine
 * started in Start may trigger a technical failure, which blinks, sounds and halts motor 1 until
 * Fallo_Boton clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Script_Wild_Mouse : MonoBehaviour
{

	public bool Motor_Estacion_1;
	/// <summary>
	/// While false, Update forces Motor_Estacion_1 off each frame and shows Motor1_Denegado. A car
	/// reaching state 1 sets it false, and a car's Activar_Tramo sets it true again.
	/// </summary>
	bool Motor_Estacion_1_Switch = true;

	public bool Motor_Estacion_2;

	public int Modo_Rotacion;

	public bool Arnes_Carga;

	public bool Arnes_Descarga;

	public bool Fallo_Tecnico;
	/// <summary>
	/// Makes the emergency sound and blink coroutine start once per failure.
	/// Animacion_Emergencia_Fun sets it back to true when the failure ends.
	/// </summary>
	public bool Fallo_Tecnico_Switch = true;

	public WM_Vagon_Class[] Vagones;

	public WM_Ruedas_Class Ruedas;

	public Material Cadena_Mat;

	public Script_People Script_People_Var;

	public GameObject[] Selecionado_Frenos;

	public AudioSource Sonido_Emergencia;

	public GameObject Emergencia_Boton_Anim;
	public GameObject Emergencia_Boton_Anim2;

    /// <summary>
    /// Set when motor 1 is switched on while a car at state 0 has Arnes true. Only
    /// Debloquear_Boton_Motor_Accion clears it.
    /// </summary>
    bool Motor1_Bloqueado_var;
	/// <summary>
	/// Makes the denied sound and blink loop start once per block, and rearms them only after the
	/// block is cleared.
	/// </summary>
	bool Motor1_Bloqueado_Switch_var = true;
    public GameObject[] Botones_Motor1_Bloqueado_GO;

    public AudioSource Sonido_Denied;

	public GameObject Motor1_Denegado;


    void Start()
    {
		Inicializar();
		StartCoroutine(Fallo_Tecnico_Tiempo());

    }

    void Update()
    {

		if (Fallo_Tecnico && Fallo_Tecnico_Switch)
		{
			Sonido_Emergencia.Play();
			Fallo_Tecnico_Switch = false;
			StartCoroutine(Animacion_Emergencia_Fun());
		}
        Actualizar_Vagones();
        Ruedas_Fun();
		// The harness button flags were already read by Actualizar_Vagones during this frame.
		// Clearing them here means one press acts on exactly one frame.
		Arnes_Carga = false;
		Arnes_Descarga = false;

		if (Motor_Estacion_1_Switch == false)
		{
			Motor_Estacion_1 = false;
			Motor1_Denegado.SetActive(true);
		}
		else 
		{
			Motor1_Denegado.SetActive(false);
		}


		if (Motor1_Bloqueado_var && Motor1_Bloqueado_Switch_var)
		{
			Sonido_Denied.Play();
			Motor1_Bloqueado_Switch_var = false;
			StartCoroutine(Boton_Motor_Bloqueado());
		}

		// The running blink coroutine checks Motor1_Bloqueado_var itself and stops after its
		// current cycle. This line only rearms the trigger.
		if (Motor1_Bloqueado_var == false)
		{
			Motor1_Bloqueado_Switch_var = true;
		}

    }


    public void Motor_1_Boton(bool x)
    {
        Motor_Estacion_1 = x;
    }

    public void Motor_2_Boton(bool x)
    {
        Motor_Estacion_2 = x;
    }

    /// <summary>
    /// Modes map to highlight objects as 2 to index 0, 0 to index 2 and 1 to index 1. Any other
    /// value still changes Modo_Rotacion but leaves the highlights unchanged, and
    /// Cambiar_Rotacion_Fun then ignores it.
    /// </summary>
    public void Rotacion_Boton(int x)
    {
        Modo_Rotacion = x;

		if(x==2)
		{
			Selecionado_Frenos[1].SetActive(false);
			Selecionado_Frenos[2].SetActive(false);
			Selecionado_Frenos[0].SetActive(true);
		}

		if (x == 0)
		{
			Selecionado_Frenos[1].SetActive(false);
			Selecionado_Frenos[2].SetActive(true);
			Selecionado_Frenos[0].SetActive(false);
		}

		if (x == 1)
		{
			Selecionado_Frenos[1].SetActive(true);
			Selecionado_Frenos[2].SetActive(false);
			Selecionado_Frenos[0].SetActive(false);
		}


    }

    public void Fallo_Boton()
    {
        // The same button both starts and ends a failure, whether it came from here or from the
        // timer.
        Fallo_Tecnico = !Fallo_Tecnico;
    }

    public void Arnes_Carga_Boton()
    {
        Arnes_Carga = true;
    }

    public void Arnes_Descarga_Boton()
    {
        Arnes_Descarga = true;
    }

    public void Debloquear_Boton_Motor_Accion()
    {
        Motor1_Bloqueado_var = false;
    }


    void Inicializar()
    {
        foreach (WM_Vagon_Class i in Vagones)
        {
            // Slot 0 is the car's great-grandparent itself, slots 1 to 3 are the three "Media"
            // children and slots 4 to 6 are the three "Full" children. Cambiar_Rotacion_Fun picks
            // from these ranges. A missing child name throws when .gameObject is called on the
            // null result of Find.
            i.Giro = new GameObject[7];
            i.Animator_Arnes = i.Vagon_Obj.GetComponent<Animator>();
            // The animator and Script_Estados_Vagon are both taken from the ninth ancestor, so the
            // scene hierarchy depth must match exactly.
            i.Animator_Vagon = i.Vagon_Obj.transform.parent.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Animator>();
			i.Giro[0] = i.Vagon_Obj.transform.parent.parent.parent.gameObject;
			i.Giro[1] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionMedia1").gameObject;
			i.Giro[2] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionMedia2").gameObject;
			i.Giro[3] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionMedia3").gameObject;
			i.Giro[4] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionFull1").gameObject;
			i.Giro[5] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionFull2").gameObject;
			i.Giro[6] = i.Vagon_Obj.transform.parent.parent.parent.transform.Find("AnimacionFull3").gameObject;
            i.Script_Estados = i.Vagon_Obj.transform.parent.parent.parent.parent.parent.parent.parent.parent.parent.GetComponent<Script_Estados_Vagon>();
            i.Colision_Delantera = i.Vagon_Obj.transform.parent.parent.parent.parent.transform.Find("Collider_Delantero").gameObject.GetComponent<Script_Colision>();
		}
    }

    void Actualizar_Vagones()
    {
        foreach (WM_Vagon_Class i in Vagones)
        {
			// This is the index into Script_People_Var.Gondolas, so Gondolas needs at least as
			// many entries as Vagones.
			int IDX = System.Array.IndexOf(Vagones, i);
			//Velocidad 
            if (i.En_Movimiento)
            {
				// These checks use En_Movimiento and the station flags left from the previous
				// frame, since both are recomputed further down the loop.
				if (i.Estacion_Carga || i.Estacion_Descarga || i.Estacion_PreDescarga)
				{
					i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Target = 0.5f;
				}

				if (i.Estacion_Carga == false && i.Estacion_Descarga == false && i.Estacion_PreDescarga == false)
				{
					i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Target = 1;
				}
                
            }
            else
            {
                i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Target = 0;
            }

            // A front collision zeroes the actual speed as well as the target, so the car stops at
            // once instead of easing down.
            if (i.Colision_Delantera.Colisionando)
            {
                i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Target = 0;
                i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Actual = 0;
            }

            //Releer estados
            i.Estado_Actual = i.Script_Estados.Estado;
            i.Velocidad_Actual = i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Actual;
            i.Velocidad_Target = i.Vagon_Obj.GetComponent<Script_Vagon>().Velocidad_Target;

            //Seteo Animaciones
            i.Animator_Arnes.SetBool("Animacion", i.Arnes);
            i.Animator_Vagon.SetFloat("Velocidad", i.Velocidad_Actual);

            //Comprobar Estacion Carga
            if (i.Script_Estados.Estado == 0)
            {
                i.Estacion_Carga = true;
                
            }
            else
            {
                i.Estacion_Carga = false;

            }

            //Comprobar Primer Motor
            if (i.Script_Estados.Estado == 1)
            {
                i.Estado_Switch = true;
				i.Paseados = true;

            }

			//PreDescarga
			if(i.Script_Estados.Estado == 12)
			{
				i.Paseados = false;
				i.Estacion_PreDescarga = true;

			}
			else
			{
				i.Estacion_PreDescarga = false;
			}

            //Descarga
            if (i.Script_Estados.Estado == 13)
            {
                i.Estacion_Descarga = true;

            }
            else
            {
                i.Estacion_Descarga = false;
            }

            //Seteo Movimiento
            if (((i.Script_Estados.Estado > 0) && (i.Script_Estados.Estado < 12)) || ((i.Script_Estados.Estado == 0) && Motor_Estacion_1 && i.Arnes == false) || (((i.Script_Estados.Estado == 12) || (i.Script_Estados.Estado == 13)) && (Motor_Estacion_2 && (i.Colision_Delantera.Colisionando == false))))
            {
                i.En_Movimiento = true;
            }
            else
            {
                i.En_Movimiento = false;
            }

			//Bloqueo Motor 1
			if(i.Script_Estados.Estado == 0 && Motor_Estacion_1 && i.Arnes ==true)
			{
                Motor1_Bloqueado_var = true;

            }

            //Cambio Rotación
            if (i.Script_Estados.Estado == 0)
            {
                // This runs every frame the car sits at state 0. In modes 1 and 2 its parent is
                // re-rolled each frame, and the last pick before leaving state 0 is kept.
                Cambiar_Rotacion_Fun(i);
            }

            //Activo Arnes
            if (i.Script_Estados.Estado == 0 && i.Velocidad_Target == 0 && Arnes_Carga)
            {
                i.Arnes = !i.Arnes;
            }

			// Unloading only sets Arnes to true and never toggles it back.
			if(i.Script_Estados.Estado == 13 && Arnes_Descarga)
			{
				i.Arnes = true;
			}


            //Comprobar motor primera estación
            if (i.Estado_Actual == 1)
            {
                Motor_Estacion_1_Switch = false;
            }

            if(i.Script_Estados.Activar_Tramo)
            {
                Motor_Estacion_1_Switch = true;
                i.Script_Estados.Activar_Tramo = false;
            }

            //Enviar el estado de la Gondola
            if (i.Estacion_Carga && (i.Arnes))
            {
                Script_People_Var.Gondolas[IDX].Gondola_Subir = true;
            }
            else
            {
                Script_People_Var.Gondolas[IDX].Gondola_Subir = false;

            }

			// Paseados is set at state 1 and cleared at state 12, so it stays true across the
			// whole run between them.
			if(i.Paseados)
			{
				Script_People_Var.Gondolas[IDX].Gondola_Paseados = true;
			}
			else
			{
				Script_People_Var.Gondolas[IDX].Gondola_Paseados = false;
			}

			// Raised arms and speed stay on from state 3 until state 11. During a failure they are
			// cleared every frame.
			if (i.Script_Estados.Estado == 3) //Antes
			{
				Script_People_Var.Gondolas[IDX].Gondola_Levantar_Brazos = true;
                Script_People_Var.Gondolas[IDX].Gondola_Rapidez = true;
			}

			if (i.Script_Estados.Estado == 11) //Despues
			{
				Script_People_Var.Gondolas[IDX].Gondola_Levantar_Brazos = false;
                Script_People_Var.Gondolas[IDX].Gondola_Rapidez = false;

            }

            if (Fallo_Tecnico) //Emergencia
            {

                Script_People_Var.Gondolas[IDX].Gondola_Levantar_Brazos = false;
                Script_People_Var.Gondolas[IDX].Gondola_Rapidez = false;

            }

            //Aviso de arnes Gondala
            Script_People_Var.Gondolas[IDX].Gondola_Arnes = !i.Arnes;
            if(i.Estacion_Descarga && (i.Arnes))
            {
                Script_People_Var.Gondolas[IDX].Gondola_Bajar = true;
                
            }
            else
            {
                Script_People_Var.Gondolas[IDX].Gondola_Bajar = false;

            }

            Emergencia_Vagones(i);
        }
    }

    void Cambiar_Rotacion_Fun(WM_Vagon_Class i)
    {
        if (Modo_Rotacion ==0)
        {
            i.Vagon_Obj.transform.parent.parent = i.Giro[0].transform;
        }

        if(Modo_Rotacion==1)
        {
            // Random.Range with ints excludes the upper bound, so mode 1 picks slots 1 to 3 and
            // mode 2 picks slots 4 to 6.
            i.Vagon_Obj.transform.parent.parent = i.Giro[UnityEngine.Random.Range(1, 4)].transform;
        }

        if (Modo_Rotacion == 2)
        {
            i.Vagon_Obj.transform.parent.parent = i.Giro[UnityEngine.Random.Range(4, 7)].transform;
        }

    }

    /// <summary>
    /// Records each car's state once at the start of a failure. Emergencia is set only after the
    /// car has moved on to a different state below 12, and it stays set until the failure ends.
    /// Motor 1 is also forced off every frame while the failure lasts.
    /// </summary>
    void Emergencia_Vagones(WM_Vagon_Class i)
    {
        if(Fallo_Tecnico)
        {
            Motor_Estacion_1 = false;
            if(i.Fallo_tecnico_Switch)
            {
                i.Estado_Anterior = i.Script_Estados.Estado;
                i.Fallo_tecnico_Switch = false;
            }

            if((i.Estado_Actual != i.Estado_Anterior) && (i.Estado_Actual < 12))
            {
                i.Vagon_Obj.GetComponent<Script_Vagon>().Emergencia = true;
            }
        }  
        
        else
        {
            i.Fallo_tecnico_Switch = true;
            i.Vagon_Obj.GetComponent<Script_Vagon>().Emergencia = false;
        }

    }

    void Ruedas_Fun()
    {
        WM_Ruedas_Class i = Ruedas;
        if (!Fallo_Tecnico)
        {
            foreach (GameObject x in i.Ruedas_Otras)
            {
                // The wheels turn at 1000 degrees per second around the local z axis.
                x.transform.Rotate(Vector3.forward * 1000 * Time.deltaTime);
            }

            // The offset is tied to absolute time. At 2.5 s the offset is -2.5, and after a pause
            // the chain jumps to the current time's value instead of resuming from where it
            // stopped.
            float offset = Time.time * -1;
            Cadena_Mat.SetTextureOffset("_MainTex", new Vector2(0, offset));
        }


        if (!Fallo_Tecnico && Motor_Estacion_1)
        {
            foreach (GameObject x in i.Ruedas_Carga)
            {
                x.transform.Rotate(Vector3.forward * 1000 * Time.deltaTime);
            }

        }

        // The unload wheels ignore Fallo_Tecnico, so they keep spinning during a failure while
        // motor 2 is on.
        if (Motor_Estacion_2)
        {
            foreach (GameObject x in i.Ruedas_Descarga)
            {
                x.transform.Rotate(Vector3.forward * 1000 * Time.deltaTime);
            }

        }


    }

	/// <summary>
	/// Blinks with a 0.14 s period, 0.07 s on and 0.07 s off, and restarts itself while the failure
	/// lasts. When the failure ends it rearms the trigger and stops the sound.
	/// </summary>
	IEnumerator Animacion_Emergencia_Fun()
	{
		Emergencia_Boton_Anim.SetActive(true);
		Emergencia_Boton_Anim2.SetActive(true);

		yield return new WaitForSeconds(0.07f);

		Emergencia_Boton_Anim.SetActive(false);
		Emergencia_Boton_Anim2.SetActive(false);

		yield return new WaitForSeconds(0.07f);

		if(Fallo_Tecnico)
		{
			StartCoroutine(Animacion_Emergencia_Fun());

		}
		else
		{
			Fallo_Tecnico_Switch = true;
			Sonido_Emergencia.Stop();
		}
	}

    /// <summary>
    /// Blinks the blocked-motor buttons with 0.1 s steps and repeats for as long as the block
    /// remains.
    /// </summary>
    IEnumerator Boton_Motor_Bloqueado()
    {
        yield return new WaitForSeconds(0.1f);

        foreach (GameObject x in Botones_Motor1_Bloqueado_GO)
        {
            x.SetActive(true);
        }

        yield return new WaitForSeconds(0.1f);

        foreach (GameObject x in Botones_Motor1_Bloqueado_GO)
        {
            x.SetActive(false);
        }

        if(Motor1_Bloqueado_var)
        {
            StartCoroutine(Boton_Motor_Bloqueado());
        }

    }

	IEnumerator Fallo_Tecnico_Tiempo()
	{

		yield return new WaitForSeconds(60f);

		// Random.Range(0, 10) returns an int from 0 to 9, so each 60 s check has a 1 in 10 chance.
		// It never clears a failure, and the loop runs for the whole life of the object.
		if(Random.Range(0, 10)==0)
		{
			Fallo_Tecnico = true;

		}

		StartCoroutine(Fallo_Tecnico_Tiempo());
	}


}
