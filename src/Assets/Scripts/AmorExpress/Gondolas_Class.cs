/*
 * Serializable per-gondola record held by Script_People: flags for boarding, unloading and ride
 * animations, seat transforms indexed by seat number, and the list of people aboard.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]

public class Gondolas_Class 
{
	public bool Gondola_Subir;
	public bool Gondola_Bajar;
	public bool Gondola_Arnes;
	public bool Gondola_Andando;
	public bool Gondola_Andando_Salida;
	public bool Gondola_Paseados;
	public bool Gondola_Levantar_Brazos;
	public bool Gondola_Rapidez;
	public float Gondola_Rapidez_Velocidad;
	public Transform[] Asientos;
	public Transform[] Target_Asientos;
	public Transform[] Target_Asientos_Salida;
	public List<GameObject> Personas_en_Gondola;


}
