// Stand-in for the Unity engine: the engine's components and assets, kept plain (no rendering, no sound out, no clips).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Bool = 4 }

    [Serializable]
    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
        internal float valor;

        public override string ToString()
        {
            return name + "=" + (type == AnimatorControllerParameterType.Bool ? (valor != 0).ToString() : valor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    // Keeps its parameters; there are no clips to play.
    public class Animator : Behaviour
    {
        List<AnimatorControllerParameter> parametros = new List<AnimatorControllerParameter>();

        public AnimatorControllerParameter[] parameters { get { return parametros.ToArray(); } }

        AnimatorControllerParameter Parametro(string name, AnimatorControllerParameterType type)
        {
            AnimatorControllerParameter p = parametros.FirstOrDefault(x => x.name == name);
            // An unknown name is added here, so Get and Set on any name succeed in this stub;
            // Unity instead warns that the parameter does not exist and adds nothing.
            if (p == null) parametros.Add(p = new AnimatorControllerParameter { name = name, type = type });
            return p;
        }

        public void SetBool(string name, bool value) { Parametro(name, AnimatorControllerParameterType.Bool).valor = value ? 1 : 0; }
        public void SetFloat(string name, float value) { Parametro(name, AnimatorControllerParameterType.Float).valor = value; }
        public bool GetBool(string name) { return Parametro(name, AnimatorControllerParameterType.Bool).valor != 0; }
        public float GetFloat(string name) { return Parametro(name, AnimatorControllerParameterType.Float).valor; }
    }

    public sealed class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The length, channel, frequency and stream arguments are ignored here; Unity builds a
            // clip with that many samples.
            return new AudioClip { name = name };
        }
    }

    // Plays nothing aloud: it keeps whether it plays, its clip, volume and pitch.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            // Any name yields a shader in this stub, while Unity's Shader.Find returns null for a
            // shader it cannot find.
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colores = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> desplazamientos = new Dictionary<string, Vector2>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } }

        public void SetColor(string name, Color value) { colores[name] = value; }
        public Color GetColor(string name) { return colores.TryGetValue(name, out Color c) ? c : Color.black; }
        public void SetTextureOffset(string name, Vector2 value) { desplazamientos[name] = value; }
        public Vector2 GetTextureOffset(string name) { return desplazamientos.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public LightShadows shadows;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public struct JointSpring
    {
        public float damper;
    }

    public class HingeJoint : Component
    {
        public JointSpring spring { get; set; }
        public bool useSpring { get; set; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Camera : Behaviour { }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Colliders start as triggers in this stub; in Unity isTrigger defaults to false.
        /// </summary>
        public bool isTrigger = true;
    }

    // A trigger sphere about its object's position.
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute(float height) { }
    }

    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
