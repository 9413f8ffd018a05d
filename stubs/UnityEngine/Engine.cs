// Stand-in for the Unity engine: the player loop, time, coroutines, trigger physics, input and chance.
// Engine is the stand-in's own door for the host (running frames, pressing a button, marking a prefab): Unity has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Paso = 0.02f;

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        static readonly List<Corrutina> corrutinas = new List<Corrutina>();
        static readonly List<GameObject> por_destruir = new List<GameObject>();
        static List<(Collider, Collider)> contactos = new List<(Collider, Collider)>();
        internal static readonly HashSet<string> botones = new HashSet<string>();
        static readonly HashSet<string> botones_pulsados = new HashSet<string>();
        internal static double tiempo;
        static bool en_frame;
        internal static string escena_pendiente;
        static readonly HashSet<(MonoBehaviour, string, Type, string)> errores = new HashSet<(MonoBehaviour, string, Type, string)>();

        class Corrutina
        {
            public MonoBehaviour Dueno;
            public IEnumerator Rutina;
            public double Hasta;
        }

        // A prefab is an asset: it never runs, it is not found, only its clones play.
        public static void Prefab(GameObject go)
        {
            go.asset = true;
        }

        // Input's button goes down in the next frame.
        public static void PressButton(string button)
        {
            botones_pulsados.Add(button);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Paso); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            en_frame = true;
            try
            {
                tiempo += Paso;
                botones.Clear();
                botones.UnionWith(botones_pulsados);
                botones_pulsados.Clear();
                List<MonoBehaviour> activos = Scripts_Activos();
                foreach (MonoBehaviour m in activos.Where(m => !m.despierto))
                {
                    m.Enlazar_Mensajes();
                    Llamar(m, "Awake", m.awake);
                }
                foreach (MonoBehaviour m in activos.Where(m => m.enabled && !m.iniciado))
                {
                    m.iniciado = true;
                    Llamar(m, "Start", m.start);
                }
                Fisica();
                foreach (MonoBehaviour m in activos) if (Vivo(m)) Llamar(m, "Update", m.update);
                foreach (NavMeshAgent a in Objetos_Activos().SelectMany(g => g.components).OfType<NavMeshAgent>().ToList())
                {
                    if (a.enabled) a.Mover(Paso);
                }
                foreach (Corrutina c in corrutinas.ToList())
                {
                    if (!corrutinas.Contains(c)) continue;
                    if (!c.Dueno.gameObject.activeInHierarchy) corrutinas.Remove(c);
                    else if (tiempo >= c.Hasta - 1e-4 && !Llamar(c.Dueno, "Coroutine", () => Avanzar(c))) corrutinas.Remove(c);
                }
                foreach (MonoBehaviour m in activos) if (Vivo(m)) Llamar(m, "LateUpdate", m.lateUpdate);
            }
            finally
            {
                en_frame = false;
            }
            foreach (GameObject go in por_destruir.ToList()) Destroy(go);
            por_destruir.Clear();
            if (escena_pendiente != null) SceneManager.LoadScene(escena_pendiente);
        }

        // As in Unity, a script's message that throws is written to the console, once for repeats, and the loop goes on.
        static bool Llamar(MonoBehaviour m, string mensaje, Action accion)
        {
            try
            {
                accion?.Invoke();
                return true;
            }
            catch (Exception e)
            {
                if (errores.Add((m, mensaje, e.GetType(), e.Message))) Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + m.GetType().Name + "." + mensaje + ")");
                return false;
            }
        }

        static bool Vivo(MonoBehaviour m)
        {
            return m.enabled && m.gameObject.activeInHierarchy && m.gameObject.components.Contains(m);
        }

        static IEnumerable<GameObject> Objetos_Activos()
        {
            return objetos.Where(g => g.activeInHierarchy && !g.Es_Asset);
        }

        static List<MonoBehaviour> Scripts_Activos()
        {
            return Objetos_Activos().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        // OnTriggerEnter when two colliders come to overlap, OnTriggerExit when they part, to the scripts of both objects,
        // in the order the colliders were made.
        static void Fisica()
        {
            // Unity sends trigger messages only when one collider of the pair is a trigger and one
            // has a Rigidbody; this stub checks neither and tests only enabled SphereColliders, so
            // any two overlapping spheres get OnTriggerEnter.
            var esferas = Objetos_Activos().SelectMany(g => g.components).OfType<SphereCollider>()
                .Where(c => c.enabled).Select(c => (c, c.transform.position)).ToList();
            var ahora = new List<(Collider, Collider)>();
            for (int i = 0; i < esferas.Count; i++)
            {
                for (int j = i + 1; j < esferas.Count; j++)
                {
                    var a = esferas[i];
                    var b = esferas[j];
                    if ((a.position - b.position).magnitude <= a.c.radius + b.c.radius) ahora.Add((a.c, b.c));
                }
            }
            foreach (var par in ahora.Where(p => !contactos.Contains(p)).ToList())
            {
                Enviar(par.Item1, par.Item2, true);
                Enviar(par.Item2, par.Item1, true);
            }
            foreach (var par in contactos.Where(p => !ahora.Contains(p)).ToList())
            {
                if (par.Item1.gameObject.activeInHierarchy && par.Item2.gameObject.activeInHierarchy)
                {
                    Enviar(par.Item1, par.Item2, false);
                    Enviar(par.Item2, par.Item1, false);
                }
            }
            contactos = ahora;
        }

        static void Enviar(Collider a, Collider otro, bool entrada)
        {
            if (a.gameObject.destruido) return;
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().Where(m => m.despierto).ToList())
            {
                Action<Collider> mensaje = entrada ? m.onTriggerEnter : m.onTriggerExit;
                if (mensaje != null) Llamar(m, entrada ? "OnTriggerEnter" : "OnTriggerExit", () => mensaje(otro));
            }
        }

        internal static Coroutine Iniciar_Corrutina(MonoBehaviour dueno, IEnumerator rutina)
        {
            var c = new Corrutina { Dueno = dueno, Rutina = rutina };
            corrutinas.Add(c);
            Avanzar(c);
            return new Coroutine();
        }

        static void Avanzar(Corrutina c)
        {
            if (!c.Rutina.MoveNext())
            {
                corrutinas.Remove(c);
                return;
            }
            // Only WaitForSeconds delays a resume; a yielded Coroutine resumes half a step later,
            // that is in the next frame, whereas Unity waits for that coroutine to finish.
            var espera = c.Rutina.Current as WaitForSeconds;
            c.Hasta = tiempo + (espera != null ? espera.segundos : Paso / 2);
        }

        internal static void Destroy(GameObject go)
        {
            if (en_frame)
            {
                por_destruir.Add(go);
                return;
            }
            go.transform.SetParent(null, false);
            Quitar(go);
        }

        static void Quitar(GameObject go)
        {
            go.destruido = true;
            objetos.Remove(go);
            corrutinas.RemoveAll(c => c.Dueno.gameObject == go);
            foreach (Transform hijo in go.transform.hijos) Quitar(hijo.gameObject);
        }

        // Drops the scene's objects, with their coroutines and contacts.
        internal static void Vaciar()
        {
            foreach (GameObject go in objetos) go.destruido = true;
            objetos.Clear();
            corrutinas.Clear();
            contactos.Clear();
            por_destruir.Clear();
            errores.Clear();
        }

        internal static bool En_Frame { get { return en_frame; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction { }

    public static class Time
    {
        public static float time { get { return (float)Engine.tiempo; } }

        /// <summary>
        /// Fixed at 0.02 for every frame, unlike Unity, where deltaTime follows the real time
        /// between frames.
        /// </summary>
        public static float deltaTime { get { return Engine.Paso; } }
    }

    public static class Random
    {
        static System.Random azar = new System.Random();

        public static void InitState(int seed)
        {
            azar = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : azar.Next(minInclusive, maxExclusive);
        }
    }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName)
        {
            return Engine.botones.Contains(buttonName);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            // Only writes the address to the console; Unity opens it in the browser.
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            // Only raises quitting and the frames go on; Unity's built player shuts down, and the
            // Editor ignores Quit.
            quitting?.Invoke();
        }
    }
}
