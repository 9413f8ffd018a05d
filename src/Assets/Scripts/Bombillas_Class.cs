/*
 * Serializable holder for two eight-slot material arrays, one labelled 2D, one 3D.
 */
using UnityEngine;

[System.Serializable]
public class Bombillas_Class
{

	public Material[] Mat_Bombillas_2D = new Material[8];
	public Material[] Mat_Bombillas_3D = new Material[8];



}
