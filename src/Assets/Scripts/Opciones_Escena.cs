/*
 * Component whose Awake and Update hooks are empty, so it performs no work.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Opciones_Escena : MonoBehaviour
{
	void Awake()
	{
	}

	void Update()
	{
	}

}
