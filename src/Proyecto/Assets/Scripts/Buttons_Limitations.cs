/*
 * Flashes every object in Botones on for one second and off for one second, three times, once
 * Bloqueo_Boton starts the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Buttons_Limitations : MonoBehaviour
{
	public GameObject[] Botones;

	IEnumerator Animacion_Bloqueo()
	{
		for(int a = 0;a<3;a++)
		{
			foreach(GameObject X in Botones)
			{
				X.SetActive(true);
			}
			yield return new WaitForSeconds(1);
			foreach(GameObject X in Botones)
			{
				X.SetActive(false);
			}
			// Each cycle ends hidden, so after six seconds all the buttons stay inactive.
			yield return new WaitForSeconds(1);
		}
	}

	public void Bloqueo_Boton()
	{
		StartCoroutine(Animacion_Bloqueo());
	}






};
