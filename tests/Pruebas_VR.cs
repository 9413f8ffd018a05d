/*
 * Tests for the Wild Mouse VR scene, driven by simulated controller buttons through
 * Engine.PressButton. They check the target and actual speed, sound volume, inversion and cape,
 * and that Fire2 rebuilds the ride object while Fire3 raises Application.quitting.
 */
using System;
using UnityEngine;
using Xunit;

public class Pruebas_VR
{
    static VR VR_Fun()
    {
        Ayuda.Escena_Fun("Wild Mouse VR");
        return Ayuda.Script_Fun<VR>("Atraccion_VR");
    }

    [Fact]
    public void Botones_Del_Mando_Mueven_La_Atraccion_Fun()
    {
        VR vr = VR_Fun();
        Engine.PressButton("Fire1");
        Ayuda.Esperar_Fun(1);
        // Fire1 sets a target of 2.5. The actual speed is only 0.2 to 0.3 after one second, and
        // the volume is that speed divided by 3.
        Assert.Equal(2.5f, vr.Velocidad_Deseada);
        Assert.InRange(vr.Velocidad_Actual, 0.2f, 0.3f);
        Assert.Equal(vr.Velocidad_Actual / 3, vr.Sound.GetComponent<AudioSource>().volume, 4);
        Assert.False(vr.Animator_Var.GetBool("Arneses"));

        Engine.PressButton("Jump");
        Ayuda.Esperar_Fun(0.5f);
        Assert.True(vr.Invertir_Rotacion);
        // Half a second after Jump inverts, the animator value is still positive.
        Assert.True(vr.Animator_Var.GetFloat("Velocidad") > 0);
        vr.Velocidad_Button_Fun(1);
        Ayuda.Esperar_Fun(10);
        // Speed 1 for ten seconds ends at -1 on the animator.
        Assert.Equal(-1f, vr.Animator_Var.GetFloat("Velocidad"));
        vr.Capa_Button_Fun();
        Engine.Frame();
        Assert.True(vr.Animator_Var.GetBool("Capa"));

        Engine.PressButton("Fire2");
        Engine.Frame();
        Assert.Equal(0f, vr.Velocidad_Deseada);
        // Looked up again because Fire2 replaces Atraccion_VR with a new object, as the next test
        // checks.
        vr = Ayuda.Script_Fun<VR>("Atraccion_VR");
        Engine.PressButton("Fire3");
        Engine.Frame();
        // After Fire3 the new instance has Capa set.
        Assert.True(vr.Capa);
    }

    [Fact]
    public void Controles_VR_Animan_Recargan_Y_Salen_Fun()
    {
        VR_Fun();
        Engine.PressButton("Fire1");
        Engine.Frame();
        // One frame after Fire1, the player's animator has speed 1.
        Assert.Equal(1f, Ayuda.Script_Fun<Animator>("Jugador_VR").GetFloat("Velocidad"));
        Engine.Frame();

        GameObject antes = Ayuda.Objeto_Fun("Atraccion_VR");
        Engine.PressButton("Fire2");
        Engine.Frame();
        // One frame after Fire2, the old object is inactive, a different Atraccion_VR exists and
        // the player's speed is back to 0.
        Assert.False(antes.activeInHierarchy);
        Assert.NotSame(antes, Ayuda.Objeto_Fun("Atraccion_VR"));
        Assert.Equal(0f, Ayuda.Script_Fun<Animator>("Jugador_VR").GetFloat("Velocidad"));

        bool cerrada = false;
        Action cerrar = () => cerrada = true;
        Application.quitting += cerrar;
        Engine.PressButton("Fire3");
        Engine.Frame();
        // The handler comes off before the assertion because the static event outlives this test.
        Application.quitting -= cerrar;
        Assert.True(cerrada);
    }
}
