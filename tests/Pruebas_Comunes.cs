/*
 * Tests for the shared scene controls, run on the Amor Express scene: bulbs, 3D lights, day and
 * night, spotlights, shadows, sound, quitting, cameras, joystick and touch camera, menus, locked
 * buttons and links. Each test loads the scene through FX_Fun and calls the control methods
 * directly, as buttons would. It then steps the engine with Engine.Frame or Ayuda.Esperar_Fun and
 * checks objects found by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class Pruebas_Comunes
{
    static Script_FX FX_Fun()
    {
        Ayuda.Escena_Fun("Amor Express");
        return Ayuda.Script_Fun<Script_FX>("GameState");
    }

    /// <summary>
    /// Maps each material to 1 if its emission colour has red above zero, else to 0, so eight lit
    /// materials give 11111111.
    /// </summary>
    static string Emision_Fun(Material[] materiales)
    {
        return string.Concat(materiales.Select(m => m.GetColor("_EmissionColor").r > 0 ? "1" : "0"));
    }

    [Fact]
    public void Bombillas_Animan_Encienden_Y_Apagan_Fun()
    {
        FX_Fun();
        var bombillas = Ayuda.Script_Fun<Script_Bombillas>("GameState");
        Material[] planas = bombillas.Numero_Colores[1].Mat_Bombillas_2D;
        // Samples the pattern over 100 frames: more than four distinct patterns means the bulbs
        // are animating.
        var patrones = Enumerable.Range(0, 100).Select(i => { Engine.Frame(); return Emision_Fun(planas); }).Distinct().ToList();
        Assert.True(patrones.Count > 4);

        // Stopping the animation leaves all eight lit.
        bombillas.Animacion_Boton();
        Engine.Frame();
        Assert.Equal("11111111", Emision_Fun(planas));
        Assert.False(Ayuda.Activo_Fun("Bombillas_Seleccion_1"));

        // The first call switches the bulbs off: all dark, 3D materials on Mobile/Diffuse and the
        // glow hidden. The second call turns them back on.
        bombillas.Encender_Boton();
        Engine.Frame();
        Assert.Equal("00000000", Emision_Fun(planas));
        Assert.All(bombillas.Numero_Colores[0].Mat_Bombillas_3D, m => Assert.Equal("Mobile/Diffuse", m.shader.name));
        Assert.False(Ayuda.Activo_Fun("Glow_Bombillas_0"));
        Assert.False(Ayuda.Activo_Fun("Bombillas_Seleccion_0"));

        bombillas.Encender_Boton();
        Engine.Frame();
        Assert.Equal("11111111", Emision_Fun(planas));
        Assert.True(Ayuda.Activo_Fun("Glow_Bombillas_0"));
    }

    [Fact]
    public void Bombillas_3D_Cambian_Objetos_Y_Shader_Fun()
    {
        Script_FX fx = FX_Fun();
        Material[] bombillas = fx.Script_Bombillas.Numero_Colores[0].Mat_Bombillas_3D;
        // Switches to the 3D bulbs: the 3D set shows, and the 2D set and the X mark hide.
        fx.Light_3D_Fun();
        Engine.Frame();
        Assert.True(Ayuda.Activo_Fun("Bombillas_3D_0"));
        Assert.False(Ayuda.Activo_Fun("Bombillas_2D_0"));
        Assert.False(Ayuda.Activo_Fun("Luces_3D_X"));
        // Over 50 frames the 3D materials' shaders take exactly two names, the self-illuminated
        // one and the plain one.
        var shaders = Enumerable.Range(0, 50).SelectMany(i => { Engine.Frame(); return bombillas.Select(m => m.shader.name); }).Distinct();
        // OrderBy gives the distinct names a fixed order for the comparison.
        Assert.Equal(new[] { "Legacy Shaders/Self-Illumin/Diffuse", "Mobile/Diffuse" }, shaders.OrderBy(n => n));

        fx.Light_3D_Fun();
        Engine.Frame();
        Assert.True(Ayuda.Activo_Fun("Bombillas_2D_0"));
        Assert.False(Ayuda.Activo_Fun("Bombillas_3D_0"));
    }

    [Fact]
    public void Efectos_De_Dia_Focos_Sombras_Y_Sonido_Fun()
    {
        Script_FX fx = FX_Fun();
        fx.Dia_Boton();
        // After 0.1 s the night state is in place: sun off, street lamp and moon icon on, night
        // skybox.
        Ayuda.Esperar_Fun(0.1f);
        Assert.False(Ayuda.Activo_Fun("Sol"));
        Assert.True(Ayuda.Activo_Fun("Farola_0"));
        Assert.True(Ayuda.Activo_Fun("Icono_Luna"));
        Assert.Equal("Cielo_Noche", RenderSettings.skybox.name);
        // El botón automático devuelve el día de su ciclo
        fx.Dia_Auto_Boton(true);
        Ayuda.Esperar_Fun(0.1f);
        Assert.True(Ayuda.Activo_Fun("Sol"));

        Light foco = Ayuda.Script_Fun<Light>("Foco_0");
        fx.Focos_Boton();
        // Spotlights on with colour 3: the spotlight takes Colores_Focos[3] and mark 3 shows.
        fx.Color_Focos_Boton(3);
        Engine.Frame();
        Assert.True(Ayuda.Activo_Fun("Foco_0") && Ayuda.Activo_Fun("Glow_Foco_0"));
        Assert.Equal(fx.Colores_Focos[3], foco.color);
        Assert.True(Ayuda.Activo_Fun("Focos_Seleccion_3"));
        fx.Focos_Colores_Boton();
        Assert.False(Ayuda.Activo_Fun("Focos_Seleccion_3"));
        var colores = Enumerable.Range(0, 150).Select(i => { Engine.Frame(); return foco.color; }).Distinct().ToList();
        // Colour cycling hides the fixed-colour mark. Over 150 frames the spotlight shows more
        // than one colour, each taken from Colores_Focos.
        Assert.True(colores.Count > 1 && colores.All(c => fx.Colores_Focos.Contains(c)));
        fx.Focos_Blancos_Boton();
        Engine.Frame();
        Assert.Equal(Color.white, foco.color);

        fx.Shadows_Fun();
        fx.Sound_Fun();
        // After one call each, shadows are Soft with their X mark hidden and the listener volume
        // is 0. The second Sound_Fun call restores 1.
        Assert.Equal(LightShadows.Soft, fx.Sol_Light.shadows);
        Assert.False(Ayuda.Activo_Fun("Sombras_X"));
        Assert.Equal(0f, AudioListener.volume);
        fx.Sound_Fun();
        Assert.Equal(1f, AudioListener.volume);

        bool cerrada = false;
        Action cerrar = () => cerrada = true;
        // The handler is removed before the assertion, so the static event keeps nothing into
        // later tests that share the one engine.
        Application.quitting += cerrar;
        fx.Cerrar_App_Boton();
        Application.quitting -= cerrar;
        Assert.True(cerrada);
    }

    [Fact]
    public void Dia_Y_Noche_Automaticos_Cada_300_Segundos_Fun()
    {
        FX_Fun();
        // Still day at 299 s and night at 301 s, so the automatic switch falls between them.
        Ayuda.Esperar_Fun(299);
        Assert.True(Ayuda.Activo_Fun("Sol"));
        Ayuda.Esperar_Fun(2);
        Assert.False(Ayuda.Activo_Fun("Sol"));
        Assert.Equal("Cielo_Noche", RenderSettings.skybox.name);
    }

    [Fact]
    public void Flash_Devuelve_El_Estado_De_Los_Focos_Fun()
    {
        Script_FX fx = FX_Fun();
        fx.Focos_Boton();
        fx.Flash_Boton();
        // Exactly two distinct states over ten frames means Foco_0 is switched on and off during
        // the flash.
        var estados = Enumerable.Range(0, 10).Select(i => { Engine.Frame(); return Ayuda.Activo_Fun("Foco_0"); }).Distinct();
        Assert.Equal(2, estados.Count());
        fx.Flash_Boton();
        // Stopping the flash restores the spotlights' on state from before it.
        Ayuda.Esperar_Fun(0.2f);
        Assert.True(fx.Focos);
        Assert.True(Ayuda.Activo_Fun("Foco_0"));
    }

    [Fact]
    public void Camara_Fija_Y_Libre_Fun()
    {
        FX_Fun();
        var camara = Ayuda.Script_Fun<Script_Camera>("Camara_Principal");
        // Fixed camera 2: the main camera is parented to Camara_2 and takes its position.
        camara.Camera_Boton(2);
        Engine.Frame();
        Assert.Equal("Camara_2", camara.transform.parent.name);
        Assert.Equal(camara.Camaras[2].transform.position, camara.transform.position);
        Assert.True(Ayuda.Activo_Fun("Camara_Seleccion_2"));
        Assert.False(Ayuda.Activo_Fun("Camara_Libre_Seleccion"));

        // Free camera re-parents the main camera to Camera_Padre_Central and swaps the selection
        // marks.
        camara.Free_Camera_Boton();
        Engine.Frame();
        Assert.Equal("Camera_Padre_Central", camara.transform.parent.name);
        Assert.False(Ayuda.Activo_Fun("Camara_Seleccion_2"));
        Assert.True(Ayuda.Activo_Fun("Camara_Libre_Seleccion"));
    }

    /// <summary>
    /// Builds a pointer event with only a screen position set.
    /// </summary>
    static PointerEventData Dedo_Fun(float x, float y)
    {
        return new PointerEventData { position = new Vector2(x, y) };
    }

    [Fact]
    public void Joystick_Y_Pantalla_Mueven_La_Camara_Libre_Fun()
    {
        FX_Fun();
        var joystick = Ayuda.Script_Fun<Script_Joystick>("Joystick_Fondo");
        var pantalla = Ayuda.Script_Fun<Script_Touch_Camera>("Pantalla_Tactil");
        var controles = Ayuda.Script_Fun<Script_Controls_Camera>("Controles_Camara");
        Transform camara = controles.Camera;
        // Pressing at (300, 200) gives exactly (1, 0, 0): full right input with no vertical part.
        joystick.OnPointerDown(Dedo_Fun(300, 200));
        Assert.Equal(new Vector3(1, 0, 0), joystick.InputDirection);
        Ayuda.Esperar_Fun(1);
        // One second of full right input leaves the camera at x 0.5.
        Assert.Equal(0.5f, camara.position.x, 2);
        joystick.OnPointerUp(Dedo_Fun(300, 200));
        Assert.Equal(Vector3.zero, joystick.InputDirection);

        pantalla.OnPointerDown(Dedo_Fun(500, 500));
        // A 40 pixel drag to the right turns the camera to 5 degrees of yaw, 0.125 degree per
        // pixel.
        pantalla.OnDrag(Dedo_Fun(540, 500));
        Engine.Frame();
        Assert.Equal(5f, camara.eulerAngles.y, 2);
        pantalla.OnPointerUp(Dedo_Fun(540, 500));

        float altura = camara.position.y;
        // Moving up for one second raises the camera by 0.5.
        controles.Verticla_Fun(true);
        Ayuda.Esperar_Fun(1);
        Assert.Equal(altura + 0.5f, camara.position.y, 2);

        // Foco_Seguidor points at the ride: the ride's position in the light's local space lies on
        // +z, with x and y below 0.001.
        Vector3 foco = Ayuda.Objeto_Fun("Foco_Seguidor").transform.InverseTransformPoint(Ayuda.Objeto_Fun("Amor_Express").transform.position);
        Assert.True(foco.z > 0 && Math.Abs(foco.x) < 1e-3 && Math.Abs(foco.y) < 1e-3);
    }

    [Fact]
    public void Joystick_Mide_Como_Mucho_Uno_Fun()
    {
        FX_Fun();
        var joystick = Ayuda.Script_Fun<Script_Joystick>("Joystick_Fondo");
        // The drag point is far enough out that the direction is capped at magnitude 1.
        joystick.OnDrag(Dedo_Fun(500, 500));
        Assert.Equal(1f, joystick.InputDirection.magnitude, 4);
        // 0.7071 is the cosine of 45 degrees, so on this diagonal drag the knob sits at its
        // maximum distance of 200/3 from centre, with x about 47.14.
        Assert.Equal(200f / 3 * 0.7071f, joystick.Joystick.rectTransform.anchoredPosition.x, 1);
    }

    [Fact]
    public void Camara_Libre_Respeta_Altura_Y_Radio_Fun()
    {
        FX_Fun();
        var controles = Ayuda.Script_Fun<Script_Controls_Camera>("Controles_Camara");
        Transform camara = controles.Camera;
        // A height of 0.05 is raised to the minimum of 0.11 after one frame.
        camara.localPosition = new Vector3(0, 0.05f, 0);
        Engine.Frame();
        Assert.Equal(0.11f, camara.localPosition.y, 3);
        // A height of 75 while moving up is cut to 69.
        camara.localPosition = new Vector3(0, 75, 0);
        controles.Verticla_Fun(true);
        Engine.Frame();
        Assert.Equal(69f, camara.localPosition.y, 3);
        // A point 60 out is pulled in to 60/1.001, about 59.94.
        camara.localPosition = new Vector3(60, 5, 0);
        Engine.Frame();
        Assert.Equal(60f / 1.001f, camara.localPosition.x, 3);
    }

    [Fact]
    public void Menus_Abren_Y_Cierran_Fun()
    {
        FX_Fun();
        var menu = Ayuda.Script_Fun<Script_Cerar_Menu>("Menu");
        Script_Ui_Open principal = menu.Animacion_Sub_menu_Var;
        // Abrir toggles: the first call sets the animator's Abrir bool and the second clears it.
        principal.Abrir();
        Assert.True(principal.GetComponent<Animator>().GetBool("Abrir"));
        principal.Abrir();
        Assert.False(principal.GetComponent<Animator>().GetBool("Abrir"));

        principal.Abrir();
        menu.Abrir_Fun();
        Assert.All(menu.Animacion_Espacios_Var, m => Assert.True(m.Abrir_var));
        foreach (Script_Ui_Open sub in menu.Animacion_Sub_Sub_Var) sub.Abrir();
        // Cerrar closes the sub-submenus but leaves the main menu open. Cerrar_Todo then clears
        // Abrir on the spaces and on the main menu.
        menu.Cerrar();
        Assert.All(menu.Animacion_Sub_Sub_Var, m => Assert.False(m.Abrir_var));
        Assert.True(principal.Abrir_var);
        menu.Cerrar_Todo();
        Assert.All(menu.Animacion_Espacios_Var.Append(principal), m => Assert.False(m.GetComponent<Animator>().GetBool("Abrir")));
    }

    [Fact]
    public void Botones_Bloqueados_Parpadean_Tres_Veces_Fun()
    {
        FX_Fun();
        Ayuda.Script_Fun<Buttons_Limitations>("Botones_Bloqueados").Bloqueo_Boton();
        // Records whether Candado_1 is active on each of 350 frames.
        var estados = Enumerable.Range(0, 350).Select(i => { Engine.Frame(); return Ayuda.Activo_Fun("Candado_1"); }).ToList();
        // Counts rising edges, meaning frames that are active after an inactive one, or active on
        // the first frame: three blinks.
        Assert.Equal(3, estados.Where((activo, i) => activo && (i == 0 || !estados[i - 1])).Count());
        // Between 145 and 155 active frames in all, about 50 frames per blink.
        Assert.InRange(estados.Count(activo => activo), 145, 155);
        Assert.False(Ayuda.Activo_Fun("Candado_0"));
    }

    [Fact]
    public void Enlaces_Abren_Solo_Paginas_Conocidas_Fun()
    {
        FX_Fun();
        var enlaces = Ayuda.Script_Fun<Script_Enlaces>("Enlaces");
        // Console output is redirected to capture the OpenURL lines, and restored in finally even
        // if a call throws.
        TextWriter consola = Console.Out;
        var salida = new StringWriter();
        Console.SetOut(salida);
        try
        {
            enlaces.UiPresionarSimulador("Noria");
            enlaces.UiPresionarSimulador("Tetris");
            enlaces.UiPresionarRedSocial("Instagram");
            enlaces.UiPresionarRedSocial("Tiktok");
        }
        finally
        {
            Console.SetOut(consola);
        }
        // Only the known names Noria and Instagram print a line, while Tetris and Tiktok print
        // nothing. Removing \r makes the comparison independent of the platform's line ending.
        Assert.Equal("OpenURL: market://details?id=com.examplefairgroundapps.noria\nOpenURL: https://www.instagram.com/examplefairgroundapps/\n", salida.ToString().Replace("\r", ""));
    }
}
