/*
 * Spawns visitors on a random timer and coordinates the queue and the gondolas each frame. Update
 * pushes gondola animation flags to the riders. While Entrada is set it boards the head of the
 * queue into gondolas with free seats. It then marks riders as having ridden and sends them to the
 * exit as Paseados and Salida allow, and recomputes the gondola walking flags and the slots of
 * waiting people. With one gondola, Start sets that gondola's flags once, and the Paseados and
 * Salida actions run only when those flags turn true. With several gondolas, the actions run every
 * frame and clear each gondola's flag after use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Script_People : MonoBehaviour
{
	public bool Entrada;
	public bool Salida;
	public bool Paseados;
	/// <summary>
	/// The wait is drawn from 1 to Tiempo_de_Spawn-1 seconds, because the max is exclusive.
	/// </summary>
	public int Tiempo_de_Spawn;//Tiempo de espera entre 1 y Tiempo_de_Spawn
	private bool Salida_Switch= true;
	public bool Hora_Punta = true;
	private bool Paseados_Switch= true;
	private bool Solo_Una_Gondola;
	public GameObject Persona;
	public Transform Target_Atraccion;//Cola del tunel
	public Transform Target_Atraccion_Salida;//salida del tunel
	public Transform[] Target_Posicion_Cola;
	public Transform[] Target_Bancos;
	public Transform[] Target_Spawn; // array de objetos spawners de las personas
	public List<GameObject> Personas_en_Cola;

	public List<GameObject> Personas_en_Atraccion;
	public bool Common_Target_on_Seats;//si el punto de llegada es el mismo que el de salida
	public bool Different_Target_on_Seats_Exit;//si el punto de llegada es el mismo que el de salida pero tiene girada la rotacion
	public bool No_Levatar_Brazos; //para que solo griten las personas y no levanten brazos
	public Gondolas_Class [] Gondolas;

	void Start()
	{
		StartCoroutine (Generador_Personas ());

		if (Gondolas.Length == 1) 
		{
			Gondolas [0].Gondola_Paseados = true;
			Gondolas [0].Gondola_Bajar = true;
			Gondolas [0].Gondola_Subir = true;
			Solo_Una_Gondola = true;
		} 
		else 
		{
			Paseados = true;
			Salida = true;
		}
	}

	void Update ()
	{
		Animaciones_Personas_Gondola_Fun ();

		// Gondola_Andando is cleared here, but Personas_en_Cola_Y_Saliendo_Fun recomputes it later
		// in the same frame.
		if (Entrada) {
			foreach (Gondolas_Class g in Gondolas) {
				g.Gondola_Andando = false;
			}
			Montar_atraccion_Fun ();
		}

		if (Solo_Una_Gondola) {
			//---------------------
			if (Paseados && Paseados_Switch) {
				Paseados_Switch = false;
				Paseados_Fun ();
			}

			if (!Paseados) {
				Paseados_Switch = true;
			}
			//---------------------
			if (Salida && Salida_Switch) {
				Salida_Switch = false;
				Bajar_atraccion_Fun ();
			}

			if (!Salida) {
				Salida_Switch = true;
			}
		} else {

			// Runs every frame while the flag is true; the gondola flags cleared inside turn
			// repeat calls into no-ops until they are set again.
			if (Paseados) 
			{
				Paseados_Switch = false;
				Paseados_Fun ();
			}

			if (!Paseados) 
			{
				Paseados_Switch = true;
			}
			//---------------------
			if (Salida) 
			{
				Salida_Switch = false;
				Bajar_atraccion_Fun ();
			}

			if (!Salida) 
			{
				Salida_Switch = true;
			}
		}
		Personas_en_Cola_Y_Saliendo_Fun ();
	}

	/// <summary>
	/// With Tiempo_de_Spawn 5 the wait is 1 to 4 s at peak and 2 to 8 s off-peak. One in 50 spawns
	/// toggles the peak state, and the routine then restarts itself.
	/// </summary>
	IEnumerator Generador_Personas ()
	{
		if (Hora_Punta == true) 
		{
			yield return new WaitForSeconds (Aleatorio_int_Fun (1, Tiempo_de_Spawn));
		} 
		else 
		{
			yield return new WaitForSeconds (Aleatorio_int_Fun (1, Tiempo_de_Spawn) * 2);
		}

		// Instantiating under the spawn point makes it the person's Old_Parent. Only the first
		// three spawn points are used.
		Instantiate (Persona, Target_Spawn [Aleatorio_int_Fun (0, 3)].transform);

		if (Aleatorio_int_Fun (0, 50) == 0) {
			Hora_Punta = !Hora_Punta;
		}
		StartCoroutine (Generador_Personas ());
	}

	public int Aleatorio_int_Fun(int ValorMin,int ValorMax)
	{
		return UnityEngine.Random.Range (ValorMin,ValorMax);	
	}

	void Animaciones_Personas_Gondola_Fun ()
	{
		foreach (Gondolas_Class g in Gondolas) 
		{
			foreach (GameObject p in g.Personas_en_Gondola) 
			{
				p.GetComponent<Script_Person>().Sentado_Vagon_Levantar_Brazos_Anim = g.Gondola_Levantar_Brazos;
				p.GetComponent<Script_Person>().Sentado_Vagon_Solo_Gritar = No_Levatar_Brazos;
				p.GetComponent<Script_Person> ().Sentado_Vagon_Velocidad_Anim = g.Gondola_Rapidez;
				p.GetComponent<Script_Person> ().Sentado_Vagon_Arnes_Anim = g.Gondola_Arnes;
				p.GetComponent<Script_Person>().Animation_Fun();
			}
		}
	}


	/// <summary>
	/// Boards at most one person per gondola per frame, and only if the queue head is waiting and
	/// marked first. The seat index is the count after adding minus one, so an empty gondola gives
	/// seat 0.
	/// </summary>
	void Montar_atraccion_Fun()
	{		
		foreach (Gondolas_Class g in Gondolas) {
			int indexOf = Array.IndexOf (Gondolas, g);
				
			if (Gondolas[indexOf].Personas_en_Gondola.Count < Gondolas [indexOf].Asientos.Length && 
				Gondolas [indexOf].Gondola_Subir && 
				Personas_en_Cola.Count != 0 && 
				Personas_en_Cola [0].GetComponent<Script_Person> ().Esperando_Cola &&
				Personas_en_Cola [0].GetComponent<Script_Person> ().Primero_en_cola) 
			{
				Gondolas [indexOf].Personas_en_Gondola.Add (Personas_en_Cola [0]);
				Personas_en_Atraccion.Add (Personas_en_Cola [0]);
				Personas_en_Cola [0].GetComponent<Script_Person> ().Puesto_en_atraccion = Gondolas [indexOf].Personas_en_Gondola.Count -1;
				Personas_en_Cola [0].GetComponent<Script_Person> ().Puesto_en_Gondola = indexOf;
				Personas_en_Cola [0].GetComponent<Script_Person> ().Andando_Vagon = true;
				Personas_en_Cola [0].GetComponent<Script_Person> ().Accion ();
				Personas_en_Cola.RemoveAt (0);	
			}	
		}
	}

	/// <summary>
	/// Marks a gondola as walking or exiting if any passenger is still walking to a seat or to the
	/// exit. It then sets each waiting person's slot to its list index, so Accion moves them up
	/// after a RemoveAt.
	/// </summary>
	void Personas_en_Cola_Y_Saliendo_Fun()
	{
		foreach (Gondolas_Class g in Gondolas) {
			
			int indexOf = Array.IndexOf (Gondolas, g);

			Gondolas [indexOf].Gondola_Andando = false;
			Gondolas [indexOf].Gondola_Andando_Salida = false;


			foreach (GameObject p in Gondolas[indexOf].Personas_en_Gondola) 
			{
				if (p.GetComponent<Script_Person> ().Andando_Vagon) 
				{
					Gondolas [indexOf].Gondola_Andando = true;
				}
			}

			foreach (GameObject p in Gondolas[indexOf].Personas_en_Gondola) 
			{
				if (p.GetComponent<Script_Person> ().Andando_Salida) 
				{
					Gondolas [indexOf].Gondola_Andando_Salida = true;
				}
			}
		}


		foreach (GameObject p in Personas_en_Cola) {
			if (p.GetComponent<Script_Person> ().Esperando_Cola) {
				p.GetComponent<Script_Person> ().Puesto_en_cola = Personas_en_Cola.IndexOf (p);
				p.GetComponent<Script_Person>().Accion();
			}
		}
	}

	/// <summary>
	/// Marks everyone aboard the flagged gondolas as ridden. With several gondolas the flag is
	/// cleared after one pass.
	/// </summary>
	void Paseados_Fun()
	{
		foreach (Gondolas_Class g in Gondolas) {
			if (g.Gondola_Paseados) {
				foreach (GameObject p in g.Personas_en_Gondola) {
					p.GetComponent<Script_Person> ().Montado_Paseado = true;
					p.GetComponent<Script_Person> ().Accion ();
				}

			}
			if(!Solo_Una_Gondola){
				g.Gondola_Paseados = false;
			}
		}
	}

	void Bajar_atraccion_Fun()
	{
	
		foreach (Gondolas_Class g in Gondolas) {
			if (g.Gondola_Bajar) {			
				foreach (GameObject p in g.Personas_en_Gondola) {
					
					// The Andando_Salida check stops repeated calls from resending people who are
					// already walking out.
					if (p.GetComponent<Script_Person> ().Montado_Paseado == true && p.GetComponent<Script_Person> ().Andando_Salida == false) {
						p.GetComponent<Script_Person> ().Andando_Salida = true;
						p.GetComponent<Script_Person> ().Accion ();
					}

				}
			if(!Solo_Una_Gondola){
					g.Gondola_Bajar = false;
				}	
			}
		}	
	}
}
