/*
 * Drives one visitor through a chain of boolean states: walking to the ride, joining or skipping
 * the queue, waiting, walking to a seat, riding, walking to the exit and walking home. Start keeps
 * one of the first two child models, destroys the other, gives the kept one a random material and
 * sound clip, and picks ride or home. Accion reads the state flags in a fixed order to choose
 * Target and the animation flags, then turns the NavMeshAgent on or off. OnTriggerEnter fires when
 * the person touches Target; it clears every state and sets the next one by comparing Target with
 * the manager's points, then calls Accion again. The manager (Script_People on the object named
 * "People_Manager") owns the queue and gondola lists, and sets Andando_Vagon, Montado_Paseado and
 * Andando_Salida from outside before calling Accion.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.AI;

public class Script_Person : MonoBehaviour
 {
	/// <summary>
	/// Lets Animation_Fun start only one Levantar_Brazos_Fun loop at a time; the loop sets it back
	/// to true once it finds the arms flag cleared.
	/// </summary>
	private bool Brazos_Arriba_Switch = true;

	[Header("___________________Animations___________________")]
	[Space(10)]
	public bool Andar_Anim;
	public bool Mirar_Lados_Anim;
	public bool Sentado_Vagon_Anim;
	public bool Sentado_Vagon_Arnes_Anim;
	public bool Sentado_Vagon_Velocidad_Anim;
	public bool Sentado_Vagon_Levantar_Brazos_Anim;
	public bool Sentado_Vagon_Solo_Gritar;

	[Header("___________________Others___________________")]
	[Space(10)]
	public Transform Target;
	/// <summary>
	/// Index into the manager's Target_Posicion_Cola. It is set on joining, and the manager
	/// rewrites it every frame while the person waits, so it falls as people ahead board.
	/// </summary>
	public int Puesto_en_cola;
	/// <summary>
	/// Both indices are assigned by the manager on boarding: the gondola in Gondolas, then the seat
	/// in that gondola's Asientos and Target_Asientos. Animation_Fun reads
	/// Gondolas[Puesto_en_Gondola] before boarding too, using the default 0.
	/// </summary>
	public int Puesto_en_Gondola;
	public int Puesto_en_atraccion;
	public GameObject People_Manager;
	/// <summary>
	/// Several state flags can be true at once. Accion handles them in code order, and a later
	/// block overwrites the Target set by an earlier one.
	/// </summary>
	public bool Andando_Atraccion;
	public bool Andando_Cola;
	public bool Primero_en_cola;
	public bool Esperando_Cola;
	public bool Estoy_en_cola;
	public bool Pregunta_Estoy_en_cola;
	public bool Andando_Vagon;
	public bool Montado_Atraccion;
	public bool Montado_Paseado;
	public bool Andando_Salida;
	public bool Andando_Casa;
	/// <summary>
	/// Holds the spawn-point parent from Instantiate, so the person can be detached from the seat
	/// on the way out.
	/// </summary>
	public Transform Old_Parent;
	private Animator Anim_Var;
	/// <summary>
	/// Decides whether Accion enables the agent. It is false while seated, and from one second into
	/// a queue wait.
	/// </summary>
	public bool Nav_Mesh = true;

	[Header("___________________Textures___________________")]
	[Space(10)]
	public Material[] Hombre_Texture;
	public Material[] Mujer_Texture;

	[Header("___________________Sonidos___________________")]
	[Space(10)]
	public AudioClip[] Hombre_Sounds;
	public AudioClip[] Mujer_Sounds;
	public AudioSource AudioSource_Var;

	void Start()
	{
		AudioSource_Var = transform.GetComponent<AudioSource> ();
		People_Manager = GameObject.Find ("People_Manager");

		// Aleatorio_int_Fun(0,2) returns 0 or 1, because integer Random.Range excludes the max, so
		// each model is kept half the time. Material and sound indices run 0 to 4, so each array
		// needs at least five entries.
		if (People_Manager.GetComponent<Script_People>().Aleatorio_int_Fun(0,2) == 0) 
		{
			Destroy (gameObject.transform.GetChild (0).gameObject);
			Anim_Var = gameObject.transform.GetChild (1).GetComponent<Animator> ();
			gameObject.transform.GetChild (1).GetComponentInChildren<Renderer> ().material = Hombre_Texture [People_Manager.GetComponent<Script_People> ().Aleatorio_int_Fun (0, 5)];
			AudioSource_Var.clip = Hombre_Sounds [UnityEngine.Random.Range (0, 5)];
		} 
		else 
		{
			Destroy (gameObject.transform.GetChild (1).gameObject);
			Anim_Var = gameObject.transform.GetChild (0).GetComponent<Animator> ();
			gameObject.transform.GetChild (0).GetComponentInChildren<Renderer> ().material = Mujer_Texture [People_Manager.GetComponent<Script_People> ().Aleatorio_int_Fun (0, 5)];
			AudioSource_Var.clip = Mujer_Sounds [UnityEngine.Random.Range (0, 5)];
		}

		// Returns 0 in one case out of three (0, 1 or 2), so a third of the spawns head for the
		// ride and the rest walk home.
		if (People_Manager.GetComponent<Script_People>().Aleatorio_int_Fun (0, 3) == 0) 
		{
			Andando_Atraccion = true;
		} 
		else 
		{
			Andando_Casa = true;
		}
		// Must be stored before Accion, because later seating reparents the person and the exit
		// puts it back here.
		Old_Parent = transform.parent;
		Accion ();
	}

	void Update ()
	{
	}

	/// <summary>
	/// Called from Accion, and every frame by the manager for everyone aboard. Velocidad is taken
	/// from the gondola at Puesto_en_Gondola.
	/// </summary>
	public void Animation_Fun()
	{
		Anim_Var.SetBool ("Andar", Andar_Anim);
		Anim_Var.SetBool ("Sentarse_Vagon", Sentado_Vagon_Anim);
		Anim_Var.SetBool ("Mirar_Lados", Mirar_Lados_Anim);
		Anim_Var.SetBool ("Arnes", Sentado_Vagon_Arnes_Anim);
		Anim_Var.SetBool ("Rapido", Sentado_Vagon_Velocidad_Anim);
		Anim_Var.SetFloat ("Velocidad", People_Manager.GetComponent<Script_People>().Gondolas[Puesto_en_Gondola].Gondola_Rapidez_Velocidad);
		
		if (Sentado_Vagon_Levantar_Brazos_Anim && Brazos_Arriba_Switch) 
		{	
			Brazos_Arriba_Switch = false;
			StartCoroutine (Levantar_Brazos_Fun ());
		}
		
	}

	/// <summary>
	/// Waits a random 0 to 19 whole seconds. If the arms flag is still set it raises the arms
	/// (unless only shouting), plays the clip, lowers the arms after 0.5 s and starts a fresh copy
	/// of itself. Once it finds the flag false it re-arms the switch.
	/// </summary>
	IEnumerator Levantar_Brazos_Fun()
	{		
		yield return new WaitForSeconds (People_Manager.GetComponent<Script_People>().Aleatorio_int_Fun(0,20));
		if (Sentado_Vagon_Levantar_Brazos_Anim) 
		{
			if (!Sentado_Vagon_Solo_Gritar)
				Anim_Var.SetBool ("Levantar_Brazos", true);
			AudioSource_Var.Play ();
			yield return new WaitForSeconds (0.5f);
			Anim_Var.SetBool ("Levantar_Brazos", false);
			StartCoroutine (Levantar_Brazos_Fun ());
		} 
		else 
		{
			Brazos_Arriba_Switch = true;
		}
	}

	/// <summary>
	/// Evaluates the current state once: sets Target and animation flags, updates the agent, then
	/// refreshes the Animator. It is re-run on each arrival and on each manager event.
	/// </summary>
	public void Accion()
	{
		if (Andando_Atraccion) 
		{
			Target = People_Manager.GetComponent<Script_People> ().Target_Atraccion;
			Andar_Anim = true;
		}
		// Set on reaching Target_Atraccion. The queue counts as full when its length reaches the
		// slot count; with 5 slots and 5 people queued, the newcomer goes home.
		if (Pregunta_Estoy_en_cola) 
		{
			Pregunta_Estoy_en_cola = false;
			if (People_Manager.GetComponent<Script_People> ().Personas_en_Cola.Count >= People_Manager.GetComponent<Script_People> ().Target_Posicion_Cola.Length) 
			{
				Estoy_en_cola = false;
				Andando_Casa = true;
			} 
			else 
			{
				Estoy_en_cola = true;
				Ponerse_en_cola_Fun ();
				Andando_Cola = true;
			}
		}
		if (Andando_Cola) 
		{
			Andar_Anim = true;
		}
		//---------------Espera en cola
		if (Esperando_Cola) 
		{
			// The manager lowers Puesto_en_cola as the queue advances. When the slot point
			// changes, the person walks forward; the recursive call sees Esperando_Cola false, so
			// this block is skipped.
			if(Target != People_Manager.GetComponent<Script_People>().Target_Posicion_Cola[Puesto_en_cola])//si el target cambia, avanza
			{
				Target = People_Manager.GetComponent<Script_People>().Target_Posicion_Cola[Puesto_en_cola];
				Andando_Cola = true;
				Esperando_Cola = false;
				Nav_Mesh = true;
				Accion ();
				return;
			}
			// With the slot unchanged, the agent is switched off after one second; each call while
			// waiting starts another timer.
			StartCoroutine (Desactivar_Nav_Mesg_Fun ());
		
		}
		//---------------Montar atraccion
		if (Andando_Vagon) 
		{
			Andar_Anim = true;
			Esperando_Cola = false;
			Nav_Mesh = true;
			// Common_Target_on_Seats chooses whether the person walks to the seat transform itself
			// or to a separate approach point.
			if (People_Manager.GetComponent<Script_People>().Common_Target_on_Seats == false) 
			{
				Target = People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Asientos [Puesto_en_atraccion];
			} 
			else 
			{
				Target = People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Target_Asientos [Puesto_en_atraccion];
			}
		}	
		if (Montado_Atraccion) 
		{
			Sentado_Vagon_Anim = true;
			Nav_Mesh = false;
			// Parenting to the seat with a zero local pose, and with the agent off, makes the
			// person move with the gondola.
			transform.parent = People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Asientos [Puesto_en_atraccion].transform;
			gameObject.transform.localPosition = new Vector3 (0f, 0f, 0f);
			gameObject.transform.localRotation = Quaternion.identity;
		}	
		if (Andando_Salida) 
		{
			Sentado_Vagon_Anim = false;
			Andar_Anim = true;

			// Setting transform.parent keeps the world pose. Without common targets the person
			// leaves from where the seat dropped it. With them, the person is snapped to the entry
			// or exit point of its seat and then reparented, keeping that pose.
			if (People_Manager.GetComponent<Script_People>().Common_Target_on_Seats == false) 
			{
				transform.parent = Old_Parent;
			} 
			else 
			{
				if (People_Manager.GetComponent<Script_People> ().Different_Target_on_Seats_Exit == false) 
				{
					transform.parent = People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Target_Asientos [Puesto_en_atraccion];
				} 
				else 
				{
					transform.parent = People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Target_Asientos_Salida [Puesto_en_atraccion];
				}
				gameObject.transform.localPosition = new Vector3 (0f, 0f, 0f);
				gameObject.transform.localRotation = Quaternion.identity;
				transform.parent = Old_Parent;
			}
			Target = People_Manager.GetComponent<Script_People> ().Target_Atraccion_Salida;
			Nav_Mesh = true;
		}	
		if (Andando_Casa) 
		{
			Andar_Anim = true;
			// Picks a spawn point from index 0 to Length-1.
			Target = People_Manager.GetComponent<Script_People> ().Target_Spawn [People_Manager.GetComponent<Script_People> ().Aleatorio_int_Fun (0, People_Manager.GetComponent<Script_People> ().Target_Spawn.Length)];

			// Both flags are true together after reaching the exit. The person is then removed
			// from its gondola's list and from Personas_en_Atraccion, which frees the seat for
			// boarding.
			if (Montado_Paseado) 
			{
				People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Personas_en_Gondola.RemoveAt (People_Manager.GetComponent<Script_People>().Gondolas [Puesto_en_Gondola].Personas_en_Gondola.IndexOf (gameObject));
				People_Manager.GetComponent<Script_People> ().Personas_en_Atraccion.RemoveAt (People_Manager.GetComponent<Script_People>().Personas_en_Atraccion.IndexOf (gameObject));
			}
		}

		// The destination is only assigned while the agent is enabled.
		NavMeshAgent navMeshPersona = GetComponent<NavMeshAgent> ();
		navMeshPersona.enabled = Nav_Mesh;
		if (Nav_Mesh) 
		{
			navMeshPersona.destination = Target.position;
		}

		Animation_Fun ();
	}

	/// <summary>
	/// Clears the ride-state and animation flags and restores Nav_Mesh. Pregunta_Estoy_en_cola,
	/// Estoy_en_cola and Primero_en_cola are left untouched.
	/// </summary>
	void Reset_estados_Fun()
	{
		Andando_Atraccion = false;
		Andando_Cola = false;
		Esperando_Cola = false;
		Andando_Vagon = false;
		Montado_Atraccion = false;
		Montado_Paseado = false;
		Andando_Salida = false;
		Andando_Casa = false;
		Nav_Mesh = true;
		Andar_Anim = false;
		Mirar_Lados_Anim = false;
		Sentado_Vagon_Anim = false;
		Sentado_Vagon_Arnes_Anim = false;
		Sentado_Vagon_Levantar_Brazos_Anim = false;
		Sentado_Vagon_Velocidad_Anim = false;
	}


	/// <summary>
	/// The slot equals the queue length before adding, so the first person in an empty queue gets
	/// slot 0.
	/// </summary>
	void Ponerse_en_cola_Fun()
	{
		Puesto_en_cola = People_Manager.GetComponent<Script_People> ().Personas_en_Cola.Count;
		People_Manager.GetComponent<Script_People>().Personas_en_Cola.Add (gameObject);
		Target = People_Manager.GetComponent<Script_People>().Target_Posicion_Cola[Puesto_en_cola];
	}

	/// <summary>
	/// Stops the agent once a wait has lasted one second, unless the person started moving again.
	/// </summary>
	IEnumerator Desactivar_Nav_Mesg_Fun()
	{
		yield return new WaitForSeconds (1f);
		if (Esperando_Cola) 
		{
			NavMeshAgent navMeshPersona = GetComponent<NavMeshAgent> ();
			Nav_Mesh = false;
			navMeshPersona.enabled = Nav_Mesh;
		}
	}
		
	/// <summary>
	/// Reacts only to the collider that is the current Target. The checks below run in sequence,
	/// and each match sets a state for the final Accion.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.transform == Target) 
		{		
			if (Andando_Casa) 
			{
				// Destroy takes effect at the end of the frame, so the rest of this call still
				// runs.
				Destroy (gameObject);
			}
			Reset_estados_Fun ();


			if (Target == People_Manager.GetComponent<Script_People> ().Target_Atraccion) 
			{
				Pregunta_Estoy_en_cola = true;
			}
			if(Target == People_Manager.GetComponent<Script_People> ().Target_Posicion_Cola[Puesto_en_cola] )
			{
				Esperando_Cola = true;
			}
			if (Target == People_Manager.GetComponent<Script_People> ().Target_Posicion_Cola [0]) 
			{
				//esta el primero de los de la cola
				Primero_en_cola = true;
			}

			// Reaching either the seat or its approach point counts as sitting down.
			if(Target == People_Manager.GetComponent<Script_People>().Gondolas[Puesto_en_Gondola].Asientos[Puesto_en_atraccion] ||
				Target == People_Manager.GetComponent<Script_People> ().Gondolas [Puesto_en_Gondola].Target_Asientos[Puesto_en_atraccion])
			{
				Montado_Atraccion = true;
			}
				
			// Arriving at the exit sends the person home, and Montado_Paseado makes Accion release
			// its seat.
			if (Target == People_Manager.GetComponent<Script_People> ().Target_Atraccion_Salida) 
			{
				Andando_Casa = true;
				Montado_Paseado = true;
			}
			Accion ();
		}
	}		

	public Color[] Estado_Color = new Color[10];
}
