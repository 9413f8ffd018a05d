/*
 * Plays the Wild Mouse scene through xUnit tests. Each test starts by reloading the scene with
 * Raton_Fun, then looks up components by object name. It drives the ride through the button
 * methods of Script_Wild_Mouse and through Situacion_Fun state numbers on Script_Estados_Vagon. It
 * moves time on with Engine.Frame or Ayuda.Esperar_Fun before checking wagon speed, gondola flags,
 * active indicators, parenting and audio. Tests share nothing but the scene reload, so state set
 * in one test never reaches another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Pruebas_Wild_Mouse
{
    /// <summary>
    /// The scene has to be loaded before the lookup, because Script_Fun finds the component through
    /// the object named "Wild_Mouse" in that scene.
    /// </summary>
    static Script_Wild_Mouse Raton_Fun()
    {
        Ayuda.Escena_Fun("Wild Mouse");
        return Ayuda.Script_Fun<Script_Wild_Mouse>("Wild_Mouse");
    }

    [Fact]
    public void Arnes_Motores_Y_Velocidades_Del_Vagon_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        var vagon = Ayuda.Script_Fun<Script_Vagon>("Arnes_1");
        var estados = Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_1");
        Gondolas_Class gondola = raton.Script_People_Var.Gondolas[0];
        // The first Arnes_Carga_Boton press sets the harness animator's "Animacion" bool and
        // Gondola_Subir on gondola 0. The second press comes before Motor_1_Boton, and after that
        // Gondola_Subir is expected to be false again.
        raton.Arnes_Carga_Boton();
        Ayuda.Esperar_Fun(0.1f);
        Assert.True(raton.Vagones[0].Animator_Arnes.GetBool("Animacion"));
        Assert.True(gondola.Gondola_Subir);

        raton.Arnes_Carga_Boton();
        Engine.Frame();
        raton.Motor_1_Boton(true);
        Ayuda.Esperar_Fun(2);
        Assert.Equal(0.5f, vagon.Velocidad_Actual);
        Assert.False(gondola.Gondola_Subir);

        // State 1 takes the wagon to speed 1, and its animator float "Velocidad" matches. Station
        // motor 1 is released, and "Motor1_Denegado" stays shown until Activar_Tramo_Fun hides it.
        estados.Situacion_Fun(1);
        Ayuda.Esperar_Fun(2);
        Assert.Equal(1f, vagon.Velocidad_Actual);
        Assert.Equal(1f, estados.GetComponent<Animator>().GetFloat("Velocidad"));
        Assert.False(raton.Motor_Estacion_1);
        Assert.True(Ayuda.Activo_Fun("Motor1_Denegado"));
        estados.Activar_Tramo_Fun();
        Engine.Frame();
        Assert.False(Ayuda.Activo_Fun("Motor1_Denegado"));

        // State 3 raises the riders' arms. State 12 brings the wagon to 0 until Motor_2_Boton
        // drives it at 0.5. State 13 plus the unload press then sets the wagon's Arnes flag and
        // clears Gondola_Arnes.
        estados.Situacion_Fun(3);
        Engine.Frame();
        Assert.True(gondola.Gondola_Levantar_Brazos);
        estados.Situacion_Fun(12);
        Ayuda.Esperar_Fun(3);
        Assert.Equal(0f, vagon.Velocidad_Actual);
        raton.Motor_2_Boton(true);
        Ayuda.Esperar_Fun(2);
        Assert.Equal(0.5f, vagon.Velocidad_Actual);
        estados.Situacion_Fun(13);
        raton.Arnes_Descarga_Boton();
        Engine.Frame();
        Assert.True(raton.Vagones[0].Arnes);
        Assert.False(gondola.Gondola_Arnes);
    }

    [Fact]
    public void Motor_1_Con_Arnes_Abierto_Bloqueado_Hasta_Desbloquear_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        // Only one load press is made here, so the harness stays open. Motor 1 is then refused:
        // the denied sound plays, the speed stays 0, and "Motor1_Bloqueado_0" is expected to
        // appear, vanish and reappear within a limit of 1 each time.
        raton.Arnes_Carga_Boton();
        Engine.Frame();
        raton.Motor_1_Boton(true);
        Assert.True(Ayuda.Hasta_Fun(() => Ayuda.Activo_Fun("Motor1_Bloqueado_0"), 1));
        Assert.True(raton.Sonido_Denied.isPlaying);
        Assert.Equal(0f, Ayuda.Script_Fun<Script_Vagon>("Arnes_1").Velocidad_Actual);
        Assert.True(Ayuda.Hasta_Fun(() => !Ayuda.Activo_Fun("Motor1_Bloqueado_0"), 1));
        Assert.True(Ayuda.Hasta_Fun(() => Ayuda.Activo_Fun("Motor1_Bloqueado_0"), 1));

        // Releasing the motor button and unblocking must keep the indicator from showing again
        // within the same limit, so Hasta_Fun is expected to return false.
        raton.Motor_1_Boton(false);
        raton.Debloquear_Boton_Motor_Accion();
        Ayuda.Esperar_Fun(0.5f);
        Assert.False(Ayuda.Hasta_Fun(() => Ayuda.Activo_Fun("Motor1_Bloqueado_0"), 1));
    }

    [Fact]
    public void Rotacion_Pone_El_Vagon_Bajo_Un_Giro_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        Transform plataforma = Ayuda.Objeto_Fun("Plataforma_1").transform;
        // Rotacion_Boton(0) parents Plataforma_1 to Giro_1 and marks brake 2. Index 1 moves it
        // under an "AnimacionMedia" object and marks brake 1. Index 2 moves it under
        // "AnimacionFull" and clears that mark. Plataforma_2 stays under Giro_2 throughout.
        Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_2").Situacion_Fun(5);
        raton.Rotacion_Boton(0);
        Engine.Frame();
        Assert.Equal("Giro_1", plataforma.parent.name);
        Assert.True(Ayuda.Activo_Fun("Frenos_Selecionado_2"));
        raton.Rotacion_Boton(1);
        Engine.Frame();
        Assert.StartsWith("AnimacionMedia", plataforma.parent.name);
        Assert.True(Ayuda.Activo_Fun("Frenos_Selecionado_1"));
        raton.Rotacion_Boton(2);
        Engine.Frame();
        Assert.StartsWith("AnimacionFull", plataforma.parent.name);
        Assert.False(Ayuda.Activo_Fun("Frenos_Selecionado_1"));
        Assert.Equal("Giro_2", Ayuda.Objeto_Fun("Plataforma_2").transform.parent.name);
    }

    [Fact]
    public void Contacto_Delantero_Para_El_Vagon_Fun()
    {
        Raton_Fun();
        var vagon = Ayuda.Script_Fun<Script_Vagon>("Arnes_2");
        Transform coche = Ayuda.Objeto_Fun("Vagon_2").transform;
        // The wagon first needs state 5 to reach speed 1. Placing it at z = -3 stops it within one
        // frame, and moving it back to z = -8 lets it regain speed 1.
        coche.GetComponent<Script_Estados_Vagon>().Situacion_Fun(5);
        Ayuda.Esperar_Fun(3);
        Assert.Equal(1f, vagon.Velocidad_Actual);
        coche.position = new Vector3(0, 0, -3);
        Engine.Frame();
        Assert.Equal(0f, vagon.Velocidad_Actual);
        coche.position = new Vector3(0, 0, -8);
        Ayuda.Esperar_Fun(3);
        Assert.Equal(1f, vagon.Velocidad_Actual);
    }

    [Fact]
    public void Ruedas_Giran_Y_La_Cadena_Avanza_Salvo_En_Fallo_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        Transform pista = Ayuda.Objeto_Fun("Rueda_Pista_0").transform;
        Transform carga = Ayuda.Objeto_Fun("Rueda_Carga_0").transform;
        // The track wheel must turn while the load wheel stays at identity. The chain material's Y
        // offset tracks -Time.time to three decimals, so at 2.5 s it reads -2.5.
        Quaternion antes = pista.localRotation;
        Ayuda.Esperar_Fun(0.1f);
        Assert.NotEqual(antes, pista.localRotation);
        Assert.Equal(Quaternion.identity, carga.localRotation);
        Assert.Equal(-Time.time, raton.Cadena_Mat.mainTextureOffset.y, 3);

        // After Fallo_Boton, both the wheel rotation and the chain offset are expected to freeze,
        // so values sampled before the wait must still match after it.
        raton.Fallo_Boton();
        Engine.Frame();
        antes = pista.localRotation;
        float cadena = raton.Cadena_Mat.mainTextureOffset.y;
        Ayuda.Esperar_Fun(0.1f);
        Assert.Equal(antes, pista.localRotation);
        Assert.Equal(cadena, raton.Cadena_Mat.mainTextureOffset.y);
    }

    [Fact]
    public void Fallo_Frena_Los_Vagones_En_Pista_Con_Alarma_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        var estados = Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_2");
        var vagon = Ayuda.Script_Fun<Script_Vagon>("Arnes_2");
        // The failure is triggered while Vagon_2 is running in state 5. It starts the emergency
        // sound and blinks "Emergencia_Boton_Anim" within 0.2 in each direction. Gondola 1 does
        // not raise its arms. Neither motor 1 nor state 6 gets the wagon moving.
        estados.Situacion_Fun(5);
        Ayuda.Esperar_Fun(3);
        raton.Fallo_Boton();
        Engine.Frame();
        Assert.True(raton.Sonido_Emergencia.isPlaying);
        Assert.True(Ayuda.Hasta_Fun(() => !Ayuda.Activo_Fun("Emergencia_Boton_Anim"), 0.2f));
        Assert.True(Ayuda.Hasta_Fun(() => Ayuda.Activo_Fun("Emergencia_Boton_Anim"), 0.2f));
        Assert.False(raton.Script_People_Var.Gondolas[1].Gondola_Levantar_Brazos);
        raton.Motor_1_Boton(true);
        estados.Situacion_Fun(6);
        Ayuda.Esperar_Fun(1);
        Assert.Equal(0f, vagon.Velocidad_Actual);
        Assert.False(raton.Motor_Estacion_1);

        // A second Fallo_Boton press ends the failure. The alarm stops and the wagon returns to
        // speed 1.
        raton.Fallo_Boton();
        Ayuda.Esperar_Fun(3);
        Assert.False(raton.Sonido_Emergencia.isPlaying);
        Assert.Equal(1f, vagon.Velocidad_Actual);
    }

    [Fact]
    public void Fallo_No_Frena_Vagones_En_Descarga_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        var estados = Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_1");
        // The wagon is put in the unload section (state 12, driven by motor 2) before the failure.
        // Its speed of 0.5 must then survive the failure and the change to state 13.
        estados.Situacion_Fun(12);
        raton.Motor_2_Boton(true);
        Ayuda.Esperar_Fun(2);
        raton.Fallo_Boton();
        Engine.Frame();
        estados.Situacion_Fun(13);
        Ayuda.Esperar_Fun(1);
        Assert.Equal(0.5f, Ayuda.Script_Fun<Script_Vagon>("Arnes_1").Velocidad_Actual);
    }

    [Fact]
    public void Eventos_De_La_Animacion_Del_Vagon_Fun()
    {
        Raton_Fun();
        var estados = Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_1");
        // These calls are made directly, as the wagon's animation would make them. Each
        // value-taking event starts its sound with 1 and stops it with 0.
        estados.Situacion_Fun(7);
        estados.Camera_Number_Fun(1);
        Assert.Equal(7, estados.Estado);
        Assert.Equal(1, estados.Camera_Number);
        estados.Humo();
        Engine.Frame();
        Assert.True(Ayuda.Script_Fun<ParticleSystem>("Humo").isPlaying);
        estados.Cadena_Fun(1);
        estados.Velocidad_Sonido_Fun(1);
        estados.Gato_Fun();
        Assert.True(estados.Cadenas.isPlaying);
        Assert.True(estados.Sonido_Vagon.isPlaying);
        Assert.True(Ayuda.Script_Fun<AudioSource>("Sonido_Gato").isPlaying);
        estados.Cadena_Fun(0);
        estados.Velocidad_Sonido_Fun(0);
        Assert.False(estados.Cadenas.isPlaying);
        Assert.False(estados.Sonido_Vagon.isPlaying);
    }

    [Fact]
    public void Camaras_Fijas_De_Vagon_Y_Cinematica_Fun()
    {
        Raton_Fun();
        var camaras = Ayuda.Script_Fun<Script_Camera_Wild_Mouse>("Camara_Wild_Mouse");
        camaras.Camera_Boton(3);
        Engine.Frame();
        Assert.Equal("Camara_WM_3", camaras.transform.parent.name);
        Assert.True(Ayuda.Activo_Fun("Camara_WM_Seleccion_3"));

        // Camera_Vagon_Boton(1) colours the wagon button with Colores[1]. After it,
        // Camera_Boton(6) parents the camera to "Camara_Vagon_2_0", so wagon index 1 pairs with
        // the objects named for wagon 2. It also clears the fixed camera 3 selection mark.
        camaras.Camera_Vagon_Boton(1);
        Assert.Equal(camaras.Colores[1], Ayuda.Script_Fun<Image>("Boton_Color_Vagon").color);
        camaras.Camera_Boton(6);
        Engine.Frame();
        Assert.Equal("Camara_Vagon_2_0", camaras.transform.parent.name);
        Assert.False(Ayuda.Activo_Fun("Camara_WM_Seleccion_3"));

        camaras.Cinematic_Camera_Boton();
        Engine.Frame();
        Assert.Equal("Camara_Raton_2", camaras.transform.parent.name);
        // The wagon is moved to check that the cinematic camera follows its anchor
        // "Camara_Raton_2" within one frame.
        Ayuda.Objeto_Fun("Vagon_2").transform.position = new Vector3(5, 0, -8);
        Engine.Frame();
        Assert.Equal(Ayuda.Objeto_Fun("Camara_Raton_2").transform.position, camaras.transform.position);
        // Expressed in Mira_Raton's local space, the wagon must lie on the positive Z axis with X
        // and Y under 1e-3, so that object faces straight at it.
        Vector3 vista = Ayuda.Objeto_Fun("Mira_Raton").transform.InverseTransformPoint(Ayuda.Objeto_Fun("Vagon_2").transform.position);
        Assert.True(vista.z > 0 && System.Math.Abs(vista.x) < 1e-3 && System.Math.Abs(vista.y) < 1e-3);

        camaras.Free_Camera_Boton();
        Engine.Frame();
        Assert.Equal("Camera_Padre_Central", camaras.transform.parent.name);
    }

    [Fact]
    public void Visitantes_Suben_Al_Vagon_Y_Bajan_Fun()
    {
        Script_Wild_Mouse raton = Raton_Fun();
        var estados = Ayuda.Script_Fun<Script_Estados_Vagon>("Vagon_1");
        Gondolas_Class gondola = raton.Script_People_Var.Gondolas[0];
        raton.Arnes_Carga_Boton();
        Ayuda.Esperar_Fun(60);
        // ToList snapshots the riders, because Personas_en_Gondola is expected to be empty by the
        // end. Each rider must have Montado_Atraccion set.
        var montados = gondola.Personas_en_Gondola.ToList();
        Assert.NotEmpty(montados);
        Assert.All(montados, p => Assert.True(p.GetComponent<Script_Person>().Montado_Atraccion));

        // The run goes through the same sequence as the first test: close the harness, run motor
        // 1, then states 1, 12 and 13 with motor 2, then unload.
        raton.Arnes_Carga_Boton();
        raton.Motor_1_Boton(true);
        Ayuda.Esperar_Fun(1);
        estados.Situacion_Fun(1);
        Ayuda.Esperar_Fun(1);
        estados.Situacion_Fun(12);
        Ayuda.Esperar_Fun(1);
        estados.Situacion_Fun(13);
        raton.Motor_2_Boton(true);
        Ayuda.Esperar_Fun(1);
        raton.Arnes_Descarga_Boton();
        Ayuda.Esperar_Fun(40);
        Assert.Empty(gondola.Personas_en_Gondola);
        // The true argument makes the search include inactive objects. So the check proves each
        // former rider was destroyed, not just disabled.
        var presentes = Object.FindObjectsOfType<GameObject>(true);
        Assert.All(montados, p => Assert.DoesNotContain(p, presentes));
    }
}
