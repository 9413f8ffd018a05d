/*
 * Builds each of the four scenes in code as a tree of GameObjects with components, and fills the
 * public fields that tie their scripts together. Cargar_Escena_Fun hooks SceneManager.sceneLoaded
 * once. It then loads the scene and runs Engine.Frame. The hook passes the loaded scene's name to
 * Construir_Escena_Fun, which picks one builder or throws ArgumentException for an unknown name.
 * The three attraction builders create their own ride objects, a visitor manager from
 * Visitantes_Fun and the shared lights, cameras, joystick and menus from Partes_Comunes_Fun. Small
 * helpers such as Objeto_Fun, Punto_Fun and Gondola_Fun make the repeated pieces. The only state
 * kept between calls is the Enlazado flag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Las escenas, construidas en código como Unity las cargaría de sus ficheros
public static class Escenas
{
    /// <summary>
    /// Set after the first load so the sceneLoaded handler is added only once; without it every
    /// load would add another handler and build the scene once more per handler.
    /// </summary>
    static bool Enlazado;

    // Carga la escena y corre su primer frame, como el reproductor de Unity
    public static void Cargar_Escena_Fun(string nombre)
    {
        if (!Enlazado)
        {
            // The handler rebuilds from the scene's name on every later load too, including
            // reloads made by the scripts, so each load gets a freshly built tree.
            SceneManager.sceneLoaded += (escena, modo) => Construir_Escena_Fun(escena.name);
            Enlazado = true;
        }
        // The handler is attached before LoadScene so the scene's objects exist by the time the
        // following Engine.Frame call runs.
        SceneManager.LoadScene(nombre);
        Engine.Frame();
    }

    static void Construir_Escena_Fun(string nombre)
    {
        // Names must match exactly, spaces and case included, so "Wild Mouse" and "Wild Mouse VR"
        // pick different builders.
        switch (nombre)
        {
            case "Amor Express": Amor_Express_Fun(); break;
            case "Wild Mouse": Wild_Mouse_Fun(); break;
            case "Noria": Noria_Fun(); break;
            case "Wild Mouse VR": Wild_Mouse_VR_Fun(); break;
            // Programa.Main catches ArgumentException around the load and prints the valid names.
            default: throw new System.ArgumentException("unknown scene: " + nombre);
        }
    }

    // ---------------- Piezas

    static GameObject Objeto_Fun(string nombre, Transform padre, float x = 0, float y = 0, float z = 0)
    {
        var objeto = new GameObject(nombre);
        // worldPositionStays false makes x, y, z local to padre; with a null padre the object sits
        // at the root, where local and world positions coincide.
        objeto.transform.SetParent(padre, false);
        objeto.transform.localPosition = new Vector3(x, y, z);
        return objeto;
    }

    static GameObject[] Objetos_Fun(string prefijo, int cantidad, Transform padre, bool activo = true)
    {
        // Names run prefijo_0 to prefijo_(cantidad-1); a cantidad of 0 gives an empty array, and
        // activo false creates every object inactive.
        return Enumerable.Range(0, cantidad).Select(i =>
        {
            GameObject objeto = Objeto_Fun(prefijo + "_" + i, padre);
            objeto.SetActive(activo);
            return objeto;
        }).ToArray();
    }

    // Destino de los visitantes, con su collider de disparo
    static Transform Punto_Fun(string nombre, Transform padre, float x, float y, float z)
    {
        GameObject punto = Objeto_Fun(nombre, padre, x, y, z);
        // Each point gets a 0.5 sphere collider, the size used for every visitor destination and
        // gondola seat.
        punto.AddComponent<SphereCollider>().radius = 0.5f;
        return punto.transform;
    }

    static GameObject Objeto_UI_Fun(string nombre, Transform padre, float x, float y, float ancho, float alto)
    {
        // A UI object needs a RectTransform rather than a plain Transform, so it is requested in
        // the constructor.
        var objeto = new GameObject(nombre, typeof(RectTransform));
        objeto.transform.SetParent(padre, false);
        var rect = (RectTransform)objeto.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(ancho, alto);
        // With the pivot at the lower left corner, anchoredPosition places that corner; the 200 by
        // 200 joystick base at 100, 100 spans 100 to 300 on both axes.
        rect.pivot = new Vector2(0, 0);
        return objeto;
    }

    // Arte en blanco con nombre
    static Material Material_Fun(string nombre)
    {
        // Every call makes a separate Material, so two calls with the same name give two distinct
        // objects.
        return new Material(Shader.Find("Standard")) { name = nombre };
    }

    static AudioClip Clip_Fun(string nombre)
    {
        // A one-sample, one-channel 44100 Hz clip that is not streamed, so the clip carries little
        // more than its name.
        return AudioClip.Create(nombre, 1, 1, 44100, false);
    }

    static AudioSource Audio_Fun(string nombre, Transform padre)
    {
        // The AudioSource goes on its own child object, and that object and its clip both take the
        // given name.
        var audio = Objeto_Fun(nombre, padre).AddComponent<AudioSource>();
        audio.clip = Clip_Fun(nombre);
        return audio;
    }

    static Button Boton_Fun(string nombre, Transform padre)
    {
        return Objeto_Fun(nombre, padre).AddComponent<Button>();
    }

    static Animator Animator_Fun(string nombre, Transform padre)
    {
        return Objeto_Fun(nombre, padre).AddComponent<Animator>();
    }

    static Sound_Velocity Sonido_Velocidad_Fun(string nombre, Transform padre, float maxima)
    {
        // Sound_Velocity sits on the same object as the AudioSource made by Audio_Fun, so both
        // share one GameObject.
        var sonido = Audio_Fun(nombre, padre).gameObject.AddComponent<Sound_Velocity>();
        sonido.Velocidad_Maxima = maxima;
        return sonido;
    }

    static Gondolas_Class Gondola_Fun(string nombre, Transform padre, int asientos)
    {
        // Seats are spaced 1.2 apart and centred on x 0 at height 0.5. With 4 seats x is 1.2i −
        // 1.8, giving −1.8, −0.6, 0.6 and 1.8. With 2 seats x is −0.6 and 0.6.
        Transform[] sitios = Enumerable.Range(0, asientos).Select(i => Punto_Fun(nombre + "_Asiento_" + i, padre, 1.2f * i - 0.6f * (asientos - 1), 0.5f, 0)).ToArray();
        // One array object fills Asientos, Target_Asientos and Target_Asientos_Salida, so the
        // seats are also the entry and exit targets and a change to an element is seen through all
        // three fields.
        return new Gondolas_Class { Asientos = sitios, Target_Asientos = sitios, Target_Asientos_Salida = sitios, Personas_en_Gondola = new List<GameObject>() };
    }

    // ---------------- Visitantes: aparecen, hacen cola a la entrada, suben, salen y vuelven a casa

    static Script_People Visitantes_Fun(Gondolas_Class[] gondolas, bool entrada)
    {
        // Each call makes a new root People_Manager with its own spawn, queue and entrance points,
        // so every attraction scene has exactly one.
        var gente = Objeto_Fun("People_Manager", null).AddComponent<Script_People>();
        gente.Entrada = entrada;
        gente.Tiempo_de_Spawn = 5;
        gente.Gondolas = gondolas;
        // Three spawn points far from the ride, at (−30, 0, −30), (30, 0, −30) and (0, 0, −45).
        gente.Target_Spawn = new[] { Punto_Fun("Spawn_0", null, -30, 0, -30), Punto_Fun("Spawn_1", null, 30, 0, -30), Punto_Fun("Spawn_2", null, 0, 0, -45) };
        gente.Target_Atraccion = Punto_Fun("Entrada_Atraccion", null, 0, 0, -16);
        gente.Target_Atraccion_Salida = Punto_Fun("Salida_Atraccion", null, 12, 0, -12);
        // Four queue spots in a row at z −11, with x at 0, −2, −4 and −6.
        gente.Target_Posicion_Cola = Enumerable.Range(0, 4).Select(i => Punto_Fun("Cola_" + i, null, -2 * i, 0, -11)).ToArray();
        gente.Persona = Persona_Fun();
        return gente;
    }

    static GameObject Persona_Fun()
    {
        // A single Persona object is built per manager and passed as Persona, with its collider,
        // NavMeshAgent, audio and two model children already attached.
        GameObject persona = Objeto_Fun("Persona", null);
        Engine.Prefab(persona);
        var script = persona.AddComponent<Script_Person>();
        persona.AddComponent<AudioSource>();
        persona.AddComponent<NavMeshAgent>();
        persona.AddComponent<SphereCollider>().radius = 0.3f;
        // Each model child, Mujer and Hombre, gets both an Animator and a Renderer.
        foreach (string modelo in new[] { "Mujer", "Hombre" })
        {
            Animator_Fun(modelo, persona.transform).gameObject.AddComponent<Renderer>();
        }
        // Five materials and five clips per model, all four arrays of length 5.
        script.Hombre_Texture = Enumerable.Range(0, 5).Select(i => Material_Fun("Hombre_" + i)).ToArray();
        script.Mujer_Texture = Enumerable.Range(0, 5).Select(i => Material_Fun("Mujer_" + i)).ToArray();
        script.Hombre_Sounds = Enumerable.Range(0, 5).Select(i => Clip_Fun("Grito_Hombre_" + i)).ToArray();
        script.Mujer_Sounds = Enumerable.Range(0, 5).Select(i => Clip_Fun("Grito_Mujer_" + i)).ToArray();
        return persona;
    }

    // ---------------- Partes comunes de las escenas de atracciones

    static GameObject Partes_Comunes_Fun(Transform centro)
    {
        // GameState carries both Script_FX and Script_Bombillas, and Script_FX is handed the
        // Script_Bombillas on the same object.
        GameObject estado = Objeto_Fun("GameState", null);
        Transform t = estado.transform;
        var fx = estado.AddComponent<Script_FX>();
        var bombillas = estado.AddComponent<Script_Bombillas>();
        fx.Script_Bombillas = bombillas;
        fx.Sky_Box_Dia = Material_Fun("Cielo_Dia");
        fx.Sky_Box_Noche = Material_Fun("Cielo_Noche");
        fx.Sol = Objeto_Fun("Sol", t, 0, 50, 0);
        fx.Sol_Light = fx.Sol.AddComponent<Light>();
        // Eight spotlight colours: red, green, blue, yellow, magenta, cyan, orange and purple.
        fx.Colores_Focos = new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 0, 1), new Color(1, 0, 1, 1), new Color(0, 1, 1, 1), new Color(1, 0.5f, 0, 1), new Color(0.5f, 0, 1, 1) };
        fx.Luces_Atraccion = Objetos_Fun("Foco", 4, t);
        fx.Luces_Escenario = Objetos_Fun("Farola", 2, t);
        // Only the four Foco and two Farola objects get a Light; the Glow objects made next have
        // none.
        foreach (GameObject luz in fx.Luces_Atraccion.Concat(fx.Luces_Escenario)) luz.AddComponent<Light>();
        fx.Glow_Focos_Atraccion = Objetos_Fun("Glow_Foco", 4, t);
        fx.Glow_Focos_Escenario = Objetos_Fun("Glow_Farola", 2, t);
        fx.Humo_Particulas = Objeto_Fun("Humo", t).AddComponent<ParticleSystem>();
        fx.Shadows_X = Objeto_Fun("Sombras_X", t);
        fx.Light_3D_X = Objeto_Fun("Luces_3D_X", t);
        fx.Sound_X = Objeto_Fun("Sonido_X", t);
        fx.Focos_Boton_Seleccion_Principal = Objetos_Fun("Focos_Principal_Seleccion", 2, t);
        fx.Focos_Boton_Seleccion = Objetos_Fun("Focos_Seleccion", 10, t);
        fx.Sola_Auto_Boton_Var = Objeto_Fun("Sol_Auto_Seleccion", t);
        fx.Sol_Luna_Icono = new[] { Objeto_Fun("Icono_Sol", t), Objeto_Fun("Icono_Luna", t) };

        // Bombillas: cada color con sus 8 materiales 2D y 3D
        bombillas.Numero_Colores = new[] { "Rojo", "Amarillo" }.Select(color => new Bombillas_Class
        {
            Mat_Bombillas_2D = Enumerable.Range(0, 8).Select(i => Material_Fun("Bombilla_2D_" + color + "_" + i)).ToArray(),
            Mat_Bombillas_3D = Enumerable.Range(0, 8).Select(i => Material_Fun("Bombilla_3D_" + color + "_" + i)).ToArray()
        }).ToArray();
        bombillas.Glow_Bombillas = Objetos_Fun("Glow_Bombillas", 2, t);
        bombillas.Bombillas_2D_OBJ = Objetos_Fun("Bombillas_2D", 2, t);
        bombillas.Bombillas_3D_OBJ = Objetos_Fun("Bombillas_3D", 2, t);
        // Index i pairs object i with colour i (0 Rojo, 1 Amarillo) and starts on that colour's
        // material 0, so the two colour entries and both object arrays must keep the same length
        // of 2.
        for (int i = 0; i < 2; i++)
        {
            bombillas.Bombillas_2D_OBJ[i].AddComponent<Renderer>().material = bombillas.Numero_Colores[i].Mat_Bombillas_2D[0];
            bombillas.Bombillas_3D_OBJ[i].AddComponent<Renderer>().material = bombillas.Numero_Colores[i].Mat_Bombillas_3D[0];
        }
        bombillas.Botones_Bombillas = Objetos_Fun("Bombillas_Seleccion", 2, t);

        // Cámaras: la libre cuelga de Camera_Padre_Central, las fijas miran a la atracción
        GameObject padre = Objeto_Fun("Camera_Padre_Central", null, 0, 2, -25);
        // The main camera is a child of Camera_Padre_Central at (0, 2, −25), so moving the parent
        // moves the free camera.
        GameObject camara = Objeto_Fun("Camara_Principal", padre.transform);
        camara.AddComponent<Camera>();
        var camaras = camara.AddComponent<Script_Camera>();
        // Four fixed cameras at the root: front, both sides, and one 40 units up.
        camaras.Camaras = new[] { Objeto_Fun("Camara_0", null, 0, 5, -30), Objeto_Fun("Camara_1", null, 30, 10, 0), Objeto_Fun("Camara_2", null, -30, 10, 0), Objeto_Fun("Camara_3", null, 0, 40, 0) };
        camaras.Camera_Padre_Central = padre;
        // The four camera selection markers start inactive, while the free-camera marker starts
        // active.
        camaras.Camara_Numero_Boton_Var = Objetos_Fun("Camara_Seleccion", 4, null, false);
        camaras.Free_Camera_Boton_Var = Objeto_Fun("Camara_Libre_Seleccion", null);

        GameObject canvas = Objeto_UI_Fun("Canvas", null, 0, 0, 1920, 1080);
        GameObject fondo = Objeto_UI_Fun("Joystick_Fondo", canvas.transform, 100, 100, 200, 200);
        var joystick = fondo.AddComponent<Script_Joystick>();
        joystick.Joystick_Space = fondo.AddComponent<Image>();
        joystick.Joystick = Objeto_UI_Fun("Joystick", fondo.transform, 0, 0, 80, 80).AddComponent<Image>();
        // The touch area covers the whole 1920 by 1080 canvas, and its own RectTransform is passed
        // as Canvas_Var.
        GameObject pantalla = Objeto_UI_Fun("Pantalla_Tactil", canvas.transform, 0, 0, 1920, 1080);
        var tactil = pantalla.AddComponent<Script_Touch_Camera>();
        tactil.Canvas_Var = (RectTransform)pantalla.transform;
        var controles = Objeto_Fun("Controles_Camara", null).AddComponent<Script_Controls_Camera>();
        // The controls move the camera parent, reading the joystick and the touch area created
        // just above.
        controles.Camera = padre.transform;
        controles.Joystick = joystick;
        controles.Camera_Canvas = tactil;

        // The follow spot at (0, 15, −20) looks at centro, which is the attraction root for Amor
        // Express and Wild Mouse and the wheel for Noria.
        Objeto_Fun("Foco_Seguidor", null, 0, 15, -20).AddComponent<Script_Look_at>().Target = centro;

        // Menús
        var menu = Objeto_Fun("Menu", canvas.transform).AddComponent<Script_Cerar_Menu>();
        // Every menu entry is a child of the canvas with an Animator and a Script_Ui_Open on the
        // same object.
        menu.Animacion_Sub_menu_Var = Menu_Fun("Menu_Principal", canvas.transform);
        menu.Animacion_Sub_Sub_Var = new[] { Menu_Fun("Menu_Atraccion", canvas.transform), Menu_Fun("Menu_Luces", canvas.transform) };
        menu.Animacion_Espacios_Var = new[] { Menu_Fun("Espacio_Camaras", canvas.transform), Menu_Fun("Espacio_Opciones", canvas.transform) };

        // Three entries, one per attraction scene except Wild Mouse VR, each pairing a scene name
        // with an Android ID.
        Objeto_Fun("Enlaces", canvas.transform).AddComponent<Script_Enlaces>().Numero_Simuladores = new[]
        {
            new Url_Class { Simulador = "Amor Express", ID_Android = "com.examplefairgroundapps.amorexpress" },
            new Url_Class { Simulador = "Wild Mouse", ID_Android = "com.examplefairgroundapps.wildmouse" },
            new Url_Class { Simulador = "Noria", ID_Android = "com.examplefairgroundapps.noria" }
        };
        // The two lock objects are created inactive and belong to the canvas.
        Objeto_Fun("Botones_Bloqueados", canvas.transform).AddComponent<Buttons_Limitations>().Botones = Objetos_Fun("Candado", 2, canvas.transform, false);
        // The camera parent is returned so a caller can hang further cameras from it, as
        // Wild_Mouse_Fun does.
        return padre;
    }

    static Script_Ui_Open Menu_Fun(string nombre, Transform padre)
    {
        return Animator_Fun(nombre, padre).gameObject.AddComponent<Script_Ui_Open>();
    }

    // ---------------- Amor Express

    static void Amor_Express_Fun()
    {
        GameObject atraccion = Objeto_Fun("Amor_Express", null);
        Transform t = atraccion.transform;
        var amor = atraccion.AddComponent<Amor_Express>();
        amor.Animator_Var = atraccion.AddComponent<Animator>();
        amor.Animator_Entrada_Var = Animator_Fun("Puerta_Entrada", t);
        amor.Animator_Entrada_Nav_Var = Animator_Fun("Puerta_Entrada_Nav", t);
        amor.Partes_Atraccion_Obj = new[] { "Carpa", "Tunel", "Sin_Tunel", "Carpa_Sin_Tunel", "Sin_Carpa", "Tela_Central" }.Select(n => Objeto_Fun(n, t)).ToArray();
        amor.Partes_Capa_Obj = Objetos_Fun("Capa", 2, t);
        // One gondola object at z −4 with four seats; the visitor manager is given false for
        // Entrada, unlike Wild Mouse and Noria.
        amor.People_Manager = Visitantes_Fun(new[] { Gondola_Fun("Gondola", Objeto_Fun("Gondola", t, 0, 0, -4).transform, 4) }, false);
        amor.Sound = Sonido_Velocidad_Fun("Sonido_Motor", t, 3);
        amor.Gondola_Sound = Sonido_Velocidad_Fun("Sonido_Gondola", t, 3);
        amor.Sonido_Vagones = Audio_Fun("Sonido_Vagones", t);
        amor.Button_Carpa = Boton_Fun("Boton_Capa", t);
        amor.Button_Invertir = Boton_Fun("Boton_Invertir", t);
        amor.Button_Arneses = Boton_Fun("Boton_Arneses", t);
        amor.Button_Entrada = Boton_Fun("Boton_Entrada", t);
        amor.Button_Menu_Arneses = Boton_Fun("Boton_Menu_Arneses", t);
        amor.Button_Menu_Motor = Boton_Fun("Boton_Menu_Motor", t);
        amor.Tunel_Personalizacion = Boton_Fun("Boton_Tunel", t);
        amor.Button_Capa_Selecionado = Objeto_Fun("Capa_Selecionado", t);
        amor.Button_Arnes_Selecionado = Objeto_Fun("Arnes_Selecionado", t);
        amor.Button_Entrada_Selecionado = Objeto_Fun("Entrada_Selecionado", t);
        amor.Selecionado_Personalizacion = Objetos_Fun("Personalizacion_Selecionado", 4, t);
        // The camera parent returned here is not used; the follow spot targets the attraction
        // root.
        Partes_Comunes_Fun(t);
    }

    // ---------------- Wild Mouse: cada vagón cuelga nueve niveles bajo su objeto de estados

    static void Wild_Mouse_Fun()
    {
        GameObject montana = Objeto_Fun("Wild_Mouse", null);
        Transform t = montana.transform;
        var raton = montana.AddComponent<Script_Wild_Mouse>();
        var vagones = new List<WM_Vagon_Class>();
        var gondolas = new List<Gondolas_Class>();
        var estados = new List<Script_Estados_Vagon>();
        var camaras_vagon = new List<Camera_Vagon_Class>();
        var camaras_raton = new List<GameObject>();
        // Two cars, k 1 and 2, at z 0 and −8, with their objects named by k.
        for (int k = 1; k <= 2; k++)
        {
            GameObject coche = Objeto_Fun("Vagon_" + k, t, 0, 0, -8 * (k - 1));
            coche.AddComponent<Animator>();
            estados.Add(coche.AddComponent<Script_Estados_Vagon>());
            // Camera_Number is zero-based (k − 1), while object names use k.
            estados[k - 1].Camera_Number = k - 1;
            Transform nivel = coche.transform;
            // Each part becomes a child of the previous one, so the chain runs Raton,
            // ControlRuedasTaseras, Pista_k and so on down to Arnes_k, nine levels below the car.
            foreach (string parte in new[] { "Raton", "ControlRuedasTaseras", "Pista_", "Carro_", "Chasis_", "Giro_", "Rotula_", "Plataforma_", "Arnes_" })
            {
                // Parts ending in an underscore get k appended (Pista_ becomes Pista_1). nivel is
                // reassigned each time, so after the loop it is the Arnes level.
                nivel = Objeto_Fun(parte.EndsWith("_") ? parte + k : parte, nivel).transform;
                if (parte == "ControlRuedasTaseras")
                {
                    Audio_Fun("Sonido_Vagon_Cadenas", nivel);
                    Audio_Fun("Sonido_Vagon", nivel);
                }
                if (parte == "Chasis_")
                {
                    // Front and rear points sit 1.5 ahead of and behind the chassis, and only the
                    // front one gets Script_Colision.
                    Punto_Fun("Collider_Delantero", nivel, 0, 0, 1.5f).gameObject.AddComponent<Script_Colision>();
                    Punto_Fun("Collider_Trasero", nivel, 0, 0, -1.5f);
                }
                if (parte == "Giro_")
                {
                    foreach (string giro in new[] { "AnimacionMedia1", "AnimacionMedia2", "AnimacionMedia3", "AnimacionFull1", "AnimacionFull2", "AnimacionFull3" }) Objeto_Fun(giro, nivel);
                }
                if (parte == "Plataforma_")
                {
                    // Each car adds one mouse camera and one pair of car cameras in car order, so
                    // index k − 1 in these lists matches the Script_Estados_Vagon at the same
                    // index.
                    camaras_raton.Add(Objeto_Fun("Camara_Raton_" + k, nivel, 0, 1.5f, -1));
                    camaras_vagon.Add(new Camera_Vagon_Class { Camera_Vagon = new[] { Objeto_Fun("Camara_Vagon_" + k + "_0", nivel, 0, 1, 0), Objeto_Fun("Camara_Vagon_" + k + "_1", nivel, 0, 2, -3) } });
                }
            }
            // The deepest level, Arnes_k, carries the Animator and Script_Vagon, is the car's
            // Vagon_Obj, and holds its two gondola seats.
            nivel.gameObject.AddComponent<Animator>();
            nivel.gameObject.AddComponent<Script_Vagon>();
            vagones.Add(new WM_Vagon_Class { Vagon_Obj = nivel.gameObject });
            gondolas.Add(Gondola_Fun("Vagon_" + k, nivel, 2));
        }
        raton.Vagones = vagones.ToArray();
        raton.Ruedas = new WM_Ruedas_Class { Ruedas_Carga = Objetos_Fun("Rueda_Carga", 2, t), Ruedas_Descarga = Objetos_Fun("Rueda_Descarga", 2, t), Ruedas_Otras = Objetos_Fun("Rueda_Pista", 2, t) };
        raton.Cadena_Mat = Material_Fun("Cadena");
        // Both cars' gondolas feed one visitor manager, built with Entrada true.
        raton.Script_People_Var = Visitantes_Fun(gondolas.ToArray(), true);
        raton.Selecionado_Frenos = Objetos_Fun("Frenos_Selecionado", 3, t);
        raton.Sonido_Emergencia = Audio_Fun("Sonido_Emergencia", t);
        raton.Emergencia_Boton_Anim = Objeto_Fun("Emergencia_Boton_Anim", t);
        raton.Emergencia_Boton_Anim2 = Objeto_Fun("Emergencia_Boton_Anim2", t);
        raton.Botones_Motor1_Bloqueado_GO = Objetos_Fun("Motor1_Bloqueado", 2, t, false);
        raton.Sonido_Denied = Audio_Fun("Sonido_Denied", t);
        raton.Motor1_Denegado = Objeto_Fun("Motor1_Denegado", t);
        Audio_Fun("Sonido_Gato", t);

        // The camera parent from the common parts also receives Camara_Wild_Mouse, so two cameras
        // hang from it.
        GameObject padre = Partes_Comunes_Fun(t);
        GameObject camara = Objeto_Fun("Camara_Wild_Mouse", padre.transform);
        camara.AddComponent<Camera>();
        var camaras = camara.AddComponent<Script_Camera_Wild_Mouse>();
        // Six cameras 10 apart along x, from −25 to 25, at height 8.
        camaras.Camaras = Enumerable.Range(0, 6).Select(i => Objeto_Fun("Camara_WM_" + i, null, 10 * i - 25, 8, -20)).ToArray();
        camaras.Camaras_Raton = camaras_raton.ToArray();
        camaras.Vagon = estados.ToArray();
        camaras.Camera_Vagon = camaras_vagon.ToArray();
        camaras.Camera_Padre_Central = padre;
        camaras.Color_Vagon_Boton = Objeto_Fun("Boton_Color_Vagon", t).AddComponent<Image>();
        camaras.Colores = new[] { new Color(1, 0, 0, 1), new Color(0, 0, 1, 1) };
        // Eight selection markers, all created inactive.
        camaras.Camara_Numero_Boton_Var = Objetos_Fun("Camara_WM_Seleccion", 8, t, false);
        camaras.Free_Camera_Boton_Var = Objeto_Fun("Camara_WM_Libre_Seleccion", t);
        camaras.Cinematic_Camera_Boton_Var = Objeto_Fun("Camara_WM_Cinematica_Seleccion", t);
        var mira = Objeto_Fun("Mira_Raton", null, 0, 10, 20).AddComponent<Script_Look_at_Raton>();
        mira.Camera = camaras;
        // The targets are the Vagon_k objects, since the Script_Estados_Vagon components sit on
        // them and not on their deep Arnes children.
        mira.Target = estados.Select(e => e.transform).ToArray();
    }

    // ---------------- Noria: las góndolas giran con la rueda alrededor de un eje fijo

    static void Noria_Fun()
    {
        GameObject noria = Objeto_Fun("Noria", null);
        Transform t = noria.transform;
        var script = noria.AddComponent<Script_Noria>();
        GameObject eje = Objeto_Fun("Eje_Noria", t, 0, 12, 0);
        // The axle is turned −90 degrees about x, while the wheel at the same point (0, 12, 0)
        // keeps its rotation.
        eje.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        GameObject rueda = Objeto_Fun("Rueda", t, 0, 12, 0);
        var rotacion = rueda.AddComponent<Script_Rotacion>();
        rotacion.Eje_X = true;
        rotacion.Aceleracion = 0.1f;
        // One mechanism, the motor at (0, 1, 2), using Eje_Z with Velocidad 4 and Invertir set.
        rotacion.Mecanismo = new[] { new Mecanismo_Class { Mecanismo = Objeto_Fun("Motor_Noria", t, 0, 1, 2).transform, Eje_Z = true, Velocidad = 4, Invertir = true } };
        var gondolas = new List<Gondolas_Class>();
        var vagones = new List<GameObject>();
        for (int k = 0; k < 6; k++)
        {
            // Gondolas sit every 60 degrees on a radius of 10 in the wheel's y–z plane. k 0 is at
            // (0, −10, 0), the bottom. k 1 is at about (0, −5, 8.66). k 3 is at (0, 10, 0), the
            // top.
            float angulo = k * Radianes_Fun(60);
            GameObject vagon = Objeto_Fun("Gondola_" + k, rueda.transform, 0, -10 * (float)System.Math.Cos(angulo), 10 * (float)System.Math.Sin(angulo));
            var datos = vagon.AddComponent<Script_Vagones_Noria>();
            datos.Vagon_Numero = k;
            datos.Eje = eje;
            vagon.AddComponent<Animator>();
            // Each gondola gets a HingeJoint, and Vagones later collects them in the same order as
            // Vagones_Obj.
            vagon.AddComponent<HingeJoint>();
            vagones.Add(vagon);
            gondolas.Add(Gondola_Fun("Gondola_" + k, vagon.transform, 2));
        }
        script.Eje = rotacion;
        script.Vagones = vagones.Select(v => v.GetComponent<HingeJoint>()).ToArray();
        script.Vagones_Obj = vagones.ToArray();
        script.People = Visitantes_Fun(gondolas.ToArray(), true);
        script.Boton_Engine = Boton_Fun("Boton_Motor", t);
        script.Boton_Arneses = Boton_Fun("Boton_Arneses", t);
        script.Boton_Entrada = Boton_Fun("Boton_Entrada", t);
        script.Boton_Salida = Boton_Fun("Boton_Salida", t);
        script.Motor = Sonido_Velocidad_Fun("Sonido_Motor", t, 6);
        script.Vagon = Sonido_Velocidad_Fun("Sonido_Vagon", t, 6);
        script.Vagon_Top = Sonido_Velocidad_Fun("Sonido_Vagon_Top", t, 6);
        // The wheel is passed as centro, so the follow spot looks at the turning wheel rather than
        // the Noria root.
        Partes_Comunes_Fun(rueda.transform);
    }

    static float Radianes_Fun(float grados)
    {
        // Converts degrees to radians, so 60 gives about 1.0472.
        return grados * (float)System.Math.PI / 180;
    }

    // ---------------- Wild Mouse VR

    static void Wild_Mouse_VR_Fun()
    {
        // Unlike the other three builders, this one builds no visitor manager and no common parts,
        // so the scene has no GameState, canvas or camera rig from Partes_Comunes_Fun.
        GameObject atraccion = Objeto_Fun("Atraccion_VR", null);
        Transform t = atraccion.transform;
        var vr = atraccion.AddComponent<VR>();
        vr.Animator_Var = atraccion.AddComponent<Animator>();
        vr.Animator_Entrada_Var = Animator_Fun("Puerta_Entrada", t);
        vr.Animator_Entrada_Nav_Var = Animator_Fun("Puerta_Entrada_Nav", t);
        vr.Sound = Sonido_Velocidad_Fun("Sonido_Motor", t, 3);
        vr.Gondola_Sound = Sonido_Velocidad_Fun("Sonido_Gondola", t, 3);
        vr.Sonido_Vagones = Audio_Fun("Sonido_Vagones", t);
        GameObject jugador = Objeto_Fun("Jugador_VR", null, 0, 1.5f, 0);
        jugador.AddComponent<Animator>();
        jugador.AddComponent<vr_Controls>();
    }
}
