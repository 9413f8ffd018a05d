/*
 * Inspector-editable settings for one Transform: a speed that defaults to 1, an invert flag and
 * three axis flags.
 */
using UnityEngine;

[System.Serializable]
public class Mecanismo_Class
{
    public Transform Mecanismo; 
    public bool Invertir;
    public float Velocidad = 1;
    public bool Eje_X;
    public bool Eje_Y;
    public bool Eje_Z;
    [HideInInspector]
    public Vector3 Eje;
	
}
