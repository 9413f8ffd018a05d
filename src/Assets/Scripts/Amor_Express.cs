/*
 * Runs a fairground ride from UI toggles. Button handlers flip flags or set a target speed, and
 * each frame Update pushes those flags into the animators, the two Sound_Velocity components, the
 * people manager and the interactable state of the buttons. Speed changes are ramped by a
 * coroutine, and a direction reversal first ramps down to zero before the new direction is
 * adopted. Customisation toggles show or hide scenery through Personalizacion, which Start also
 * calls so the scene matches the starting flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.UI;

public class Amor_Express : MonoBehaviour
{
	public bool Arneses = true;
	public bool Carpa_Obj = true;
	public bool Tunel_Obj = true;
	public bool Capa_Obj = true;
	public bool Tela_Central_Obj = true;
	public bool Entrada;
	public bool Capa;
	public bool Invertir_Rotacion;
	/// <summary>
	/// Set when the one-second door coroutine starts, so it starts only once per opening, and
	/// cleared when Entrada goes false.
	/// </summary>
	private bool Entrada_Switch;

	public float Velocidad_Deseada;
	/// <summary>
	/// Target the ramp actually follows: it is held at 0 while a reversal is pending, and otherwise
	/// copies Velocidad_Deseada every frame.
	/// </summary>
	public float Velocidad_Deseada_Procesada;
	/// <summary>
	/// Direction applied to the animator, which changes only when Velocidad_Actual is exactly 0.
	/// </summary>
	private bool Velocidad_Negativa;
	private bool Invirtiendo_Rotacion_Switch;


	public float Velocidad_Actual;
	/// <summary>
	/// True while Velocidad_Fun runs, so only one ramp coroutine exists at a time.
	/// </summary>
	public bool Cambiando_Velocidad;

	public GameObject[] Partes_Atraccion_Obj;
	public GameObject[] Partes_Capa_Obj;

	public Animator Animator_Var;
	public Animator Animator_Entrada_Var;
	public Animator Animator_Entrada_Nav_Var;

	public Script_People People_Manager;
	public Sound_Velocity Sound;
	public Sound_Velocity Gondola_Sound;

	public Button Button_Carpa;
	public Button Button_Invertir;
	public Button Button_Arneses;
	public Button Button_Entrada;
	public Button Button_Menu_Arneses;
	public Button Button_Menu_Motor;
	public GameObject Button_Capa_Selecionado;
	public GameObject Button_Arnes_Selecionado;
	public GameObject Button_Entrada_Selecionado;
	public GameObject[] Selecionado_Personalizacion;
	public Button Tunel_Personalizacion;
	public AudioSource Sonido_Vagones;

	public void Entrada_Button_Fun()
	{
		Entrada = !Entrada;
	}
	public void Arneses_Button_Fun()
	{
		Arneses = !Arneses;
	}
	public void Capa_Button_Fun()
	{
		Capa = !Capa;
	}

	public void Invertir_Button_Fun()
	{
		Invertir_Rotacion = !Invertir_Rotacion;
	}
	public void Velocidad_Button_Fun(float x)
	{
		Velocidad_Deseada = x;
	}

	public void Personalizar_Carpa()
	{
		Carpa_Obj = !Carpa_Obj;
		// Hiding the tent also disables the tunnel customisation button.
		if (Carpa_Obj) 
		{
			Tunel_Personalizacion.interactable = true;
			Selecionado_Personalizacion [0].SetActive (true);
		} 
		else 
		{
			Tunel_Personalizacion.interactable = false;
			Selecionado_Personalizacion [0].SetActive (false);
		}
		Personalizacion ();
	}

	public void Personalizar_Tunel()
	{
		Tunel_Obj = !Tunel_Obj;
		Selecionado_Personalizacion [1].SetActive (Tunel_Obj);
		Personalizacion ();
	}

	public void Personalizar_Capa()
	{
		Capa_Obj = !Capa_Obj;
		Selecionado_Personalizacion [2].SetActive (Capa_Obj);
		// Hiding the cover parts switches the cover animation off if it was on, while showing them
		// never switches it on.
		if (Capa)
			Capa = Capa_Obj;
		Button_Carpa.interactable = Capa_Obj;
		Personalizacion ();
	}

	public void Personalizar_Tela_Central()
	{
		Tela_Central_Obj = !Tela_Central_Obj;		
		Selecionado_Personalizacion [3].SetActive (Tela_Central_Obj);
		Personalizacion ();
	}


	void Start()
	{
		Personalizacion ();
	}

	void Update ()
	{
		Animator_Var.SetBool ("Capa", Capa);
		Velocidades();
		Personas_Fun ();
		Sound.Velocidad = Velocidad_Actual;
		Gondola_Sound.Velocidad = Velocidad_Actual;

		// The harness menu is usable only when the ride is stopped, the target is 0 and the cover
		// is off.
		if (Velocidad_Actual != 0f || Capa == true || Velocidad_Deseada != 0f)
			Button_Menu_Arneses.interactable = false;
		else
			Button_Menu_Arneses.interactable = true;
		
		// These two conditions are exact complements, so exactly one of them sets the motor button
		// each frame.
		if (Arneses == true && Entrada == false)
			Button_Menu_Motor.interactable = true;
		if (Arneses == false || Entrada == true)
			Button_Menu_Motor.interactable = false;
		
		// Only the first gondola's walking state is consulted.
		if (People_Manager.Gondolas [0].Gondola_Andando == true || Entrada == true || People_Manager.Gondolas[0].Gondola_Andando_Salida == true )
			Button_Arneses.interactable = false;
		else
			Button_Arneses.interactable = true;
		
		if ( Arneses == true || People_Manager.Gondolas[0].Gondola_Andando_Salida == true)
			Button_Entrada.interactable = false;
		else
			Button_Entrada.interactable = true;
		
		Button_Capa_Selecionado.SetActive (Capa);
		Button_Entrada_Selecionado.SetActive (Entrada);
		Button_Arnes_Selecionado.SetActive (!Arneses);

	}

	void Personas_Fun()
	{
		//Andando y paseo, velocidades en las personas
		if (Velocidad_Actual > 0.5) 
		{
			People_Manager.Paseados = true;
		}
		if (Velocidad_Actual >= 1.5) 
		{
			People_Manager.Gondolas [0].Gondola_Rapidez = true;
			People_Manager.Gondolas [0].Gondola_Levantar_Brazos = true;
			if (Capa == true) 
			{
				People_Manager.No_Levatar_Brazos = true;
			} 
			else 
			{
				People_Manager.No_Levatar_Brazos = false;
			}
		} 
		else 
		{
			People_Manager.Gondolas [0].Gondola_Rapidez = false;
			People_Manager.Gondolas [0].Gondola_Levantar_Brazos = false;
		}
		
		if (Entrada) 
		{
			Animator_Entrada_Var.SetBool ("Bool", true);
			Animator_Entrada_Nav_Var.SetBool ("Bool", true);
			// The animators react immediately, but the people manager's Entrada is set only after
			// Esperar_Puerta_Fun waits one second.
			if (Entrada_Switch == false) 
			{
				StartCoroutine (Esperar_Puerta_Fun ());
			}		
			People_Manager.Salida = false; 
		}	
		else 
		{
			Entrada_Switch = false;
			Animator_Entrada_Var.SetBool ("Bool", false);
			Animator_Entrada_Nav_Var.SetBool ("Bool", false);
			People_Manager.Entrada = false;
		}
		if (Arneses) 
		{
			Animator_Var.SetBool ("Arneses",!Arneses);
			People_Manager.Gondolas [0].Gondola_Arnes = true;
		}
		else
		{
			
			if (People_Manager.Paseados) 
			{
				People_Manager.Salida = true;
			}
			People_Manager.Paseados = false;
			Animator_Var.SetBool ("Arneses",!Arneses);
			People_Manager.Gondolas [0].Gondola_Arnes = false;
		}	
		
		// A target above 0.5 marks riders as having ridden even before the ramp has raised the
		// actual speed.
		if (Velocidad_Deseada > 0.5) 
		{
			People_Manager.Paseados = true;
		}
	}
	IEnumerator Esperar_Puerta_Fun()
	{
		Entrada_Switch = true;
		yield return new WaitForSeconds (1f);
		People_Manager.Entrada = true;
	}


	void Personalizacion()
	{
		
		foreach( GameObject Partes_Capa in Partes_Capa_Obj)
		{		
			Partes_Capa.SetActive (Capa_Obj);
		}
		Partes_Atraccion_Obj [0].SetActive (Carpa_Obj);
		Partes_Atraccion_Obj [1].SetActive (Tunel_Obj);
		// The tunnel and its alternative are mutually exclusive, and index 3 shows only when the
		// tent is on and the tunnel is off.
		Partes_Atraccion_Obj [2].SetActive (!Tunel_Obj);

		if(Carpa_Obj == true)
			Partes_Atraccion_Obj [3].SetActive (!Tunel_Obj);
		else
			Partes_Atraccion_Obj [3].SetActive (false);


		Partes_Atraccion_Obj [4].SetActive (!Carpa_Obj);
		Partes_Atraccion_Obj [5].SetActive (Tela_Central_Obj);

	}
	void Velocidades()
	{				
		// The direction latches only at exact zero, which works because Velocidad_Fun snaps to its
		// exact target at the end.
		if (Velocidad_Actual == 0) 
		{
			Invirtiendo_Rotacion_Switch = false;
			Velocidad_Negativa = Invertir_Rotacion;
			Cambiando_Velocidad = false;
		}
		// A reversal forces the processed target to 0, and the switch keeps it there until the
		// speed reaches 0, when the new direction is latched and the switch is cleared.
		if (Invertir_Rotacion != Velocidad_Negativa && Invirtiendo_Rotacion_Switch == false) 
		{
			Invirtiendo_Rotacion_Switch = true;
			Velocidad_Deseada_Procesada = 0;
		}

		if (Invirtiendo_Rotacion_Switch == false) 
		{
			Velocidad_Deseada_Procesada = Velocidad_Deseada;
		}

		if (Velocidad_Negativa) 
		{
			Animator_Var.SetFloat ("Velocidad", -Velocidad_Actual);
		} 
		else 
		{
			Animator_Var.SetFloat ("Velocidad", Velocidad_Actual);
		}		

		// The ramp reads the field on every step, so a target change made mid-ramp is still
		// followed.
		if (Velocidad_Deseada_Procesada!= Velocidad_Actual && Cambiando_Velocidad == false) 
		{
			Cambiando_Velocidad = true;
			StartCoroutine (Velocidad_Fun ());

		}			
	}

	IEnumerator Velocidad_Fun()
	{
		if (Velocidad_Deseada_Procesada > Velocidad_Actual) 
		{

				// For example, going from 0 to 1 takes about forty steps of 0.025 at 0.1 s each,
				// roughly 4 seconds.
				for (float i = Velocidad_Actual + 0.025f ; i < Velocidad_Deseada_Procesada; i += 0.025f) 
				{
					// If the target drops below the current speed, this loop stops, and the
					// descending branch below continues in the same coroutine.
					if (Velocidad_Deseada_Procesada < Velocidad_Actual) {
						break;
					}
					
					Velocidad_Actual = i;
					yield return new WaitForSeconds (0.1f);
				}

				// Float accumulation can stop just short of the target, so the value is snapped to
				// it exactly.
				if (Velocidad_Deseada_Procesada > Velocidad_Actual) 
				{
					Velocidad_Actual = Velocidad_Deseada_Procesada;
				}
		}
		
		if (Velocidad_Deseada_Procesada < Velocidad_Actual) 
		{
			
				// This loop starts at the current value, so the first pass reassigns it unchanged
				// and waits 0.1 s before descending.
				for (float i = Velocidad_Actual ; i > Velocidad_Deseada_Procesada; i -= 0.025f) 
				{
					
					if (Velocidad_Deseada_Procesada > Velocidad_Actual) 
					{
						break;
					}
					
					Velocidad_Actual = i;
					yield return new WaitForSeconds (0.1f);
				}
				
				if (Velocidad_Deseada_Procesada < Velocidad_Actual) 
				{
					Velocidad_Actual = Velocidad_Deseada_Procesada;
				}
		}
		// Clearing the flag lets Velocidades start another ramp if the target changed meanwhile.
		Cambiando_Velocidad = false;
	}
}
