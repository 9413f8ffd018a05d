/*
 * Drives an eight-position light pattern shown through materials. A chain of coroutines writes
 * on/off flags into Bombillas_Switch every 0.07 to 0.1 seconds, and while Bombillas and Animacion
 * are both true, Update copies those flags onto the materials every frame. Bombillas_3D picks how
 * the pattern shows: as emission colour on the 2D materials, or as a shader swap on the 3D
 * materials. Bool latches make the 2D/3D switch, the glow objects and the steady all-on or all-off
 * states apply once per change rather than every frame. The two public button methods only flip
 * flags and indicator objects; Update does the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Script_Bombillas : MonoBehaviour
{
    /// <summary>
    /// Bombillas is the master on/off flag and Bombillas_3D chooses the shown object and material
    /// set. Bombillas_3D_Switch is the latch that lets Update apply a mode change once. With both
    /// starting false, the first Update shows the 2D set and sets the latch true.
    /// </summary>
    public bool Bombillas = true, Bombillas_3D, Bombillas_3D_Switch;

    /// <summary>
    /// Latches for the steady states: Encender_Switch allows one all-on pass and Apagar_Switch one
    /// all-off pass. Each path in Update re-arms the other, so a later change is applied again.
    /// </summary>
    private bool Apagar_Switch = true, Encender_Switch = true;

    public bool Animacion = true;

    /// <summary>
    /// Current animation frame, one flag per position, written by the coroutines and read by
    /// Cambio_Bombillas by material index. Each material list in Numero_Colores can therefore hold
    /// at most eight entries.
    /// </summary>
    public bool[] Bombillas_Switch = new bool[8];

    /// <summary>
    /// Each entry carries a 2D and a 3D material list, and in any list the material at position n
    /// follows Bombillas_Switch[n].
    /// </summary>
    public Bombillas_Class[] Numero_Colores;

    public GameObject[] Glow_Bombillas, Bombillas_3D_OBJ, Bombillas_2D_OBJ;

    /// <summary>
    /// For 3D materials shader1 is the off look and shader2 the on look; Shader.Find returns null
    /// when the named shader is not available at run time.
    /// </summary>
    private Shader shader1, shader2;

    /// <summary>
    /// Starts true so the first Update with Bombillas true turns the glow objects on; after that it
    /// flips on each change of Bombillas.
    /// </summary>
    private bool Glow_Bombillas_Switch = true;

    /// <summary>
    /// Indicator objects: index 0 mirrors Bombillas and index 1 mirrors Animacion.
    /// </summary>
    public GameObject[] Botones_Bombillas;

    /// <summary>
    /// Only flips the flag and its indicator; on the next frame Update applies glow and materials
    /// through its latches.
    /// </summary>
    public void Encender_Boton()
    {
        Bombillas = !Bombillas;
        Botones_Bombillas[0].SetActive(Bombillas);
    }

    public void Animacion_Boton()
    {
        Animacion = !Animacion;
        Botones_Bombillas[1].SetActive(Animacion);
    }

    void Start()
    {
        shader1 = Shader.Find("Mobile/Diffuse");
        shader2 = Shader.Find("Legacy Shaders/Self-Illumin/Diffuse");
        // Starts the first of eight coroutines, each of which starts the next when done, with the
        // last looping back to the first. The pattern keeps running even while Animacion is false
        // and is only shown while both flags are true.
        StartCoroutine(Animacion_Bombillas_0_Fun());
    }

    void Update()
    {
        // Runs once per switch to 3D: the latch goes false here, and only the opposite branch
        // below can set it back.
        if (Bombillas_3D && Bombillas_3D_Switch)
        {
            Bombillas_3D_Switch = false;

            foreach (GameObject i in Bombillas_2D_OBJ)
            {
                i.SetActive(false);
            }

            foreach (GameObject i in Bombillas_3D_OBJ)
            {
                i.SetActive(true);
            }
        }

        if (!Bombillas_3D && !Bombillas_3D_Switch)
        {
            Bombillas_3D_Switch = true;

            foreach (GameObject i in Bombillas_2D_OBJ)
            {
                i.SetActive(true);
            }

            foreach (GameObject i in Bombillas_3D_OBJ)
            {
                i.SetActive(false);
            }
        }

        // Glow objects follow Bombillas alone, not the animation, and are touched only on the
        // frame Bombillas changes.
        if (Bombillas && Glow_Bombillas_Switch)
        {
            Glow_Bombillas_Switch = false;
            foreach (GameObject i in Glow_Bombillas)
            {
                i.SetActive(true);
            }
        }

        if (!Bombillas && !Glow_Bombillas_Switch)
        {
            Glow_Bombillas_Switch = true;
            foreach (GameObject i in Glow_Bombillas)
            {
                i.SetActive(false);
            }
        }

        // Steady all-on while animation is off: applied once, then Encender_Switch blocks repeats
        // until the animation path or the off path re-arms it.
        if (Bombillas && !Animacion && Encender_Switch)
        {
            Encender_Bombillas();
            Apagar_Switch = true;
            Encender_Switch = false;
        }

        // While animating, materials are rewritten every frame from the current pattern. Re-arming
        // both latches here means that later turning Animacion off gives one all-on pass, and
        // turning Bombillas off gives one all-off pass.
        if (Bombillas && Animacion)
        {
            Cambio_Bombillas();
            Apagar_Switch = true;
            Encender_Switch = true;
        }

        // The off pass covers both 2D and 3D materials, and Apagar_Switch then blocks repeats
        // until the lights are on again.
        if (!Bombillas && Apagar_Switch)
        {
            Apagar_Bombillas();
            Apagar_Switch = false;
            Encender_Switch = true;
        }
    }

    /// <summary>
    /// Darkens every material of every group whatever the mode: black emission for 2D and shader1
    /// for 3D.
    /// </summary>
    void Apagar_Bombillas()
    {
        foreach (Bombillas_Class i in Numero_Colores)
        {
            foreach (Material j in i.Mat_Bombillas_2D)
            {
                j.SetColor("_EmissionColor", Color.black);
            }

            foreach (Material j in i.Mat_Bombillas_3D)
            {
                j.shader = shader1;
            }
        }
    }

    /// <summary>
    /// Counterpart of Apagar_Bombillas: white emission for 2D and shader2 for 3D on every group.
    /// </summary>
    void Encender_Bombillas()
    {
        foreach (Bombillas_Class i in Numero_Colores)
        {

            foreach (Material j in i.Mat_Bombillas_2D)
            {
                j.SetColor("_EmissionColor", Color.white);
            }
            foreach (Material j in i.Mat_Bombillas_3D)
            {
                j.shader = shader2;
            }
        }
    }

    /// <summary>
    /// Only the visible mode's materials are updated. The other mode's materials keep their last
    /// state until an all-on or all-off pass resets them.
    /// </summary>
    void Cambio_Bombillas()
    {
        foreach (Bombillas_Class i in Numero_Colores)
        {
            if (!Bombillas_3D)
            {
                foreach (Material j in i.Mat_Bombillas_2D)
                {
                    // The position comes from searching the array, so a material listed twice
                    // takes the flag of its first slot. For example, the same material in slots 1
                    // and 5 follows Bombillas_Switch[1] both times.
                    int ND = System.Array.IndexOf(i.Mat_Bombillas_2D, j);
                    if (Bombillas_Switch[ND])
                    {
                        j.SetColor("_EmissionColor", Color.white);
                    }
                    else
                    {
                        j.SetColor("_EmissionColor", Color.black);
                    }

                }
            }
            else
            {
                foreach (Material j in i.Mat_Bombillas_3D)
                {
                    int ND = System.Array.IndexOf(i.Mat_Bombillas_3D, j);
                    if (Bombillas_Switch[ND])
                    {
                        j.shader = shader2;
                    }
                    else
                    {
                        j.shader = shader1;
                    }

                }
            }

        }
    }

    /// <summary>
    /// Pattern 0 runs six rounds of nine 0.07 s frames, about 0.63 s a round. From all on, the
    /// lights go out from the centre pair outward until all are off, then come back from the centre
    /// outward until all are on.
    /// </summary>
    IEnumerator Animacion_Bombillas_0_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int a = 0; a < 6; a++)
        {
            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            // Frame 2 clears positions 3 and 4, frame 3 clears 2 to 5, and frame 4 leaves only 0
            // and 7 lit.
            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);
        }
        // Starting the next pattern as this one finishes keeps a single writer of Bombillas_Switch
        // running; nothing in this class stops the chain.
        StartCoroutine(Animacion_Bombillas_1_Fun());
    }

    /// <summary>
    /// Pattern 1 clears the row, then each round toggles positions 0 to 7 in order with a 0.07 s
    /// wait before each. Round 1 fills the row left to right and round 2 empties it the same way,
    /// so after the sixth round all are off.
    /// </summary>
    IEnumerator Animacion_Bombillas_1_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {

            for (int i = 0; i < 8; i++)
            {
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }
        }

        StartCoroutine(Animacion_Bombillas_2_Fun());
    }

    /// <summary>
    /// Pattern 2 moves a three-wide dark gap up one position per 0.07 s frame, wrapping round. The
    /// off sets run {0,1,2}, {1,2,3} up to {5,6,7}, then {6,7,0} and {7,0,1}, six times over.
    /// </summary>
    IEnumerator Animacion_Bombillas_2_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {
            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);
        }
        StartCoroutine(Animacion_Bombillas_3_Fun());
    }

    /// <summary>
    /// Pattern 3 is pattern 2 reversed: the dark gap starts at {7,0,1} and steps down one position
    /// per frame, through {6,7,0} and {5,6,7}, to {0,1,2}.
    /// </summary>
    IEnumerator Animacion_Bombillas_3_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {
            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);

            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.07f);
        }
        StartCoroutine(Animacion_Bombillas_4_Fun());
    }

    /// <summary>
    /// In pattern 4, each of six rounds toggles 0 to 7, filling the row, then 7 down to 0, emptying
    /// it from the right. That is 16 steps of 0.07 s, and every round ends all off.
    /// </summary>
    IEnumerator Animacion_Bombillas_4_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {
            for (int i = 0; i < 8; i++)
            {
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            for (int i = 7; i >= 0; i--)
            {
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }
        }

        StartCoroutine(Animacion_Bombillas_5_Fun());
    }

    /// <summary>
    /// Pattern 5, run twice: a single lit dot sweeps across the dark part of the row. Wherever the
    /// dot stops, that end stays lit, so the dark span shrinks from both sides until positions 3
    /// and 4 light last.
    /// </summary>
    IEnumerator Animacion_Bombillas_5_Fun()
    {
        for (int x = 0; x < 2; x++)
        {
            for (int i = 0; i < 8; i++)
            {
                Bombillas_Switch[i] = false;
            }

            // Each flash toggles a position on, waits 0.07 s and toggles it back. This works only
            // because every swept position is still off; a lit one would blink dark instead.
            for (int i = 7; i >= 0; i--)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            // Order: sweep 7 to 0 then fix 0, sweep 1 to 7 and fix 7, 6 to 1 and fix 1, 2 to 6 and
            // fix 6, 5 to 2 and fix 2, 3 to 4 and fix 5, 4 to 3 and fix 3 and 4. Each sweep spans
            // only the still-dark positions.
            Bombillas_Switch[0] = true;
            for (int i = 1; i < 8; i++)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[7] = true;
            for (int i = 6; i >= 1; i--)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[1] = true;
            for (int i = 2; i < 7; i++)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[6] = true;
            for (int i = 5; i >= 2; i--)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[2] = true;
            for (int i = 3; i < 5; i++)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[5] = true;
            for (int i = 4; i >= 3; i--)
            {
                Bombillas_Switch[i] = !Bombillas_Switch[i];
                yield return new WaitForSeconds(0.07f);
                Bombillas_Switch[i] = !Bombillas_Switch[i];
            }

            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = true;
            // This one-second hold of the full row is the only wait here other than 0.07 s; the
            // clear at the top of the next round darkens the row again.
            yield return new WaitForSeconds(1f);
        }

        StartCoroutine(Animacion_Bombillas_6_Fun());
    }

    /// <summary>
    /// Pattern 6 blinks the whole row six times, 0.07 s off then 0.07 s on, and ends all on.
    /// </summary>
    IEnumerator Animacion_Bombillas_6_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {
            for (int i = 0; i < 8; i++)
            {
                Bombillas_Switch[i] = false;
            }

            yield return new WaitForSeconds(0.07f);

            for (int i = 0; i < 8; i++)
            {
                Bombillas_Switch[i] = true;
            }

            yield return new WaitForSeconds(0.07f);

        }
        StartCoroutine(Animacion_Bombillas_7_Fun());
    }

    /// <summary>
    /// Pattern 7 alternates odd and even positions every 0.1 s, six times, and ends with the even
    /// positions lit.
    /// </summary>
    IEnumerator Animacion_Bombillas_7_Fun()
    {
        for (int i = 0; i < 8; i++)
        {
            Bombillas_Switch[i] = false;
        }

        for (int x = 0; x < 6; x++)
        {
            Bombillas_Switch[0] = false;
            Bombillas_Switch[1] = true;
            Bombillas_Switch[2] = false;
            Bombillas_Switch[3] = true;
            Bombillas_Switch[4] = false;
            Bombillas_Switch[5] = true;
            Bombillas_Switch[6] = false;
            Bombillas_Switch[7] = true;
            yield return new WaitForSeconds(0.1f);

            Bombillas_Switch[0] = true;
            Bombillas_Switch[1] = false;
            Bombillas_Switch[2] = true;
            Bombillas_Switch[3] = false;
            Bombillas_Switch[4] = true;
            Bombillas_Switch[5] = false;
            Bombillas_Switch[6] = true;
            Bombillas_Switch[7] = false;
            yield return new WaitForSeconds(0.1f);
        }

        // Closes the loop. One pass through all eight patterns takes about 29 s of waits: 3.78 +
        // 3.36 + 3.36 + 3.36 + 6.72 + 6.76 + 0.84 + 1.2.
        StartCoroutine(Animacion_Bombillas_0_Fun());

    }

}
