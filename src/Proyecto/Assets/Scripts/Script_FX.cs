/*
 * Drives a scene's lighting effects from UI buttons: day and night, spotlights, strobe flash,
 * smoke, spotlight colours, shadows, master volume and a 3D-bulb flag on Script_Bombillas. The
 * button methods mostly flip public flags and highlight icons. Update reads those flags every
 * frame and applies them, so the inspector fields also work as live controls. Three coroutines run
 * in the background: a 300-second day/night timer that feeds Dia_Auto, a one-second colour index
 * cycler, and the flash strobe that toggles Focos. Humo, Focos_Blanco and Focos_Colores_Change are
 * one-shot requests that Update clears once it has acted on them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Script_FX : MonoBehaviour
{
    public bool Dia = true;
    /// <summary>
    /// Edge flag for Dia_Fun: true means the day settings still have to be applied. It starts true
    /// while Dia is true, so the first Update switches the scene to day.
    /// </summary>
    private bool Dia_Switch= true;
    [Space(10)]
    public bool Focos;
    /// <summary>
    /// Spotlight state saved when a flash starts; Flash_Fun restores it once Flash is turned off.
    /// </summary>
    private bool Focos_Old;
    [Space(10)]
    public bool Flash;
    [Space(10)]
    public bool Humo;
    [Space(10)]
    public bool Bocina;
    [Space(10)]
    public bool Focos_Colores_Auto;
    [Space(10)]
    public bool Dia_Noche = true;
    public bool Dia_Auto = true;
    [Space(10)]
    public bool Focos_Colores_Change;
	public bool Focos_Blanco = true;
	public int Focos_Colores;
    [Space(10)]
    public Material Sky_Box_Dia;
	public Material Sky_Box_Noche;
    public Color Dia_Ambient_Color = new Color(0.6037736f, 0.6037736f, 0.639f, 1);
	public Color Noche_Ambient_Color = new Color(0.254717f, 0.254717f, 0.254717f, 1);
	public GameObject Sol;
	public Light Sol_Light;
	public Color[] Colores_Focos;
	/// <summary>
	/// Index of the colour currently picked by Foco_Color_Auto_Fun; Update applies it only while
	/// Focos_Colores_Auto is set.
	/// </summary>
	private int Colores_Focos_Indice;
    private int Colores_Focos_Indice_Manual;
    public GameObject[] Luces_Atraccion;
	public GameObject[] Luces_Escenario;
	public GameObject[] Glow_Focos_Atraccion;
	public GameObject[] Glow_Focos_Escenario;
	/// <summary>
	/// True while no flash coroutine is running; Update clears it when it starts one, so only one
	/// Flash_Fun chain runs at a time.
	/// </summary>
	private bool Flash_Switch = true;
    [Space(10)]
    public ParticleSystem Humo_Particulas;
    private void Start()
    {
		Dia = true;
        StartCoroutine(Foco_Color_Auto_Fun());
        StartCoroutine(Dia_Noche_Fun());
        Sound_Var = false;
    }
	
	public bool Shadows_Var;
	public bool Light_3D_Var;
	public bool Sound_Var;

	public Script_Bombillas Script_Bombillas;
	public GameObject Shadows_X;
	public GameObject Light_3D_X;
	public GameObject Sound_X;

	public GameObject[] Focos_Boton_Seleccion_Principal;
	public GameObject[] Focos_Boton_Seleccion;
	public GameObject Sola_Auto_Boton_Var;
	public GameObject[] Sol_Luna_Icono;
	
	public void Dia_Boton()
	{
		Sola_Auto_Boton_Var.SetActive(false);
		// Clearing Dia_Noche stops Update from overwriting Dia with the timer value, so the manual
		// choice holds until Dia_Auto_Boton(true) is called.
		Dia_Noche = false;
		Dia = !Dia;
		if(Dia == true)
		{
			Sol_Luna_Icono[0].SetActive(true);
			Sol_Luna_Icono[1].SetActive(false);
		}
		else	
		{
			
			Sol_Luna_Icono[0].SetActive(false);
			Sol_Luna_Icono[1].SetActive(true);
		}
	}
	public void Focos_Boton()
	{
		Focos = !Focos;
		if(Focos == true)
		{
			Focos_Boton_Seleccion_Principal[0].SetActive(true);
		}
		else
		{
			Focos_Boton_Seleccion_Principal[0].SetActive(false);
		}
	}
	public void Focos_Colores_Boton()
	{
		Resetear_Selecion();
		Focos_Colores_Auto = !Focos_Colores_Auto;
		// Highlight entry 9 marks the auto-colour button, entry 8 the white button, and entry x
		// the colour button passed to Color_Focos_Boton.
		Focos_Boton_Seleccion[9].SetActive(true);
	}
	public void Flash_Boton()
	{
		Flash = !Flash;
		if(Flash == true)
		{
			Focos_Boton_Seleccion_Principal[1].SetActive(true);
		}
		else
		{
			Focos_Boton_Seleccion_Principal[1].SetActive(false);
		}
	}
	
	public void Focos_Blancos_Boton()
	{
		Resetear_Selecion();
		Focos_Blanco = !Focos_Blanco;
		Focos_Boton_Seleccion[8].SetActive(true);
	}
	public void Dia_Auto_Boton(bool x)
	{
		
		Sola_Auto_Boton_Var.SetActive(x);
		Dia_Noche = x;
	}
	/// <summary>
	/// x indexes both Colores_Focos and Focos_Boton_Seleccion, so it must be valid in both arrays;
	/// the lights change on the next Update.
	/// </summary>
	public void Color_Focos_Boton(int x)
	{
		Resetear_Selecion();
		Focos_Colores = x;
		Focos_Colores_Change = true;
		Focos_Boton_Seleccion[x].SetActive(true);
	}
	public void Cerrar_App_Boton()
	{
        Application.Quit();
	}
	void Resetear_Selecion()
	{
		foreach(GameObject AX in Focos_Boton_Seleccion)
		{
			AX.SetActive(false);
		}
	}
    void Update()
    {

		Dia_Fun();
		Focos_Fun();
        if (Dia_Noche == true) {
            // In auto mode the timer's Dia_Auto drives Dia, and Dia_Fun, which has already run
            // this frame, applies the change on the following frame.
            Dia = Dia_Auto;
        }
	    if(Flash == true)
	    {
	        if(Flash_Switch == true)
	        {
	            Focos_Old = Focos;
	            Flash_Switch = false;
	            StartCoroutine(Flash_Fun());
	        }
	    }
        if(Humo == true)
        {
            // Cleared before playing, so each request fires one smoke burst instead of one every
            // frame.
            Humo = false;
            Humo_Particulas.Play();
        }
        if(Focos_Colores_Auto == true)
        {
			foreach(GameObject go in Luces_Atraccion)
			{
				go.GetComponent<Light>().color = Colores_Focos[Colores_Focos_Indice];
			}
        }
	    // The white and fixed-colour requests run after the auto block and clear
	    // Focos_Colores_Auto, so they overwrite the auto colour this frame and it is not
	    // reapplied. Focos_Blanco starts true, so the lights start white.
	    if(Focos_Blanco == true)
	    {
	       Focos_Colores_Auto = false;
		   foreach(GameObject go in Luces_Atraccion)
			{
				go.GetComponent<Light>().color = Color.white;
			}
		   Focos_Blanco = false;
	    }
	    if(Focos_Colores_Change == true)
	    {
			Focos_Colores_Auto = false;
		    foreach(GameObject go in Luces_Atraccion)
			{
				go.GetComponent<Light>().color = Colores_Focos[Focos_Colores];
			}
		    Focos_Colores_Change = false;
	    }

	}

	public void Shadows_Fun()
	{
		Shadows_Var = !Shadows_Var;
		if(Shadows_Var == true)
		{
			Sol_Light.shadows = LightShadows.Soft;
			Shadows_X.SetActive(false);
		}
		else
		{
			Sol_Light.shadows = LightShadows.None;
			Shadows_X.SetActive(true);
		}
	}
	public void Sound_Fun()
	{
		Sound_Var = !Sound_Var;

		// Sound_Var true means muted: the global listener volume is set to 0 and the X icon is
		// shown.
		if(Sound_Var == true)
		{
			AudioListener.volume = 0;
			Sound_X.SetActive(true);
		}
		else
		{
			AudioListener.volume = 1;
			Sound_X.SetActive(false);
		}
	}
	public void Light_3D_Fun()
	{
		Light_3D_Var = !Light_3D_Var;
		if(Light_3D_Var == true)
		{
			Script_Bombillas.Bombillas_3D = true;
			Light_3D_X.SetActive(false);
		}
		else
		{
			Script_Bombillas.Bombillas_3D = false;
			Light_3D_X.SetActive(true);
		}
	}
	

	void Dia_Fun()
	{
		// Scene objects change only on a transition, because Dia_Switch flips each time; later
		// frames with the same Dia do nothing.
		if(Dia == true)
		{
			if(Dia_Switch == true)
			{
				Dia_Switch = false;
				foreach(GameObject go in Luces_Escenario)
				{
					go.SetActive(false);
				}
				foreach(GameObject go in Glow_Focos_Escenario)
				{
					go.SetActive(false);
				}
				Sol.SetActive(true);
				RenderSettings.skybox = Sky_Box_Dia;
			}
		}
		if(Dia == false)
		{
			if(Dia_Switch == false)
			{
				Dia_Switch = true;
				foreach(GameObject go in Luces_Escenario)
				{
					go.SetActive(true);
				}
				foreach(GameObject go in Glow_Focos_Escenario)
				{
					go.SetActive(true);
				}
				RenderSettings.skybox = Sky_Box_Noche;
				Sol.SetActive(false);

			}
		}
	}
	void Focos_Fun()
	{
		// Runs every frame, so Focos alone decides whether the attraction lights and glows are
		// active; the flash works by toggling Focos.
		if(Focos == true)
		{
			foreach(GameObject go in Luces_Atraccion)
			{
				go.SetActive(true);
			}
			foreach(GameObject go in Glow_Focos_Atraccion)
			{
				go.SetActive(true);
			}
		}
		else
		{
			foreach(GameObject go in Glow_Focos_Atraccion)
			{
				go.SetActive(false);
			}
			foreach(GameObject go in Luces_Atraccion)
			{
				go.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Endless cycle of 300 s day then 300 s night, ten minutes in all, which restarts itself as a
	/// new coroutine.
	/// </summary>
	IEnumerator Dia_Noche_Fun()
	{
		Dia_Auto = true;
		yield return new WaitForSeconds(300);
		Dia_Auto = false;
		yield return new WaitForSeconds(300);
		StartCoroutine(Dia_Noche_Fun());
	}

    IEnumerator Flash_Fun()
    {
        // Toggles every 0.04 s, about 12 full blinks per second, until Flash is cleared; the
        // restore then happens within one step.
        Focos = !Focos;
        yield return new WaitForSeconds(0.04f);
        if (Flash == true)
        {
            StartCoroutine(Flash_Fun());
        }
        else
        {
            Flash_Switch = true;
            Focos = Focos_Old;
        }
    }
	IEnumerator Foco_Color_Auto_Fun()
	{
		foreach(Color x in Colores_Focos)
		{
		    // IndexOf returns the first match, so a colour listed twice always maps to its first
		    // index. With four colours, one full cycle takes four seconds.
		    Colores_Focos_Indice = System.Array.IndexOf(Colores_Focos, x);
			yield return new WaitForSeconds(1);
		}
		StartCoroutine(Foco_Color_Auto_Fun());
	}










};
