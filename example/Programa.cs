/*
 * Console host for the scenes. It loads the scene named by the arguments, then reads one command
 * per line from standard input until input ends or Application.quitting fires. wait, press, move
 * and show drive the engine loop, input and objects. Any other line names an object and a public
 * method, called through reflection on the object's MonoBehaviours with the remaining words
 * converted to the parameter types. Each command's result or error is printed on one line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// El anfitrión: carga la escena, corre el bucle de Unity y hace lo que harían sus botones
public static class Programa
{
    static bool Salir;

    public static int Main(string[] args)
    {
        // Invariant culture makes float.Parse and ToString use a dot, so "1.5" parses the same on
        // any system locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The arguments are joined so a name like Wild Mouse can be passed as two unquoted words.
        string escena = args.Length > 0 ? string.Join(" ", args) : "Amor Express";
        Application.quitting += () => Salir = true;
        try
        {
            Escenas.Cargar_Escena_Fun(escena);
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message + " (Amor Express, Wild Mouse, Noria, Wild Mouse VR)");
            return 1;
        }
        Console.WriteLine("scene " + escena + " loaded");
        // Registered after the first load, so only later loads print this line.
        SceneManager.sceneLoaded += (cargada, modo) => Console.WriteLine("scene " + cargada.name + " loaded again");
        string linea;
        // Salir is checked only between lines, so a quit raised inside a command ends the loop
        // after that command's result is printed.
        while (!Salir && (linea = Console.ReadLine()) != null)
        {
            if (linea.Trim().Length == 0) continue;
            try
            {
                Console.WriteLine(Comando_Fun(linea.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            }
            catch (Exception e)
            {
                // Exceptions thrown inside a method called through Invoke arrive wrapped in
                // TargetInvocationException, so the inner message is printed instead.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
        if (Salir) Console.WriteLine("Application.Quit: the program ends");
        return 0;
    }

    static string Comando_Fun(string[] partes)
    {
        // partes[0] is never empty because blank lines are skipped and empty entries removed. A
        // missing partes[1] or coordinate throws and is reported by Main.
        switch (partes[0])
        {
            case "wait":
                Engine.Run(float.Parse(partes[1]));
                return "t = " + Time.time.ToString("F2") + " s";
            case "press":
                if (!new[] { "Fire1", "Fire2", "Fire3", "Jump" }.Contains(partes[1])) return "unknown button: " + partes[1];
                Engine.PressButton(partes[1]);
                return partes[1] + " goes down in the next frame";
            case "move":
            case "show":
                GameObject objeto = Buscar_Fun(partes[1]);
                if (objeto == null) return "unknown object: " + partes[1];
                if (partes[0] == "show") return Mostrar_Fun(objeto);
                objeto.transform.position = new Vector3(float.Parse(partes[2]), float.Parse(partes[3]), float.Parse(partes[4]));
                return objeto.name + " at " + objeto.transform.position;
        }
        // Components are scanned in order, and the first method of that name whose parameters
        // accept the remaining words is called.
        GameObject destino = Buscar_Fun(partes[0]);
        if (destino == null) return "unknown object or command: " + partes[0];
        if (partes.Length < 2) return "which method of " + partes[0] + "?";
        foreach (MonoBehaviour script in destino.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo metodo in script.GetType().GetMethods().Where(m => m.Name == partes[1]))
            {
                object[] valores = Argumentos_Fun(metodo.GetParameters(), partes.Skip(2).ToArray());
                if (valores == null) continue;
                object resultado = metodo.Invoke(script, valores);
                return script.GetType().Name + "." + metodo.Name + "(" + string.Join(" ", partes.Skip(2)) + ")" + (resultado != null ? " = " + Formato_Fun(resultado) : "");
            }
        }
        return "unknown method: " + partes[1] + " on " + partes[0];
    }

    static GameObject Buscar_Fun(string nombre)
    {
        // Includes inactive objects; when names repeat, whichever match comes first is used.
        return UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == nombre);
    }

    // Convierte los textos a los tipos de los parámetros; un PointerEventData toma "x y"
    static object[] Argumentos_Fun(ParameterInfo[] parametros, string[] textos)
    {
        // p walks the parameters and i walks the words. Missing words, or words left over, give
        // null so the caller tries the next overload. For (PointerEventData, float) the words "3 4
        // 0.5" give position (3, 4) and then 0.5.
        var valores = new object[parametros.Length];
        int i = 0;
        for (int p = 0; p < parametros.Length; p++)
        {
            Type tipo = parametros[p].ParameterType;
            if (tipo == typeof(PointerEventData))
            {
                if (i + 2 > textos.Length) return null;
                valores[p] = new PointerEventData { position = new Vector2(float.Parse(textos[i]), float.Parse(textos[i + 1])) };
                i += 2;
            }
            else if (tipo == typeof(string) && p == parametros.Length - 1)
            {
                // A final string parameter takes all remaining words joined by spaces, possibly
                // none.
                valores[p] = string.Join(" ", textos.Skip(i));
                i = textos.Length;
            }
            else
            {
                if (i >= textos.Length) return null;
                // A word that does not convert throws here, which ends the command with an error
                // instead of trying another overload.
                valores[p] = Convert.ChangeType(textos[i++], tipo, CultureInfo.InvariantCulture);
            }
        }
        return i == textos.Length ? valores : null;
    }

    // Como el inspector de Unity: estado activo y miembros públicos de cada componente
    static string Mostrar_Fun(GameObject objeto)
    {
        var texto = new System.Text.StringBuilder(objeto.name + (objeto.activeInHierarchy ? " active" : " inactive") + (objeto.activeSelf ? "" : " (self off)"));
        foreach (Component componente in objeto.GetComponents<Component>())
        {
            texto.Append("\n  " + componente.GetType().Name);
            // Walks from the concrete type up to, but not including, Component, listing each
            // level's own public fields and properties that take no index.
            for (Type tipo = componente.GetType(); tipo != typeof(Component); tipo = tipo.BaseType)
            {
                foreach (MemberInfo miembro in tipo.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object valor;
                    if (miembro is FieldInfo f) valor = f.GetValue(componente);
                    else if (miembro is PropertyInfo p && p.GetIndexParameters().Length == 0) valor = p.GetValue(componente);
                    else continue;
                    texto.Append("\n    " + miembro.Name + ": " + Formato_Fun(valor));
                }
            }
        }
        return texto.ToString();
    }

    static string Formato_Fun(object valor)
    {
        if (valor == null) return "null";
        // Materials show their shader and _EmissionColor, since a name alone would not show
        // emission changes.
        if (valor is Material m) return m.name + " (" + m.shader.name + ", emission " + m.GetColor("_EmissionColor") + ")";
        if (valor is UnityEngine.Object o) return o.name;
        if (valor is string s) return s;
        // Strings are matched before IEnumerable so they are not printed as lists of characters.
        if (valor is IEnumerable lista) return "[" + string.Join(", ", lista.Cast<object>().Select(Formato_Fun)) + "]";
        Type tipo = valor.GetType();
        // Primitives, enums and types declaring their own ToString print directly; any other value
        // prints its public fields, formatted recursively.
        if (tipo.IsPrimitive || tipo.IsEnum || tipo.GetMethod("ToString", Type.EmptyTypes).DeclaringType == tipo) return valor.ToString();
        return "{" + string.Join(", ", tipo.GetFields().Select(f => f.Name + ": " + Formato_Fun(f.GetValue(valor)))) + "}";
    }
}
