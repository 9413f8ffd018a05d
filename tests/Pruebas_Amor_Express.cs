/*
 * Tests for the Amor Express ride scene. Each test rebuilds the scene with a fixed random seed
 * through Ayuda, calls the ride's button methods directly and advances simulated time. It then
 * checks the speed ramp and reversal, which buttons are locked, the customisation toggles, and the
 * visitor cycle from queue to seat to leaving.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Pruebas_Amor_Express
{
    /// <summary>
    /// Every test starts here, so each one begins from a freshly built scene with the same seed.
    /// </summary>
    static Amor_Express Amor_Fun()
    {
        Ayuda.Escena_Fun("Amor Express");
        return Ayuda.Script_Fun<Amor_Express>("Amor_Express");
    }

    [Fact]
    public void Velocidad_Sube_Y_Solo_Invierte_Pasando_Por_Cero_Fun()
    {
        Amor_Express amor = Amor_Fun();
        amor.Velocidad_Button_Fun(2);
        Ayuda.Esperar_Fun(1);
        // A value between 0.2 and 0.3 after one second shows the speed climbs gradually towards 2
        // rather than jumping.
        Assert.InRange(amor.Velocidad_Actual, 0.2f, 0.3f);
        Ayuda.Esperar_Fun(9);
        Assert.Equal(2f, amor.Velocidad_Actual);
        Assert.Equal(2f, amor.Animator_Var.GetFloat("Velocidad"));
        // The expected 2/3 is speed 2 divided by 3, for both the motor volume and the gondola
        // pitch, to three decimals.
        Assert.Equal(2f / 3, Ayuda.Script_Fun<AudioSource>("Sonido_Motor").volume, 3);
        Assert.Equal(2f / 3, Ayuda.Script_Fun<AudioSource>("Sonido_Gondola").pitch, 3);

        amor.Invertir_Button_Fun();
        Ayuda.Esperar_Fun(5);
        // Five seconds after inverting, the animator value is still between 0.5 and 1, so the
        // direction does not flip at once and the speed winds down through zero first.
        Assert.InRange(amor.Animator_Var.GetFloat("Velocidad"), 0.5f, 1f);
        Ayuda.Esperar_Fun(15);
        // Twenty seconds after the inversion the value settles at -2: the same size of speed in
        // the other direction.
        Assert.Equal(-2f, amor.Animator_Var.GetFloat("Velocidad"));
    }

    [Fact]
    public void Botones_Y_Marcas_Siguen_Las_Reglas_Fun()
    {
        Amor_Express amor = Amor_Fun();
        // Initial state: both menus are usable and the entrance is locked.
        Assert.True(amor.Button_Menu_Arneses.interactable);
        Assert.True(amor.Button_Menu_Motor.interactable);
        Assert.False(amor.Button_Entrada.interactable);

        amor.Capa_Button_Fun();
        Engine.Frame();
        // With the cape on, the harness menu locks.
        Assert.False(amor.Button_Menu_Arneses.interactable);
        Assert.True(Ayuda.Activo_Fun("Capa_Selecionado"));
        Assert.True(amor.Animator_Var.GetBool("Capa"));

        // The second cape call turns it off again, so only the harnesses are on when the entrance
        // becomes usable.
        amor.Capa_Button_Fun();
        amor.Arneses_Button_Fun();
        Engine.Frame();
        Assert.False(amor.Button_Menu_Motor.interactable);
        Assert.True(amor.Button_Entrada.interactable);
        Assert.True(Ayuda.Activo_Fun("Arnes_Selecionado"));
        Assert.True(amor.Animator_Var.GetBool("Arneses"));

        amor.Entrada_Button_Fun();
        Ayuda.Esperar_Fun(0.5f);
        Assert.False(amor.Button_Arneses.interactable);
        Assert.True(Ayuda.Activo_Fun("Entrada_Selecionado"));
        Assert.True(amor.Animator_Entrada_Var.GetBool("Bool"));
        // At 0.5 s visitors are not yet let in, but by 1.5 s they are, while the harness button
        // locks at once.
        Assert.False(amor.People_Manager.Entrada);
        Ayuda.Esperar_Fun(1);
        Assert.True(amor.People_Manager.Entrada);

        amor.Velocidad_Button_Fun(1);
        Engine.Frame();
        // Starting the ride at speed 1 keeps the harness menu locked.
        Assert.False(amor.Button_Menu_Arneses.interactable);
    }

    [Fact]
    public void Personalizacion_Cambia_Partes_Y_Marcas_Fun()
    {
        Amor_Express amor = Amor_Fun();
        // These calls take effect without running a frame, so each check follows its call
        // directly.
        amor.Personalizar_Tunel();
        Assert.False(Ayuda.Activo_Fun("Tunel"));
        Assert.True(Ayuda.Activo_Fun("Sin_Tunel"));
        Assert.True(Ayuda.Activo_Fun("Carpa_Sin_Tunel"));
        Assert.False(Ayuda.Activo_Fun("Personalizacion_Selecionado_1"));

        amor.Personalizar_Carpa();
        Assert.False(Ayuda.Activo_Fun("Carpa"));
        Assert.True(Ayuda.Activo_Fun("Sin_Carpa"));
        // With the tent removed, the tent variant for the tunnel-less layout hides too, and the
        // tunnel button locks.
        Assert.False(Ayuda.Activo_Fun("Carpa_Sin_Tunel"));
        Assert.False(amor.Tunel_Personalizacion.interactable);
        Assert.False(Ayuda.Activo_Fun("Personalizacion_Selecionado_0"));

        amor.Capa_Button_Fun();
        // Removing the cape while it is on also clears Capa and locks the tent button.
        amor.Personalizar_Capa();
        Assert.False(Ayuda.Activo_Fun("Capa_0"));
        Assert.False(amor.Capa);
        Assert.False(amor.Button_Carpa.interactable);

        amor.Personalizar_Tela_Central();
        Assert.False(Ayuda.Activo_Fun("Tela_Central"));
        Assert.False(Ayuda.Activo_Fun("Personalizacion_Selecionado_3"));
    }

    [Fact]
    public void Visitantes_Hacen_Cola_Suben_Gritan_Y_Se_Van_Fun()
    {
        Amor_Express amor = Amor_Fun();
        Script_People gente = amor.People_Manager;
        Ayuda.Esperar_Fun(30);
        Assert.NotEmpty(gente.Personas_en_Cola);

        amor.Arneses_Button_Fun();
        amor.Entrada_Button_Fun();
        Ayuda.Esperar_Fun(40);
        // ToList copies the riders now, so the same objects can be checked after they leave.
        var montados = gente.Gondolas[0].Personas_en_Gondola.ToList();
        Assert.NotEmpty(montados);
        // Each rider is parented to one of gondola 0's seats.
        Assert.All(montados, p => Assert.Contains(p.transform.parent, gente.Gondolas[0].Asientos));

        amor.Entrada_Button_Fun();
        Ayuda.Esperar_Fun(1);
        amor.Arneses_Button_Fun();
        amor.Velocidad_Button_Fun(2);
        Ayuda.Esperar_Fun(20);
        // At speed 2 every rider's animator has Rapido set, and at least one rider is playing its
        // audio.
        Assert.All(montados, p => Assert.True(p.transform.GetComponentInChildren<Animator>().GetBool("Rapido")));
        Assert.Contains(montados, p => p.GetComponent<AudioSource>().isPlaying);

        amor.Velocidad_Button_Fun(0);
        Ayuda.Esperar_Fun(10);
        amor.Arneses_Button_Fun();
        Ayuda.Esperar_Fun(30);
        Assert.Empty(gente.Personas_en_Atraccion);
        var presentes = Object.FindObjectsOfType<GameObject>(true);
        // The search includes inactive objects, so this shows the riders were removed, not just
        // hidden.
        Assert.All(montados, p => Assert.DoesNotContain(p, presentes));
    }

    [Fact]
    public void Cola_Llena_Manda_A_Casa_Fun()
    {
        Script_People gente = Amor_Fun().People_Manager;
        Assert.True(Ayuda.Hasta_Fun(() => gente.Personas_en_Cola.Count == 4, 300));
        Script_Person visitante = null;
        // The lambda stores the first active visitor heading for the ride in visitante, so
        // Hasta_Fun both finds it and reports when one exists.
        Assert.True(Ayuda.Hasta_Fun(() => (visitante = Object.FindObjectsOfType<Script_Person>(false).FirstOrDefault(p => p.Target == gente.Target_Atraccion)) != null, 300));
        // With the queue full, that visitor is turned back within 60 s: it walks home to a spawn
        // point and the queue stays at four.
        Assert.True(Ayuda.Hasta_Fun(() => visitante.Target != gente.Target_Atraccion, 60));
        Assert.True(visitante.Andando_Casa);
        Assert.Contains(visitante.Target, gente.Target_Spawn);
        Assert.Equal(4, gente.Personas_en_Cola.Count);
    }
}
