using System.Linq;
using UnityEngine;
using Xunit;

// El motor es uno solo: las pruebas van de una en una
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ayuda
{
    // Carga la escena con el constructor del ejemplo y fija el azar
    public static void Escena_Fun(string nombre, int semilla = 7)
    {
        Random.InitState(semilla);
        Escenas.Cargar_Escena_Fun(nombre);
    }

    /// <summary>
    /// Inactive objects are searched too, so Activo_Fun can report false; First throws when no
    /// object has the name.
    /// </summary>
    public static GameObject Objeto_Fun(string nombre)
    {
        return Object.FindObjectsOfType<GameObject>(true).First(g => g.name == nombre);
    }

    public static T Script_Fun<T>(string nombre)
    {
        return Objeto_Fun(nombre).GetComponent<T>();
    }

    public static void Esperar_Fun(float segundos)
    {
        Engine.Run(segundos);
    }

    // Corre frames hasta que se cumpla la condición, como mucho los segundos dados
    public static bool Hasta_Fun(System.Func<bool> condicion, float segundos)
    {
        // The condition is checked once more after the loop, so one met on the last allowed frame
        // still counts.
        for (int i = 0; i < segundos / Engine.Paso && !condicion(); i++) Engine.Frame();
        return condicion();
    }

    public static bool Activo_Fun(string nombre)
    {
        return Objeto_Fun(nombre).activeSelf;
    }
}
