/*
 * Tests for the Noria wheel scene. Each test rebuilds the scene with the fixed seed, drives the
 * wheel through Script_Noria's button methods and advances time. It then checks loading at the
 * bottom carriage, the bottom-zone detection, the hinge brakes, and the speed ramp and reversal of
 * the wheel and its mechanism.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Pruebas_Noria
{
    static Script_Noria Noria_Fun()
    {
        Ayuda.Escena_Fun("Noria");
        return Ayuda.Script_Fun<Script_Noria>("Noria");
    }

    [Fact]
    public void Noria_Carga_En_La_Base_Gira_Y_Descarga_Fun()
    {
        Script_Noria noria = Noria_Fun();
        Script_People gente = noria.People;
        var base_vagon = Ayuda.Script_Fun<Script_Vagones_Noria>("Gondola_0");
        Ayuda.Esperar_Fun(30);
        // Opening the entrance with gondola 0 at the bottom opens only that carriage's doors and
        // locks the engine and exit buttons.
        noria.Entrada_Button_Fun();
        Engine.Frame();
        Assert.True(base_vagon.Base);
        Assert.True(base_vagon.GetComponent<Animator>().GetBool("Abierto"));
        Assert.False(Ayuda.Script_Fun<Animator>("Gondola_1").GetBool("Abierto"));
        Assert.False(noria.Boton_Engine.interactable);
        Assert.False(noria.Boton_Salida.interactable);
        Ayuda.Esperar_Fun(40);
        var montados = gente.Gondolas[0].Personas_en_Gondola.ToList();
        Assert.NotEmpty(montados);

        noria.Entrada_Button_Fun();
        noria.Velocidad_Button_Fun(5);
        Ayuda.Esperar_Fun(10);
        Assert.Equal(5f, noria.Eje.Velocidad_Actual);
        // Ten seconds at speed 5 give a motor volume of 5/6, the speed divided by 6.
        Assert.Equal(5f / 6, noria.Motor.GetComponent<AudioSource>().volume, 3);
        Assert.True(gente.Gondolas[3].Gondola_Levantar_Brazos);
        // Once the wheel is turning, gondola 0 has left the bottom and the harness button is
        // locked.
        Assert.False(base_vagon.Base);
        Assert.False(noria.Boton_Arneses.interactable);
        // Within 80 s of turning, gondola 0 comes round to the bottom again.
        Assert.True(Ayuda.Hasta_Fun(() => base_vagon.Base, 80));

        noria.Velocidad_Button_Fun(0);
        Ayuda.Esperar_Fun(6);
        // After stopping, six seconds bring the wheel to rest with gondola 0 at the bottom, so the
        // exit can unload it.
        Assert.True(base_vagon.Base);
        noria.Salida_Button_Fun();
        Ayuda.Esperar_Fun(30);
        Assert.Empty(gente.Gondolas[0].Personas_en_Gondola);
        var presentes = Object.FindObjectsOfType<GameObject>(true);
        Assert.All(montados, p => Assert.DoesNotContain(p, presentes));
    }

    [Fact]
    public void Base_Solo_Abajo_Y_Frenos_Con_La_Rueda_Parada_Fun()
    {
        Script_Noria noria = Noria_Fun();
        var vagon = Ayuda.Script_Fun<Script_Vagones_Noria>("Gondola_0");
        Transform rueda = noria.Eje.transform;
        // Base is true at plus or minus 20 degrees and false at 30 and 180, so the bottom zone
        // ends between 20 and 30 degrees on either side.
        foreach (var (angulo, en_base) in new[] { (20f, true), (-20f, true), (30f, false), (180f, false) })
        {
            rueda.localRotation = Quaternion.Euler(angulo, 0, 0);
            Ayuda.Esperar_Fun(0.04f);
            Assert.Equal(en_base, vagon.Base);
        }
        // While stopped, every hinge damper is 0.5. Half a second at speed 1 sets them to 0, with
        // springs still on.
        Assert.All(noria.Vagones, h => Assert.Equal(0.5f, h.spring.damper));
        noria.Velocidad_Button_Fun(1);
        Ayuda.Esperar_Fun(0.5f);
        Assert.All(noria.Vagones, h => Assert.Equal(0f, h.spring.damper));
        Assert.All(noria.Vagones, h => Assert.True(h.useSpring));
    }

    [Fact]
    public void Rueda_Acelera_Gira_Su_Mecanismo_E_Invierte_Por_Cero_Fun()
    {
        Script_Noria noria = Noria_Fun();
        Script_Rotacion rueda = noria.Eje;
        Transform motor = rueda.Mecanismo[0].Mecanismo;
        noria.Velocidad_Button_Fun(2);
        Ayuda.Esperar_Fun(1);
        // About 1 after one second and exactly 2 after three: the wheel ramps up at roughly one
        // unit per second.
        Assert.InRange(rueda.Velocidad_Actual, 0.9f, 1.1f);
        Ayuda.Esperar_Fun(2);
        Assert.Equal(2f, rueda.Velocidad_Actual);
        Assert.True(rueda.transform.localRotation.x > 0);
        // The wheel's x component and the mechanism's z component take opposite signs.
        Assert.True(motor.localRotation.z < 0);

        noria.Invertir_Button_Fun();
        float antes = rueda.transform.localRotation.x;
        Ayuda.Esperar_Fun(1);
        Assert.True(rueda.Invertir_Rotacion);
        Assert.InRange(rueda.Velocidad_Actual, 0.9f, 1.1f);
        // One second after inverting, the flag is set but the speed is about 1 and x is still
        // growing: the wheel slows before it reverses.
        Assert.True(rueda.transform.localRotation.x > antes);
        Ayuda.Esperar_Fun(8);
        Assert.Equal(2f, rueda.Velocidad_Actual);
        // Eight seconds later it runs at 2 the other way: x has fallen below its value at the
        // inversion and the mechanism's z sign has flipped.
        Assert.True(rueda.transform.localRotation.x < antes);
        Assert.True(motor.localRotation.z > 0);
    }
}
